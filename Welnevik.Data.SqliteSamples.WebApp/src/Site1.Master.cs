/*
 * Code-behind for the site master page, whose Page_Load does nothing.
 */
using System;

namespace Welnevik.Data.SqliteSamples.WebApp
{
    public partial class Site1 : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
