/*
 * Runs UserService.Login, throws if it returns no user, and otherwise overwrites the password
 * field and issues the login cookie.
 */
using System;
using Component.Users;
using Welnevik.Service;

namespace CYRERIO.Dorremex.App.Intercepts
{
    public class Login : InterceptBase
    {
        protected override void OnInit()
        {
            CreateFilter<UserService>().AddMethod("Login");
        }

        public override void Execute(MethodContext context)
        {
            // The login must run first, because the cookie depends on its result.
            context.Execute();
            User user = (User)context.Result;

            if (user == null) throw new Exception("用户名或密码不正确!");
            user.SysPassWord = "xxxxxx";
            SetLoginer(user.UserName);
        }
    }
}
