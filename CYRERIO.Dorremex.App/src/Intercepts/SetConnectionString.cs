/*
 * On the first intercepted call, points the default connection at the Access file in the
 * application's app_data folder, then lets the call proceed. A static flag stops later calls from
 * setting it again.
 */
using Welnevik.Web;
using System.Web;
using System.Web.Security;
using System.Collections.Generic;
using Welnevik.Service;
using Welnevik.Data;
using System.Collections;

namespace CYRERIO.Dorremex.App.Intercepts
{
    /// <summary>
    /// 设置连接字符串
    /// </summary>
    public class SetConnectionString : IIntercept
    {
        /// <summary>
        /// The flag is static, so it holds across requests for the whole process.
        /// </summary>
        private static bool IsChangeConnection = false;

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="context"></param>
        public void Execute(MethodContext context)
        {
            if (!IsChangeConnection)
            {
                string connectionFormat = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}app_data/DKPDb.mdb";

                // For example, C:\site\ gives Data Source=C:\site\app_data/DKPDb.mdb. The physical
                // path ends in a separator, so the format adds none.
                DBContext.SetConnectionString(ConnectionType.Default,
                                              string.Format(connectionFormat, 
                                                  MVCContext.Current.Http.Request.PhysicalApplicationPath));

                IsChangeConnection = true;
            }

            context.Execute();
        }

        public IntercepLevel Level
        {
            get { return IntercepLevel.Min; }
        }

        public IList<IInterceptTypeDes> Filter
        {
            get { return null; }
        }

        public IList<IInterceptTypeDes> SkipFilter
        {
            get { return null; }
        }
    }
}
