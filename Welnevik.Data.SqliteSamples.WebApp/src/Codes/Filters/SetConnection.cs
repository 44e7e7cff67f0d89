/*
 * On the first request that passes through, sets the default connection to the
 * app_data/northwind.db SQLite file under the site's physical path. A static flag skips this on
 * later requests, and every request then runs through context.Execute.
 */
using System.Web;
using Welnevik.Web;
using Welnevik.Data;

namespace Welnevik.Data.SqliteSamples.WebApp.Codes.Filters
{
    public class SetConnection : FilterAttribute
    {
        protected override void OnExecute(FilterContext context)
        {
            if (!IsChangeConnection)
            {
                DBContext.SetConnectionString(ConnectionType.Default, string.Format("Data Source={0}app_data/northwind.db;Pooling=true;FailIfMissing=false;", MVCContext.Current.Http.Request.PhysicalApplicationPath));
                IsChangeConnection = true;
            }
            context.Execute();
        }

        static bool IsChangeConnection = false;
    }
}
