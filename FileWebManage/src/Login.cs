/*
 * Checks a login and gives the client a client ID for later requests. The captcha is checked
 * first. Then the user is looked up by name and the password and enabled flag are tested. On
 * success the new ClientID and the user's UploadSize are written back to the client as XML.
 */
using System;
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
        [ActionMapper]
        public class Login : Welnevik.Web.Action
        {
            private string _userName;
            private string _userPWD;
            private string _clientID;
            private int _uploadSize;
            private ImageValidate _iv;

            public string UserName
            {
                get { return _userName; }
                set { _userName = value; }
            }

            public string UserPWD
            {
                get { return _userPWD; }
                set { _userPWD = value; }
            }

            [OutputXml]
            public string ClientID
            {
                get { return _clientID; }
                set { _clientID = value; }
            }

            [OutputXml]
            public int UploadSize
            {
                get { return _uploadSize; }
                set { _uploadSize = value; }
            }

            public ImageValidate IV
            {
                get { return _iv; }
                set { _iv = value; }
            }

            protected override void OnExecute()
            {
                // Locks on the Register type object, so logins in this process run one at a time.
                lock (typeof(Register))
                {
                    // The captcha is checked before any database lookup.
                    IV.Check();
                    var user = (User.userName == UserName).ListFirst<User>();
                    // The same message is used for an unknown name and for a wrong password.
                    if (user == null)
                        throw new Exception("用户名或密码不正确!");
                    if (user.UserPWD.ToLower() != UserPWD.ToLower())
                        throw new Exception("用户名或密码不正确!");
                    // A disabled account is refused only after its password has matched.
                    if (!user.Enabled)
                        throw new Exception("该用户已经禁用，请与管理员联系!");
                    // This is the ID that CertificateFilter and BindLoginer later accept for this
                    // user.
                    ClientID = Utility.CreateClientID(user.UserName).ClientID;
                    // Sends the per-user upload size to the client.
                    UploadSize = user.UploadSize;
                    base.OnExecute();
                }

            }
        }
    }
}
