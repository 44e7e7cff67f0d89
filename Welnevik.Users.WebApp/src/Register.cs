/*
 * Registers the posted User through UserService on GET and throws the result's name as an
 * exception unless it is 处理成功; no sign-in is required.
 */
using System;
using Welnevik.Users;
using Welnevik.Web.Services;

namespace Welnevik.Users.WebApp
{
    [ActionMapper(@"Register")]
    public class Register : ActionBase
    {
        public User User { get; set; }

        protected override void OnGet()
        {
            Result result = _UserService.Register(User);
            if (result != Welnevik.Users.Result.处理成功)
            {
                throw new Exception(result.ToString());
            }
            base.OnPost();
        }
    }
}
