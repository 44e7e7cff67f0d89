/*
 * Throws before the intercepted method runs if no user resolves from the login cookie. Login and
 * the four listed LogicService methods are skipped, so they work without a signed-in user.
 */
using System;
using Component.Users;
using DKP.Service;
using Welnevik.Service;

namespace CYRERIO.Dorremex.App.Intercepts
{
    /// <summary>
    /// 登陆验证
    /// </summary>
    public class LoginVerify : InterceptBase
    {
        /// <summary>
        /// 配置
        /// </summary>
        protected override void OnInit()
        {
            CreateSkipFilter<UserService>().AddMethod("Login");
            CreateSkipFilter<LogicService>().AddMethod("ListUserByGroup", "ListUser", "ListGroup", "ListDetail");
        }

        public override void Execute(MethodContext context)
        {  
            if (Loginer == null) throw new Exception("非法操作资源!");
            context.Execute();
        }
    }
}
