/*
 * Request binder: fills an action's Loginer from the posted "clientid" field by asking
 * Utility.GetByClientID for the matching user.
 */
using System.Collections.Specialized;
using Welnevik.Web;
using Welnevik.Service.Binders;
using Welnevik.Web.Services;
using Welnevik.Data;
using Welnevik.Web.Actions;
using System.Web.Security;

namespace FileWebManage
{
    partial class Controller
    {
        public class BindLoginer : IConvert
        {
            public object Parse(NameValueCollection data, string key, string prefix, out bool succeed)
            {
                // Reports success whatever the lookup returns, so the binding step itself never
                // fails; an unknown client ID is left to the caller.
                succeed = true;
                return Utility.GetByClientID(data["clientid"]);
            }
        }
    }
}
