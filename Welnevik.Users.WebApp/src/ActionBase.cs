/*
 * Base for the user web actions: before each one runs, it loads the user named by the current HTTP
 * identity and records whether that user was found. Subclasses set SigninAccess to true to send
 * anonymous callers to NotLoginDo, which throws unless it is overridden.
 */
using System;
using Welnevik.Users;
using Welnevik.Core;
using Welnevik.Web.Actions;
using Welnevik.Web.Services;

namespace Welnevik.Users.WebApp
{
    [AllFilter]
    public class ActionBase : Welnevik.Web.Action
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
            
            mLoginer = _UserService.Load(Welnevik.Web.MVCContext.Current.Http.User.Identity.Name);
            mIsLogin = Loginer != null;

            if (SigninAccess && Loginer == null)
            {
                NotLoginDo();
            }
        }

        public UserService _UserService
        {
            // Each access builds a new service instance.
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
