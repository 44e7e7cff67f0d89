/*
 * Fetches pages of the SQLite samples web app as UTF-8 HTML and reads them with regular
 * expressions: the first cell of each table row and the option texts of named select lists. Tests
 * check the list filters, pager links and sort order of the employee, customer, product and order
 * pages. They also cover inserting and updating through the employee editor's form posts, the
 * order detail page, and a field that fails to parse. Every request goes to the base URL
 * Served.Start returns for port 8116.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Backend.Tests
{
    /// <summary>The SQLite samples web app served by ./serve, as a browser uses it.</summary>
    [TestClass]
    public class SamplesWebTests
    {
        static string Get(string path)
        {
            // UTF-8 decoding keeps non-ASCII names such as the Chinese city intact.
            return new WebClient { Encoding = Encoding.UTF8 }.DownloadString(Served.Start("Welnevik.Data.SqliteSamples.WebApp", 8116) + "/" + path);
        }

        /// <summary>The first cell of each list row.</summary>
        static string[] Rows(string html)
        {
            // Takes the text after <tr><td>, skipping one opening link tag if there is one, up to
            // the next <. For example, <tr><td><a href=...>X</a> gives X, and header rows without
            // a td right after tr are not matched.
            return Regex.Matches(html, "<tr><td>(?:<a [^>]*>)?([^<]*)").Cast<Match>().Select(m => HttpUtility.HtmlDecode(m.Groups[1].Value)).ToArray();
        }

        static string[] Options(string html, string name)
        {
            // Singleline lets .*? run across lines, and it stops at the first </select>. With no
            // such select the match is empty and no options come back.
            string select = Regex.Match(html, "<select name=\"" + name + "\">.*?</select>", RegexOptions.Singleline).Value;
            return Regex.Matches(select, "<option[^>]*>([^<]*)<").Cast<Match>().Select(m => HttpUtility.HtmlDecode(m.Groups[1].Value)).ToArray();
        }

        /// <summary>Posts the editor form without following the redirect; returns its Location.</summary>
        static string Post(string form)
        {
            var request = (HttpWebRequest)WebRequest.Create(Served.Start("Welnevik.Data.SqliteSamples.WebApp", 8116) + "/employeeeditor.aspx");
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // Without following the redirect, the answer's Location header is read instead of the
            // next page. Form values go in as given, so they must already be URL-safe.
            request.AllowAutoRedirect = false;
            byte[] body = Encoding.UTF8.GetBytes(form);
            using (var stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);
            using (var response = (HttpWebResponse)request.GetResponse())
                return response.Headers["Location"];
        }

        [TestMethod]
        public void EmployeesNarrowByNameCityAndRegion()
        {
            string all = Get("employees.aspx");
            // The editor test adds Testburg and TB, so options and rows are checked as subsets
            // rather than exact lists.
            CollectionAssert.IsSubsetOf(new[] { "Kirkland", "London", "Redmond", "Seattle", "Tacoma", "广州" }, Options(all, "City"));
            CollectionAssert.IsSubsetOf(new[] { "WA", "亚洲" }, Options(all, "Region"));
            CollectionAssert.IsSubsetOf(new[] { "Nancy", "Andrew", "Janet", "Margaret", "Steven", "Wei", "Mei" }, Rows(all));
            CollectionAssert.AreEqual(new[] { "Margaret" }, Rows(Get("employees.aspx?FirstName=ma&LastName=&City=&Region=")));
            CollectionAssert.AreEqual(new[] { "Mei" }, Rows(Get("employees.aspx?LastName=L&City=" + HttpUtility.UrlEncode("广州"))));
            CollectionAssert.AreEqual(new[] { "Andrew" }, Rows(Get("employees.aspx?City=Tacoma&Region=WA")));
        }

        [TestMethod]
        public void EmployeeEditorShowsInsertsAndUpdates()
        {
            StringAssert.Contains(Get("employeeeditor.aspx?ID=3"), "name=\"FirstName\" value=\"Janet\"");
            // An unknown ID shows the form with empty values.
            StringAssert.Contains(Get("employeeeditor.aspx?ID=999999"), "name=\"FirstName\" value=\"\"");
            // A new name each run, so the rows the other tests count stay as the script made them.
            string name = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // An empty ID inserts, and a saved form redirects to the list.
            Assert.AreEqual("/employees.aspx", Post("ID=&FirstName=" + name + "&LastName=Trial&City=Testburg&Region="));
            // The new row's ID is taken from its editor link in the list filtered by the fresh
            // name.
            string id = Regex.Match(Get("employees.aspx?FirstName=" + name), "employeeeditor.aspx\\?ID=(\\d+)").Groups[1].Value;
            Assert.AreEqual("/employees.aspx", Post("ID=" + id + "&FirstName=" + name + "&LastName=Changed&City=Testburg&Region=TB"));
            string shown = Get("employeeeditor.aspx?ID=" + id);
            StringAssert.Contains(shown, "name=\"LastName\" value=\"Changed\"");
            StringAssert.Contains(shown, "name=\"Region\" value=\"TB\"");
            // Still one row for the name, so the update did not add another.
            Assert.AreEqual(1, Rows(Get("employees.aspx?FirstName=" + name)).Length);
        }

        [TestMethod]
        public void CustomersTenAPageWithFilteringPagerLinks()
        {
            string first = Get("customers.aspx");
            // The first page holds ten customers.
            Assert.AreEqual(10, Rows(first).Length);
            CollectionAssert.IsSubsetOf(new[] { "France", "Germany", "Mexico", "USA" }, Options(first, "Country"));
            CollectionAssert.IsSubsetOf(new[] { "OR", "BC" }, Options(first, "Region"));
            CollectionAssert.IsSubsetOf(new[] { "Berlin", "London" }, Options(first, "City"));
            // HtmlDecode turns &amp; in the link back into &.
            string next = HttpUtility.HtmlDecode(Regex.Match(first, "href=\"(\\?pageindex=1[^\"]*)\"").Groups[1].Value);
            // The second page holds one customer, so the list has eleven.
            CollectionAssert.AreEqual(new[] { "Cactus Comidas para llevar" }, Rows(Get("customers.aspx" + next)));
            string french = Get("customers.aspx?CompanyName=B&Country=France");
            CollectionAssert.AreEqual(new[] { "Blondel père et fils", "Bon app'" }, Rows(french));
            // The pager link carries the filters with lower-case names, &amp;-encoded in the HTML.
            StringAssert.Contains(french, "?pageindex=0&amp;companyname=B&amp;city=&amp;region=&amp;country=France");
            CollectionAssert.AreEqual(new[] { "B's Beverages" }, Rows(Get("customers.aspx?City=London")));
            CollectionAssert.AreEqual(new[] { "Bottom-Dollar Markets" }, Rows(Get("customers.aspx?Region=BC")));
        }

        [TestMethod]
        public void ProductsFilterPageAndOrderOnlyByAColumnList()
        {
            CollectionAssert.AreEqual(new[] { "Chang", "Chef Anton's Cajun Seasoning" }, Rows(Get("products.aspx?ProductName=Ch&PriceFrom=19&PriceTo=30")));
            // + decodes to a space, so the order is UnitPrice desc.
            string byPrice = Get("products.aspx?OrderField=UnitPrice+desc");
            Assert.AreEqual(10, Rows(byPrice).Length);
            Assert.AreEqual("Mishi Kobe Niku", Rows(byPrice)[0]);
            StringAssert.Contains(byPrice, "?pageindex=1&amp;orderfield=UnitPrice+desc");
            // Page 1 holds a single product, eleven in all, as the refused-order page also states.
            CollectionAssert.AreEqual(new[] { "Aniseed Syrup" }, Rows(Get("products.aspx?pageindex=1&orderfield=UnitPrice+desc")));
            // Text that is no column list leaves the default order.
            string refused = Get("products.aspx?OrderField=" + HttpUtility.UrlEncode("UnitPrice; delete from Products"));
            Assert.AreEqual("Chai", Rows(refused)[0]);
            // All eleven products are still listed after the refused text.
            StringAssert.Contains(refused, "<p>11 products</p>");
        }

        [TestMethod]
        public void OrdersFilterByEmployeeCustomerAndDates()
        {
            string all = Get("orders.aspx");
            CollectionAssert.IsSubsetOf(new[] { "Nancy Davolio", "Janet Leverling", "Mei Liang" }, Options(all, "EmployeeID"));
            CollectionAssert.IsSubsetOf(new[] { "Alfreds Futterkiste", "Antonio Moreno Taquería" }, Options(all, "CustomerID"));
            // All nine orders with no filter.
            Assert.AreEqual(9, Rows(all).Length);
            // The form sends the unchosen customer as an empty value, which filters nothing.
            CollectionAssert.AreEqual(new[] { "10256", "10252", "10251" }, Rows(Get("orders.aspx?EmployeeID=3&CustomerID=&OrderDateFrom=&OrderField=OrderDate+desc")));
            string anton = Get("orders.aspx?EmployeeID=&CustomerID=ANTON&OrderDateFrom=1995-05-01&OrderDateTo=1995-12-31");
            CollectionAssert.AreEqual(new[] { "10252" }, Rows(anton));
            // The dates the pager link carries read back as the same range.
            string link = HttpUtility.HtmlDecode(Regex.Match(anton, "href=\"(\\?pageindex=0[^\"]*)\"").Groups[1].Value);
            CollectionAssert.AreEqual(new[] { "10252" }, Rows(Get("orders.aspx" + link)));
            CollectionAssert.AreEqual(new[] { "10254", "10255", "10256" }, Rows(Get("orders.aspx?RequiredDateFrom=1996-01-01&RequiredDateTo=1996-12-31")));
        }

        [TestMethod]
        public void AFieldThatDoesNotBindShowsItsErrorInPlaceOfTheList()
        {
            // The messages int.Parse and DateTime.Parse give on this runtime, so the comparison
            // does not rest on fixed text.
            string number = Assert.ThrowsException<FormatException>(() => int.Parse("x")).Message;
            string date = Assert.ThrowsException<FormatException>(() => DateTime.Parse("notadate")).Message;
            foreach (string path in new[] { "products.aspx?PriceFrom=abc", "orders.aspx?OrderDateFrom=notadate", "customers.aspx?pageindex=x" })
            {
                string page = Get(path);
                // The orders path fails on a date and the other two on a number; pageindex=x fails
                // the same way as a bad price.
                StringAssert.Contains(page, "<p class=\"error\">" + (path.StartsWith("orders") ? date : number) + "</p>");
                Assert.AreEqual(0, Rows(page).Length);
            }
        }

        [TestMethod]
        public void OrderDetailShowsTheOrderAndItsLines()
        {
            string order = Get("orderdetail.aspx?OrderID=10250");
            StringAssert.Contains(order, "Order 10250: Ana Trujillo Emparedados y helados, Margaret Peacock");
            CollectionAssert.AreEqual(new[] { "Aniseed Syrup", "Chef Anton's Cajun Seasoning" }, Rows(order));
            string unknown = Get("orderdetail.aspx?OrderID=1");
            // An unknown ID renders the heading with 0 and empty names, and no line rows.
            StringAssert.Contains(unknown, "Order 0: ,");
            Assert.AreEqual(0, Rows(unknown).Length);
        }
    }
}
