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
            context.Execute();
            User outResult = (User)context.Result;

            if (outResult == null) throw new Exception("用户名或密码不正确!");
            outResult.SysPassWord = "xxxxxx";
            SetLoginer(outResult.UserName);
        }
    }
}
