/*
 * Drives the Welnevik.Users web app over HTTP: each request goes to "/action.xml" with a query
 * string, and the XML answer is parsed. A CookieContainer carries the session and forms cookies
 * between requests. Signing in first fetches ImageValidate for a captcha code in the same session,
 * then sends that code with the name and password. Users are registered fresh under random names,
 * so each test works on names no other test uses, and one shared signed-in container serves the
 * tests that need an authorised caller.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using static Backend.Tests.FileWebManageTests;

namespace Backend.Tests
{
    /// <summary>Welnevik.Users.WebApp through HTTP: "/name.xml" requests answering XML, signed in by the forms cookie.</summary>
    [TestClass]
    public class UsersWebTests
    {
        /// <summary>
        /// This is filled once in the class setup and only read afterwards.
        /// </summary>
        static readonly CookieContainer mSignedIn = new CookieContainer();
        static string mUrl;

        [ClassInitialize]
        public static void Start(TestContext context)
        {
            mUrl = Served.Start("Welnevik.Users.WebApp", 8122);
            Login(mSignedIn, NewUser(), "pw");
        }

        static Stream Get(CookieContainer cookies, string action, string query)
        {
            return FileWebManageTests.Get(mUrl + "/" + action + ".xml?" + query, cookies);
        }

        static XElement Call(CookieContainer cookies, string action, string query)
        {
            return XElement.Load(Get(cookies, action, query));
        }

        static XElement Login(CookieContainer cookies, string name, string password)
        {
            // The code comes from an ImageValidate answer fetched with the same cookies, so the
            // login request carries the session the code was issued in.
            string code = ReadCode(Get(cookies, "ImageValidate", ""));
            return Call(cookies, "login", "UserName=" + name + "&UserPWD=" + password + "&Code=" + code);
        }

        /// <summary>Registers a user with password "pw"; returns the name.</summary>
        static string NewUser(string prefix = "u")
        {
            // The name is the prefix plus the first 8 of the GUID's 32 hex digits, so "u" gives a
            // 9-character name. The e-mail address is built from the name. A root element named
            // Result marks success.
            string name = prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.AreEqual("Result", Call(null, "Register", "UserName=" + name + "&UserPWD=pw&EMail=" + name + "@mail.test").Name.LocalName);
            return name;
        }

        [TestMethod]
        public void RegisterSavesOrGivesTheRefusal()
        {
            string name = NewUser();
            Assert.AreEqual("true", Login(new CookieContainer(), name, "pw").Element("IsLogin").Value);
            AssertError("注册_用户名已经存在", Call(null, "Register", "UserName=" + name + "&UserPWD=pw&EMail=x" + name + "@mail.test"));
        }

        [TestMethod]
        public void LoginChecksTheCaptchaAndSetsTheCookie()
        {
            string name = NewUser();
            var cookies = new CookieContainer();
            string code = ReadCode(Get(cookies, "ImageValidate", ""));
            AssertError("验证码不正确!", Call(cookies, "login", "UserName=" + name + "&UserPWD=pw&Code=x" + code));
            // A wrong password with the right code answers IsLogin false, and the next request
            // still accepts the same code.
            Assert.AreEqual("false", Call(cookies, "login", "UserName=" + name + "&UserPWD=other&Code=" + code).Element("IsLogin").Value);
            Assert.AreEqual(1, cookies.Count);
            Assert.AreEqual("true", Call(cookies, "login", "UserName=" + name + "&UserPWD=pw&Code=" + code).Element("IsLogin").Value);
            // The session's cookie and now the forms cookie.
            Assert.AreEqual(2, cookies.Count);
        }

        [TestMethod]
        public void TicketExaminerTellsWhetherTheCookieIsThere()
        {
            Assert.AreEqual("true", Call(mSignedIn, "TicketExaminer", "").Element("IsLogin").Value);
            Assert.AreEqual("false", Call(new CookieContainer(), "TicketExaminer", "").Element("IsLogin").Value);
        }

        [TestMethod]
        public void ListGivesAPageAndTheCountToTheSignedIn()
        {
            string prefix = "l" + Guid.NewGuid().ToString("N").Substring(0, 6), first = NewUser(prefix), second = NewUser(prefix);
            // Without the signed-in cookie the list is refused.
            AssertError("非法操作!", Call(null, "List", "PageSize=10&MatchName=" + prefix));
            // With one row per page, PageIndex 1 gives the second user registered, so the index
            // counts from 0. RecordCount still gives both matches.
            XElement page = Call(mSignedIn, "List", "PageSize=1&PageIndex=1&MatchName=" + prefix);
            Assert.AreEqual("2", page.Element("DataPage").Element("RecordCount").Value);
            Assert.AreEqual(second, page.Descendants("UserName").Single().Value);
            XElement byMail = Call(mSignedIn, "List", "PageSize=10&MatchEMail=" + first + "@");
            Assert.AreEqual(first, byMail.Descendants("UserName").Single().Value);
        }

        [TestMethod]
        public void ChangePwdSetsThePasswordForTheSignedIn()
        {
            string name = NewUser(), other = NewUser();
            var cookies = new CookieContainer();
            Login(cookies, name, "pw");
            AssertError("修改密码_新密码不能为空", Call(cookies, "changepwd", "UserName=" + name + "&NewPWD="));
            // A user who is signed in cannot change another user's password.
            AssertError("非法操作!", Call(cookies, "changepwd", "UserName=" + other + "&NewPWD=new"));
            Call(cookies, "changepwd", "UserName=" + name + "&NewPWD=new");
            Assert.AreEqual("true", Login(new CookieContainer(), name, "new").Element("IsLogin").Value);
        }

        [TestMethod]
        public void SetEnabledSetsTheFlagOfTheNamedUsers()
        {
            string prefix = "e" + Guid.NewGuid().ToString("N").Substring(0, 6), first = NewUser(prefix), second = NewUser(prefix);
            // Reads the Enabled flags of both users in list order, with a new request on each
            // call.
            Func<string> flags = () => string.Join(" ", Call(mSignedIn, "List", "PageSize=10&MatchName=" + prefix).Descendants("Enabled").Select(e => e.Value));
            Assert.AreEqual("true true", flags());
            // Repeating UserName names several users in one request.
            Call(mSignedIn, "SetEnabled", "UserName=" + first + "&UserName=" + second + "&Enabled=false");
            Assert.AreEqual("false false", flags());
            Call(mSignedIn, "SetEnabled", "UserName=" + second + "&Enabled=true");
            Assert.AreEqual("false true", flags());
        }
    }
}
