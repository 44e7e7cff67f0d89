/*
 * Implements account operations on top of User: registration with validation, bulk enable and type
 * changes, password and e-mail changes, lookup, filtered listing and login. Methods that check
 * input return a Result code rather than throwing, and their checks run in a fixed order, so the
 * first failing rule decides the code. Reads and saves go through User's static and instance
 * helpers, each of which opens its own context per call, while Enabled and ChangeType build an
 * Update against User.Table inside a single context.
 */
using System;
using System.Collections.Generic;
using Welnevik.Data;

namespace Welnevik.Users
{
    /// <summary>
    /// Codes are grouped by hundreds per operation: 0 for success, 1xx for registration, 2xx for
    /// password changes and 3xx for e-mail changes. These int values are what callers see when they
    /// cast a Result to int.
    /// </summary>
    public enum Result : int
    {
        /// <summary>
        /// 处理成功
        /// </summary>
        处理成功 = 0,
        /// <summary>
        /// 用户名已经存在
        /// </summary>
        注册_用户名已经存在 = 100,
        /// <summary>
        /// 用户名不能为空
        /// </summary>
        注册_用户名不能为空 = 101,
        /// <summary>
        /// 邮件地址不能为空
        /// </summary>
        注册_邮件地址不能为空 = 102,
        /// <summary>
        /// 密码不能为空
        /// </summary>
        注册_密码不能为空 = 103 ,
        /// <summary>
        /// 邮件地址已经被其他用户使用
        /// </summary>
        注册_邮件地址已经被其他用户使用 = 104,
        /// <summary>
        /// 用户名或密码不正确
        /// </summary>
        修改密码_用户名或密码不正确 = 200,
        /// <summary>
        /// 旧密码不能为空
        /// </summary>
        修改密码_旧密码不能为空 = 201,
        /// <summary>
        /// 新密码不能为空
        /// </summary>
        修改密码_新密码不能为空 = 202,
        /// <summary>
        /// 用户不存在
        /// </summary>
        修改密码_用户不存在 = 203,
        /// <summary>
        /// 密码不能为空
        /// </summary>
        修改邮件地址_密码不能为空 = 300,
        /// <summary>
        /// 用户不存或密码不正确
        /// </summary>
        修改邮件地址_用户不存或密码不正确 = 301,
        /// <summary>
        /// 邮件地址不能为空
        /// </summary>
        修改邮件地址_邮件地址不能为空 = 302,
        /// <summary>
        /// 用户名不能为空
        /// </summary>
        修改邮件地址_用户名不能为空 = 303,
        /// <summary>
        /// 邮件地址已经被其他用户使用
        /// </summary>
        修改邮件地址_邮件地址已经被其他用户使用 = 304,
    }

    /// <summary>
    /// Holds no fields; every call works directly against the database through User.
    /// </summary>
    public class UserService
    {
        
        /// <summary>
        /// Rejects input in this order: empty user name (101), empty password (103), empty e-mail
        /// (102), a taken user name (100), then an e-mail already in use (104). Only when every
        /// check passes does it stamp CreateDate, enable the account and save. The _Loaded flag is
        /// cleared before any check, so it stays cleared even when a failure code is returned.
        /// </summary>
        public Result Register( User user)
        {
            ((IEntityState)user)._Loaded = false;
            if( string.IsNullOrEmpty( user.UserName ) )
            {
                return Result.注册_用户名不能为空;
            }

            //检查密码
            if (string.IsNullOrEmpty( user.UserPWD))
            {
                return Result.注册_密码不能为空;
            }
            //检查邮件地址
            if (string.IsNullOrEmpty(user.EMail))
            {
                return Result.注册_邮件地址不能为空;
            }

            //检查用户名
            Expression exp = User.userName == user.UserName;
            // Both existence checks are separate Count queries, each in its own context, and both
            // run before Save.
            if (User.Count( exp ) > 0)
            {
                return Result.注册_用户名已经存在;
            }

            //检查邮件地址
            exp = User.eMail == user.EMail;
            if (User.Count(exp) > 0)
            {
                return Result.注册_邮件地址已经被其他用户使用;
            }

            // ToShortDateString followed by Parse keeps only the date part in the current culture,
            // so a registration at 14:35 stores midnight of that day.
            user.CreateDate = DateTime.Parse(DateTime.Now.ToShortDateString());
            user.Enabled = true;

            user.Save();
            return Result.处理成功;
        }

