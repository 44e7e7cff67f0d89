/*
 * Signs a user in on GET. The image check runs first, then UserService checks the credentials, and
 * on success a persistent forms-authentication cookie is issued under the user's name.
 */
using Welnevik.Users;
using Welnevik.Web.Services;
using Welnevik.Web.Actions;
using Welnevik.Core;
using System.Web.UI;
using System.Web.Security;

namespace Welnevik.Users.WebApp
{
    [ActionMapper(@"login")]
    public class Login : ActionBase
    {
        protected override void OnGet()
        {
            ImageValidate.Check();

            mLoginer = _UserService.Login(UserName, UserPWD);
            mIsLogin = (mLoginer != null);

            if (mLoginer != null)
            {
                FormsAuthentication.SetAuthCookie(Loginer.UserName, true);
            }

            base.OnGet();
        }

        public string UserName { get; set; }
        public string UserPWD { get; set; }

        public ImageValidate ImageValidate { get; set; }
    }
}
