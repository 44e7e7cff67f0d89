/*
 * Serves the app on port 8114 and calls UserService over HTTP through the .service route. The
 * tests check the XML that XmlResult writes and check that the login cookie kept in a
 * CookieContainer lets a guarded call through.
 */
using System.IO;
using System.Net;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Backend.Tests
{
    /// <summary>CYRERIO.Dorremex.App served by ./serve: UserService calls over the service route through its intercepts.</summary>
    [TestClass]
    public class DorremexTests
    {
        /// <summary>
        /// Each read calls Served.Start again, and the base address comes from what it returns.
        /// </summary>
        static string Url
        {
            get { return Served.Start("CYRERIO.Dorremex.App", 8114); }
        }

        static string Call(string method, string query, CookieContainer cookies)
        {
            // ServiceRoute splits this path at its last slash into the service's full name and the
            // method name. Request.Params then binds the query's names to the method's parameters.
            var request = (HttpWebRequest)WebRequest.Create(Url + "/Component.Users.UserService/" + method + ".service?" + query);
            request.CookieContainer = cookies;
            using (var response = request.GetResponse())
                return new StreamReader(response.GetResponseStream()).ReadToEnd();
        }

        [TestMethod]
        public void LoginAnswersTheMaskedUserAndSetsTheCookie()
        {
            var cookies = new CookieContainer();
            string answer = Call("Login", "userName=jordan&pwd=123456", cookies);
            // The answer shows the password field as "xxxxxx", while the user name comes back as
            // given.
            StringAssert.Contains(answer, "<UserName>jordan</UserName><SysPassWord>xxxxxx</SysPassWord>");
            StringAssert.StartsWith(cookies.GetCookies(new System.Uri(Url))["__UserConfig"].Value, "LOGINER=");
            // A wrong password answers with an Error element holding the exception's message.
            // EndsWith is used because the XmlWriter writes a declaration ahead of the element.
            StringAssert.EndsWith(Call("Login", "userName=jordan&pwd=654321", new CookieContainer()), "<Error>用户名或密码不正确!</Error>");
        }

        [TestMethod]
        public void GuardedCallNeedsTheLoginCookie()
        {
            // A call made with an empty cookie container answers with an Error element. The same
            // call succeeds once the Login cookie is present.
            StringAssert.EndsWith(Call("GetByName", "userName=lisa", new CookieContainer()), "<Error>非法操作资源!</Error>");
            var cookies = new CookieContainer();
            Call("Login", "userName=jordan&pwd=123456", cookies);
            StringAssert.Contains(Call("GetByName", "userName=lisa", cookies), "<UserName>lisa</UserName>");
        }

        [TestMethod]
        public void StartPageOpens()
        {
            // The .aspx extension sends this request to the controller route, and the page must
            // contain the form's id.
            StringAssert.Contains(new WebClient().DownloadString(Url + "/_Default.aspx"), "id=\"form1\"");
        }
    }
}
