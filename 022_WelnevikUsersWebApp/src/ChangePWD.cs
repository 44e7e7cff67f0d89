using System;
using Welnevik.Users;
using NClay.Web.Service;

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

            result = _UserService.ChangePwd(UserName, NewPWD);
            if (result != Result.None)
            {
                throw new Exception(result.ToString());
            }

            base.OnGet();
        }

        protected override bool SigninAccess
        {
            get
            {
                return true;
            }
        }
    }
}
