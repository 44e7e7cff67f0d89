namespace Welnevik.Data.SqliteSamples.WebApp
{
    public partial class Site1
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
    }
}
