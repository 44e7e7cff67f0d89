using NClay.Web;
using System.Web;
using NClay;
using Welnevik.Users;
using Welnevik.Data;

namespace Welnevik.Users.WebApp
{
    [FilterAttribute(@"\.*")]
    public class AllFilter : IFilterHandler
    {
        #region IFilterHandler Members

        public void Execute(FilterContext context)
        {
            DBContext.DB = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + CoreFun.AppPath + "user.mdb";
            context.Execute();
        }

        #endregion
    }
}
