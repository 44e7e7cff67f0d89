using System;
using Welnevik.Users;
using NClay.Web.Service;

namespace Welnevik.Users.WebApp
{
    [ActionMapper(@"Register")]
    public class Actions : ActionBase
    {
        public User User { get; set; }

        protected override void OnGet()
        {
            Result result;
            result = _UserService.Register(User);
            if (result != Result.None)
            {
                throw new Exception(result.ToString());
            }
            base.OnPost();
        }
    }
}
