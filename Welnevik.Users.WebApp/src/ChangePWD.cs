/*
 * On GET, changes the password only when UserName equals the logged-in user's name, and throws the
 * result's name unless UserService returns 处理成功.
 */
using System;
using Welnevik.Users;
using Welnevik.Web.Services;

namespace Welnevik.Users.WebApp
{
    [ActionMapper(@"changepwd")]
    public class ChangePWD : ActionBase
    {
        public string UserName { get; set; }
        public string NewPWD { get; set; }

        protected override void OnGet()
        {
            Result result;

            if (UserName != Loginer.UserName)
            {
                throw new Exception("非法操作!");
            }
            result = _UserService.ChangePwd(UserName, NewPWD);
            if (result != Welnevik.Users.Result.处理成功)
            {
                throw new Exception(result.ToString());
            }

            base.OnGet();
        }

        /// <summary>
        /// Sign-in is required, so ActionBase rejects anonymous callers and Loginer is non-null at
        /// the name check.
        /// </summary>
        protected override bool SigninAccess
        {
            get
            {
                return true;
            }
        }
    }
}
