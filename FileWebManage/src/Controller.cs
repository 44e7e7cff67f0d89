/*
 * Root of the partial Controller that all actions here are nested in. The attributes on the class
 * set up the database connection and the client-ID check, and the controller is mapped to "/".
 * InFolder is the path guard that the file actions call before they touch the disk. UserBaseAction
 * gives each logged-in action its ClientID and the matching Loginer user.
 */
using System;
using Welnevik.Web;
using Welnevik.Data;
using Welnevik.Data.Mappings;
using Welnevik.Data.Validates;
using BlowfishNET;
using Welnevik.Service.Binders;
using Welnevik.Web.Actions;
using System.Web.Security;
using Welnevik.Web.Services;

namespace FileWebManage
{
    [SetConnection,
    ControllerAttribute("/"),
    CertificateFilter]
    public partial class Controller
    {
        /// <summary>
        /// Throws unless path resolves to root or to a location under it. This stops ".." segments
        /// from climbing out of a user's root.
        /// </summary>
        private static string InFolder(string root, string path)
        {
            var baseDir = System.IO.Path.GetFullPath(root);
            // The trailing slash stops a sibling such as "bob2" from passing as being under "bob".
            if (!baseDir.EndsWith("/"))
                baseDir += "/";
            var full = System.IO.Path.GetFullPath(path);
            // The second test accepts the root itself when it is written without a trailing slash.
            if (!full.StartsWith(baseDir, StringComparison.Ordinal)
                && !(full + "/").Equals(baseDir, StringComparison.Ordinal))
                throw new Exception("路径不正确!");
            // Returns the caller's string unchanged, not the resolved form.
            return path;
        }

        /// <summary>
        /// 用户权限控制
        /// </summary>
        public class UserBaseAction : Welnevik.Web.Action, ICertificate
        {
            private string _clientID;
            private User _Loginer;

            /// <summary>
            /// 客户端ID,安全验证，客户端登陆时返回该字段
            /// </summary>
            public string ClientID
            {
                get { return _clientID; }
                set { _clientID = value; }
            }

            /// <summary>
            /// Bound through BindLoginer from the posted "clientid" field.
            /// </summary>
            [Bind(Convert = typeof(BindLoginer))]
            public User Loginer
            {
                get { return _Loginer; }
                set { _Loginer = value; }
            }
        }
    }
}
