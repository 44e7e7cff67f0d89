/*
 * Tests Welnevik.Web in two ways. Sample apps are started with Served and fetched over HTTP, and
 * other requests run in process by calling WelnevikHttpModel's Init and RequestExecute on a
 * hand-made HttpContext. The in-process requests reach the nested classes of Actions through a
 * route registered for the ".test" extension, and tests read what filters and actions left in
 * MVCContext.Current after the request. Further tests check the text the jQuery and script
 * validators write and how MinuteUrl.UrlHistory steps back.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Reflection;
using System.Web;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Welnevik.Web;

namespace Backend.Tests
{
    [TestClass]
    public class WebTests
    {
        static void Log(string step)
        {
            // This appends to a per-request entry, and a null start concatenates as empty, so the
            // log reads in run order.
            MVCContext.Current["Log"] = MVCContext.Current["Log"] + step;
        }

        class Outer : FilterAttribute
        {
            protected override void OnExecute(FilterContext context) { Log("outer;"); context.Execute(); }
        }

        class Inner : FilterAttribute
        {
            protected override void OnExecute(FilterContext context) { Log("inner;"); context.Execute(); }
        }

        class Stop : FilterAttribute
        {
            /// <summary>
            /// It never calls context.Execute, so the filters after it and the action do not run.
            /// </summary>
            protected override void OnExecute(FilterContext context) { Log("stop;"); }
        }

        public abstract class Logged : Welnevik.Web.Action
        {
            protected override void OnExecute() { Log("action"); }
        }

        /// <summary>The actions of the ".test" route: "/name.test" runs the nested class Name.</summary>
        [Outer, ErrorResult(URL = "error.aspx")]
        public class Actions
        {
            /// <summary>
            /// Outer from the controller runs before Inner from the action, giving
            /// "outer;inner;action".
            /// </summary>
            [Inner]
            public class Chain : Logged { }

            /// <summary>
            /// SkipFilter removes the controller's Outer for this action, so only Stop runs and the
            /// log is just "stop;".
            /// </summary>
            [Stop, SkipFilter(typeof(Outer))]
            public class Stopped : Logged { }

            public class Fail : Welnevik.Web.Action
            {
                protected override void OnExecute() { throw new Exception("bad & worse"); }
            }

            public class Go : Welnevik.Web.Action
            {
                protected override void OnExecute() { Result = new RedirectResult("employees.aspx"); }
            }

            public class Text : Welnevik.Web.Action
            {
                protected override void OnExecute() { Result = new OutputString { Result = "plain" }; }
            }

            public class TextFile : Welnevik.Web.Action
            {
                protected override void OnExecute() { Result = new OutputStringToFileResult("a,b", "list 1.csv"); }
            }

            public class SendFile : Welnevik.Web.Action
            {
                protected override void OnExecute() { Result = new OutputFileResult(typeof(WebTests).Assembly.Location); }
            }
        }

        class TestRoute : IRoute
        {
            public ActionBuilder Find(string path)
            {
                // Drops the leading '/' and looks up a public nested type of Actions ignoring
                // case, so "/chain" finds Chain. An unknown name gives a null type.
                return new ActionBuilder(typeof(Actions).GetNestedType(path.Substring(1), BindingFlags.Public | BindingFlags.IgnoreCase));
            }
        }

        static WebTests()
        {
            ActionFactory.RouteTable.Add(".test", new TestRoute());
            // Mono's Redirect reads the web configuration, which outside a server needs the
            // application's paths set on the domain.
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
        }

        /// <summary>Runs the module's request steps for the path outside a server; returns the response.</summary>
        static HttpResponse Request(string path, StringWriter body)
        {
            // The request's file path and URL are both built from the path, with an empty query.
            // The response writes into the given StringWriter, so tests read the body from it.
            HttpContext.Current = new HttpContext(new HttpRequest(path, "http://127.0.0.1" + path, ""), new HttpResponse(body));
            // A fresh module handles each request; calling Init and then RequestExecute directly,
            // with a null sender, runs its steps for the current context.
            var module = new WelnevikHttpModel();
            module.Init(null, EventArgs.Empty);
            module.RequestExecute(null, EventArgs.Empty);
            return HttpContext.Current.Response;
        }

        [TestMethod]
        public void HelloworldGreetsOnlyOnPost()
        {
            string url = Served.Start("Welnevik.Web.Helloworld", 8104) + "/default.aspx";
            var web = new WebClient();
            string page = web.DownloadString(url);
            StringAssert.Contains(page, "name=\"Name\"");
            Assert.IsFalse(page.Contains("Hello"));
            // UploadValues posts the form fields and returns raw bytes, which are decoded with the
            // client's encoding.
            page = web.Encoding.GetString(web.UploadValues(url, new NameValueCollection { { "Name", "Ann" } }));
            StringAssert.Contains(page, "Hello Ann");
        }

        [TestMethod]
        public void FilterStoresItsTypeName()
        {
            string page = new WebClient().DownloadString(Served.Start("Welnevik.Web.Filters", 8103) + "/default.aspx");
            StringAssert.Contains(page, "Welnevik.Web.Filters.Filters.Test");
        }

        [TestMethod]
        public void ResultsAnswerTheRequest()
        {
            var body = new StringWriter();
            // The relative redirect is resolved against the "/" virtual path set in the static
            // constructor.
            Assert.AreEqual("/employees.aspx", Request("/go.test", body).RedirectLocation);

            body = new StringWriter();
            Request("/text.test", body);
            Assert.AreEqual("plain", body.ToString());

            body = new StringWriter();
            HttpResponse response = Request("/textfile.test", body);
            // The file name is URL-encoded in the header, so the space in "list 1.csv" becomes +.
            Assert.AreEqual("attachment;  filename=list+1.csv", response.Headers["Content-Disposition"]);
            Assert.AreEqual("a,b", body.ToString());

            response = Request("/sendfile.test", new StringWriter());
            Assert.AreEqual("application/octet-stream", response.ContentType);
            Assert.AreEqual("attachment;  filename=Backend.Tests.dll", response.Headers["Content-Disposition"]);

            // A failing action goes to the [ErrorResult] of its controller, with the message.
            response = Request("/fail.test", new StringWriter());
            // Message and source are URL-encoded: "bad & worse" becomes bad+%26+worse and
            // "/fail.test" becomes %2ffail.test. The context still holds the error after the
            // request.
            Assert.AreEqual("/error.aspx?Message=bad+%26+worse&source=%2ffail.test", response.RedirectLocation);
            Assert.AreEqual("bad & worse", MVCContext.Current.AppError.Message);
        }

        [TestMethod]
        public void FiltersRunOuterFirstAndMayStopTheAction()
        {
            Request("/chain.test", new StringWriter());
            Assert.AreEqual("outer;inner;action", MVCContext.Current["Log"]);
            Request("/stopped.test", new StringWriter());
            Assert.AreEqual("stop;", MVCContext.Current["Log"]);
            // An extension no route serves passes through untouched.
            Request("/site.css", new StringWriter());
            Assert.IsNull(MVCContext.Current.AppError);
            // Neither an error nor an execution time is recorded, since no action ran.
            Assert.IsNull(MVCContext.Current[WelnevikHttpModel.EXECUTETIME_TAG]);
        }

        [TestMethod]
        public void ValidatorsWriteTheirChecks()
        {
            var jquery = new JQueryValidator { NonNull = true, Regex = @"\d+", Campare = "pwd", CompareType = CompareType.Equal, LengthMin = 0, Url = "/check" };
            // Unset options still appear with their defaults, such as type:string and the default
            // tip. The regex's backslash is doubled.
            Assert.AreEqual(" validator=\"nonnull:true;type:string;regex:\\\\d+;campare:pwd;comparetype:equal;tipcontrol:;tip:Value is error!;lengthmin:0;url:/check;params:\"", jquery.ToString());

            var js = new JSValidator("check") { ShowType = ValidatorShowType.Alert };
            Validator age = js.Create("age").NumberRegion("100", "1");
            string h = age.GetHashCode().ToString();
            string script = js.Add(age).ToString();
            // The validator's script variable is "_" plus its hash code. NumberRegion was given
            // "100","1", but the written call lists '1','100'. With ShowType Alert no ErrorTip
            // class is written.
            StringAssert.Contains(script, "_" + h + ".NumberRegion($('#age').val(),'1','100');");
            StringAssert.Contains(script, "this.Message='数值必须在1和100之间!\\r\\n';");
            StringAssert.Contains(script, "function check()");
            StringAssert.Contains(script, "\t_" + h + ".Do();");
            Assert.IsFalse(script.Contains("ErrorTip"));

            js = new JSValidator("check");
            Validator name = js.Create("name").Show.StringCompare("name2", CompareType.Equal, "same");
            script = js.Add(name).ToString();
            // Show writes the message into the element named after the field with "tip" appended,
            // and marks that element with ErrorTip.
            StringAssert.Contains(script, ".StringCompare($('#name').val(),$('#name2').val(),'Equal');");
            StringAssert.Contains(script, "$('#nametip').text('same');");
            StringAssert.Contains(script, "$('#nametip').addClass('ErrorTip');");

            js = new JSValidator("check");
            Validator zip = js.Create("zip").Show.Regex(@"^\d{5}$", "can't");
            script = js.Add(zip).ToString();
            StringAssert.Contains(script, @".MatchRegex($('#zip').val(),'^\\d{5}$');");
            StringAssert.Contains(script, @"$('#ziptip').text('can\u0027t');");
        }

        [TestMethod]
        public void UrlHistoryKeepsTenAndStepsBack()
        {
            var history = new MinuteUrl.UrlHistory();
            foreach (string url in new[] { "a", "b", "c" })
                history.Add(url);
            // Get gives the entry before the latest: after a, b, c it is b, and once d is added it
            // is c.
            Assert.AreEqual("b", history.Get());
            history.Add("d");
            Assert.AreEqual("c", history.Get());

            // Eleven adds wrap the ring: the eleventh overwrites the first, and the one before it
            // is the tenth.
            history = new MinuteUrl.UrlHistory();
            for (int i = 0; i < 11; i++)
                history.Add("u" + i);
            Assert.AreEqual("u9", history.Get());
        }
    }
}