        /// <summary>
        /// 设置用户属性
        /// </summary>
        public void Enabled(bool enabled, params string[] usernames)
        {
            // Sets the Enabled column in one Update for the users named in usernames, comparing
            // the UserName field against the whole array. No Result is returned, so names that
            // match no row go unreported.
            using (IConnectinContext context = DBContext.Context)
            {
                Update up = new Update(User.Table);
                up.AddField( User.enabled.Name, enabled);
                up.Where = User.userName == usernames;
                up.Execute(context);
            }
        }

        /// <summary>
        /// 修改用户类型
        /// </summary>
        public void ChangeType(int type,params string[] usernames)
        {
            // Same single Update as Enabled, writing type into the UserType column for the listed
            // names.
            using (IConnectinContext context = DBContext.Context)
            {
                Update up = new Update(User.Table);
                up.AddField(User.userType.Name, type);
                up.Where = User.userName == usernames;
                up.Execute(context);
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        public Result ChangPwd(string username,string oldpwd, string newpwd)
        {
            // The old password is checked before the new one, so when both are empty the caller
            // gets 201.
            if (string.IsNullOrEmpty(oldpwd))
            {
                return Result.修改密码_旧密码不能为空;
            }

            if (string.IsNullOrEmpty(newpwd))
            {
                return Result.修改密码_新密码不能为空;
            }

            // Finds the user by name and old password in one query, so a wrong name and a wrong
            // password both produce 200.
            User user = User.ListFirst(User.userName == username & User.userPWD == oldpwd);
            if (user == null)
            {
                return Result.修改密码_用户名或密码不正确;
            }

            user.UserPWD = newpwd;
            user.Save();
            return Result.处理成功;
             
        }

        /// <summary>
        /// 用户修改密码
        /// </summary>
        public Result ChangePwd(string username, string newpwd)
        {
            // Takes no old password: the name only has to exist, otherwise the result is 203.
            if (string.IsNullOrEmpty(newpwd))
            {
                return Result.修改密码_新密码不能为空;
            }

            User user = User.ListFirst(User.userName == username);
            if (user == null)
            {
                return Result.修改密码_用户不存在;
            }

            user.UserPWD = newpwd;
            user.Save();
            return Result.处理成功;
        }

        /// <summary>
        /// 修改电子邮件地址
        /// </summary>
        public Result ChangeEMail(string username,string pwd, string newemail)
        {
            // Checks the user name, then the new address, for emptiness. It then finds the user by
            // name and password together and returns 301 when nothing matches.
            if (string.IsNullOrEmpty(username))
            {
                return Result.修改邮件地址_用户名不能为空;
            }

            if (string.IsNullOrEmpty(newemail))
            {
                return Result.修改邮件地址_邮件地址不能为空;
            }

            Expression exp = User.userName == username & User.userPWD == pwd;
            User user = User.ListFirst(exp);
            if (user == null)
            {
                return Result.修改邮件地址_用户不存或密码不正确;
            }

            //检查邮件地址
            exp = User.eMail == newemail & User.userName != username;
            // The in-use check leaves out the user's own row, so setting the address the user
            // already has does not return 304.
            if (User.Count(exp) > 0)
            {
                return Result.修改邮件地址_邮件地址已经被其他用户使用;
            }

            user.EMail = newemail;
            user.Save();
            return Result.处理成功;
        }

        /// <summary>
        /// 载入用户
        /// </summary>
        public User Load( string username )
        {
            // Delegates to User.Load, using the name as the key value.
            return User.Load(username);
        }

        /// <summary>
        /// 得到用户列表
        /// </summary>
        /// <param name="matchusername">匹配用户名</param>
        /// <param name="matchemail">匹配用户email</param>
        public IList<User> List( string matchusername,string matchemail , Region region, string orderby,out int records )
        {
            // Starts as null and is extended with &= for each non-empty filter; when neither
            // filter is given, the null condition is passed to both queries.
            Expression exp = null;
            if (!string.IsNullOrEmpty(matchusername))
            {
                exp &= User.userName.Match(matchusername);
            }
            if (!string.IsNullOrEmpty(matchemail))
            {
                exp &= User.eMail.Match(matchemail);
            }
            // records counts every match, because region is applied only to the List call, so
            // records can be larger than the number of users returned.
            records = User.Count(exp);
            return User.List( exp ,region,orderby);
        }

        /// <summary>
        /// 用户登陆
        /// </summary>
        public User Login( string username ,string pwd)
        {
            // Returns the first user whose name and password both match; callers can treat null as
            // a failed login, just as ChangPwd does after the same query.
            return User.ListFirst(User.userName == username & User.userPWD == pwd);
        }
    }
}
