using System;
using Welnevik.Users;
using NClay;
using NClay.Web.Actions;
using NClay.Web.Service;

namespace Welnevik.Users.WebApp
{
    public class ActionBase : NClay.Web.Presenter
    {
        protected bool mIsLogin = false;
        [OutputXml]
        public bool IsLogin
        {
            get { return mIsLogin; }
        }

        protected User mLoginer;
        public User Loginer
        {
            get { return mLoginer; }
        }

        protected override void OnExecute()
        {
            base.OnExecute();
            
            mLoginer = _UserService.Load(Context.HttpContext.User.Identity.Name);
            mIsLogin = Loginer != null;

            if (SigninAccess && Loginer == null)
            {
                NotLoginDo();
            }
        }

        public UserService _UserService
        {
            get { return new UserService(); }
        }

        protected virtual void NotLoginDo()
        {
            throw new Exception("非法操作!");
        }

        protected virtual bool SigninAccess
        {
            get { return false; }
        }
    }
}
