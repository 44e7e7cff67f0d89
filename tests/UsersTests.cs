/*
 * Runs Welnevik.Users' UserService against a database reset to the sample user table before each
 * test. It checks which Result value each call returns for missing, duplicate and wrong input, and
 * what each call stores. The last test resets a separate table and checks saving, querying and
 * login for the Component.Users user type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Welnevik.Data;
using Welnevik.Users;
using Components = Component.Users;

namespace Backend.Tests
{
    /// <summary>Welnevik.Users' UserService on the [User] sample (alice, bob, carol), and Component.Users.</summary>
    [TestClass]
    public class UsersTests
    {
        readonly UserService mService = new UserService();

        [TestInitialize]
        public void Fresh() { Db.Fresh("user"); }

        static User NewUser(string name, string pwd, string email) { return new User { UserName = name, UserPWD = pwd, EMail = email }; }

        [TestMethod]
        public void RegisterSavesOrRefuses()
        {
            // Each refused call breaks exactly one rule, which ties each Result value to that
            // rule. A successful register stores the user enabled, with today's date.
            Assert.AreEqual(Result.注册_用户名不能为空, mService.Register(NewUser("", "p", "dave@mail.example")));
            Assert.AreEqual(Result.注册_密码不能为空, mService.Register(NewUser("dave", "", "dave@mail.example")));
            Assert.AreEqual(Result.注册_邮件地址不能为空, mService.Register(NewUser("dave", "p", null)));
            Assert.AreEqual(Result.注册_用户名已经存在, mService.Register(NewUser("alice", "p", "dave@mail.example")));
            Assert.AreEqual(Result.注册_邮件地址已经被其他用户使用, mService.Register(NewUser("dave", "p", "bob@mail.example")));
            Assert.AreEqual(Result.处理成功, mService.Register(NewUser("dave", "p", "dave@mail.example")));
            User dave = mService.Load("dave");
            Assert.IsTrue(dave.Enabled);
            Assert.AreEqual(DateTime.Today, dave.CreateDate);
        }

        [TestMethod]
        public void LoginAndPasswordChanges()
        {
            Assert.AreEqual("alice", mService.Login("alice", "alice01").UserName);
            Assert.IsNull(mService.Login("alice", "wrong"));
            // ChangPwd needs the old password and refuses an empty one. ChangePwd below sets a new
            // password by name alone and reports an unknown name.
            Assert.AreEqual(Result.修改密码_旧密码不能为空, mService.ChangPwd("alice", "", "n"));
            Assert.AreEqual(Result.修改密码_新密码不能为空, mService.ChangPwd("alice", "alice01", ""));
            Assert.AreEqual(Result.修改密码_用户名或密码不正确, mService.ChangPwd("alice", "wrong", "n"));
            Assert.AreEqual(Result.处理成功, mService.ChangPwd("alice", "alice01", "new1"));
            Assert.AreEqual(Result.修改密码_新密码不能为空, mService.ChangePwd("bob", ""));
            Assert.AreEqual(Result.修改密码_用户不存在, mService.ChangePwd("nobody", "n"));
            Assert.AreEqual(Result.处理成功, mService.ChangePwd("bob", "new2"));
            Assert.IsNotNull(mService.Login("alice", "new1"));
            Assert.IsNotNull(mService.Login("bob", "new2"));
            // Password changes add no rows: the sample still has three users.
            Assert.AreEqual(3, User.Count(null));
        }

        [TestMethod]
        public void ChangeEMailChecksNameAndPassword()
        {
            Assert.AreEqual(Result.修改邮件地址_用户名不能为空, mService.ChangeEMail("", "bob02", "b@mail.example"));
            Assert.AreEqual(Result.修改邮件地址_邮件地址不能为空, mService.ChangeEMail("bob", "bob02", ""));
            Assert.AreEqual(Result.修改邮件地址_用户不存或密码不正确, mService.ChangeEMail("bob", "wrong", "b@mail.example"));
            Assert.AreEqual(Result.修改邮件地址_邮件地址已经被其他用户使用, mService.ChangeEMail("bob", "bob02", "alice@mail.example"));
            // Setting a user's own current address counts as success, not as an address taken by
            // another user.
            Assert.AreEqual(Result.处理成功, mService.ChangeEMail("bob", "bob02", "bob@mail.example"));
            Assert.AreEqual(Result.处理成功, mService.ChangeEMail("bob", "bob02", "b@mail.example"));
            Assert.AreEqual("b@mail.example", mService.Load("bob").EMail);
        }

        [TestMethod]
        public void EnabledAndChangeTypeUpdateTheNamedUsers()
        {
            mService.Enabled(false, "alice", "bob");
            mService.ChangeType(5, "carol");
            // Only the named users change: bob keeps UserType 1 while carol gets 5.
            Assert.AreEqual("False False 5 1", string.Join(" ", mService.Load("alice").Enabled, mService.Load("bob").Enabled, mService.Load("carol").UserType, mService.Load("bob").UserType));
        }

        static string[] Names(IList<User> users) { return users.Select(u => u.UserName).ToArray(); }

        [TestMethod]
        public void ListMatchesAndPages()
        {
            int records;
            // The arguments are name match, e-mail match, page region, sort column and the total
            // count. "a" matches alice and carol, so records is 2.
            CollectionAssert.AreEqual(new[] { "alice", "carol" }, Names(mService.List("a", null, null, "UserName", out records)));
            Assert.AreEqual(2, records);
            CollectionAssert.AreEqual(new[] { "carol" }, Names(mService.List(null, "example.org", null, null, out records)));
            // Both conditions must hold: "o" matches bob and carol by name, and of those only
            // bob's address contains mail.example.
            CollectionAssert.AreEqual(new[] { "bob" }, Names(mService.List("o", "mail.example", null, null, out records)));
            // Start is zero-based: with names sorted, Start 1 and Size 1 give the second, bob,
            // while records still counts all three.
            CollectionAssert.AreEqual(new[] { "bob" }, Names(mService.List(null, null, new Region { Start = 1, Size = 1 }, "UserName", out records)));
            Assert.AreEqual(3, records);
        }

        [TestMethod]
        public void ComponentUsersSaveFindAndLogin()
        {
            Db.Fresh("component_users");
            new Components.User { UserName = "kim", SysPassWord = "pw", Sex = Components.SexType.Femele, EMail = "kim@mail.example" }.Save();
            // The query returns the sample's existing Male user; saving a Femele user does not
            // change that.
            Assert.AreEqual("jordan", (Components.User.sex == Components.SexType.Male).ListFirst<Components.User>().UserName);
            var service = new Components.UserService();
            Assert.AreEqual(Components.SexType.Femele, service.Login("kim", "pw").Sex);
            Assert.IsNull(service.Login("kim", "bad"));
            Assert.AreEqual("kim@mail.example", service.GetByName("kim").EMail);
        }
    }
}
