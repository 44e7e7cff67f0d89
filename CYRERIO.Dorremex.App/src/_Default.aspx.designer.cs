namespace CYRERIO.Dorremex.App
{
    public partial class _Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
