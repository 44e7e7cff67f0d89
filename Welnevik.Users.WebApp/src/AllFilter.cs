/*
 * Before each filtered action runs, points DBContext at the Jet database user.mdb in the
 * application root, then runs the action.
 */
using Welnevik.Web;
using System.Web;
using Welnevik.Core;
using Welnevik.Users;
using Welnevik.Data;

namespace Welnevik.Users.WebApp
{
    public class AllFilter : FilterAttribute
    {
        protected override void OnExecute(FilterContext context)
        {
            DBContext.DB = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + HttpRuntime.AppDomainAppPath + "user.mdb";
            context.Execute();
        }
    }
}
