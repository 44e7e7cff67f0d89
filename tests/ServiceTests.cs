/*
 * Exercises the service layer in process: MethodAgent.Invoke runs a TraceService method through
 * each intercept whose filters admit it. The tests read the run order from a "trace" entry in the
 * shared MethodContext, which each intercept and the method append to. Min-level intercepts run
 * before None ones, a skip filter removes an intercept for the methods it names, and one that
 * never calls context.Execute ends the call there. Further tests fill objects from form-style data
 * with BinderAdapter.Fill and load [ViewState] properties from an encoded string.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Welnevik.Service;
using Welnevik.Service.Binders;

namespace Backend.Tests
{
    [TestClass]
    public class ServiceTests
    {
        public class TraceService
        {
            /// <summary>
            /// The out parameter comes back through the context's OutputProperties under its own
            /// name, length. The result is prefixed by whatever the intercepts wrote.
            /// </summary>
            public string Echo(string text, out int length)
            {
                length = text.Length;
                return MethodContext.Current["trace"] + text;
            }

            public string Skipped() { return MethodContext.Current["trace"] + "skipped"; }

            public string Stopped() { throw new InvalidOperationException("ran"); }

            public void Fail() { throw new InvalidOperationException("failed"); }
        }

        static void Trace(MethodContext context, string step)
        {
            // Concatenation treats a missing (null) entry as empty, so the first step gives just
            // "min;" and later steps append in run order.
            context["trace"] = context["trace"] + step;
        }

        // The scan finds these too; the one with no Filter only adds to "trace" and passes on.
        public class MinTrace : Intercept
        {
            protected override void OnInit()
            {
                CreateFilter<TraceService>();
                // The intercept admits every TraceService method except these two. Skipped and
                // Stopped therefore reach the next intercept or the method without "min;".
                CreateSkipFilter<TraceService>().AddMethod("Skipped", "Stopped");
            }
            public override IntercepLevel Level { get { return IntercepLevel.Min; } }
            public override void Execute(MethodContext context) { Trace(context, "min;"); context.Execute(); }
        }

        public class StopTrace : Intercept
        {
            /// <summary>
            /// This admits only Stopped from TraceService; "Other" names no method there. Since
            /// Execute never calls context.Execute, NoneTrace and the method itself do not run, so
            /// Stopped gives a null result and a trace of just "stop;".
            /// </summary>
            protected override void OnInit() { CreateFilter<TraceService>().AddMethod("Stopped", "Other"); }
            public override IntercepLevel Level { get { return IntercepLevel.Min; } }
            public override void Execute(MethodContext context) { Trace(context, "stop;"); }
        }

        public class NoneTrace : IIntercept
        {
            public IntercepLevel Level { get { return IntercepLevel.None; } }
            public void Execute(MethodContext context) { Trace(context, "none;"); context.Execute(); }
            /// <summary>
            /// With null filter lists it runs for both Echo and Skipped, after the Min-level
            /// intercepts.
            /// </summary>
            public IList<IInterceptTypeDes> Filter { get { return null; } }
            public IList<IInterceptTypeDes> SkipFilter { get { return null; } }
        }

        static MethodContext Call(string method, params object[] args)
        {
            // The args array matches the method's parameters by position, so an out parameter
            // needs a slot, as the null in the Echo call shows.
            return MethodAgent.Invoke(new TraceService(), typeof(TraceService).GetMethod(method), args);
        }

        [TestMethod]
        public void CallRunsInterceptsInLevelOrderSharingDataAndOutputs()
        {
            MethodContext context = Call("Echo", "hi", null);
            Assert.AreEqual("min;none;hi", context.Result);
            Assert.AreEqual(2, context.OutputProperties["length"]);
            Assert.IsNull(MethodContext.Current);
        }

        [TestMethod]
        public void SkippedMethodBypassesIntercept()
        {
            Assert.AreEqual("none;skipped", Call("Skipped").Result);
        }

        [TestMethod]
        public void InterceptWithoutExecuteStopsCallAndServiceErrorsPassUnwrapped()
        {
            MethodContext context = Call("Stopped");
            Assert.IsNull(context.Result);
            Assert.AreEqual("stop;", context["trace"]);
            // The service's own exception type and message reach the caller, not a reflection
            // wrapper.
            Assert.AreEqual("failed", Assert.ThrowsException<InvalidOperationException>(() => Call("Fail")).Message);
        }

        public enum Kind { Folder, File }

        public class Child
        {
            public string City { get; set; }
        }

        public class Point
        {
            public int X { get; set; }
        }

        /// <summary>
        /// The attribute registers this converter for the Point type. Where, which has no Bind
        /// attribute, is therefore built by it from the key plus ".x", here Where.x = 7.
        /// </summary>
        [Convert(typeof(Point))]
        public class PointConvert : IConvert
        {
            public object Parse(NameValueCollection data, string key, string prefix, out bool succeed)
            {
                succeed = true;
                return new Point { X = int.Parse(data[key + ".x"]) };
            }
        }

        public class UpperConvert : IConvert
        {
            public object Parse(NameValueCollection data, string key, string prefix, out bool succeed)
            {
                succeed = true;
                // This ignores key and prefix and reads "code" directly; the Bind attribute on
                // Code selects it.
                return data["code"].ToUpper();
            }
        }

        public class Form
        {
            public string Name { get; set; }
            public int Age { get; set; }
            public bool Enabled { get; set; }
            public decimal? Price { get; set; }
            public DateTime? Date { get; set; }
            public int? Blank { get; set; }
            public Kind Kind { get; set; }
            public string[] Ids { get; set; }
            /// <summary>
            /// With Fungible the interface property gets a List&lt;int&gt; filled from both Numbers
            /// values. Empty gets an empty list when no key matches. Plain lacks the attribute and
            /// stays null even though Plain=3 is sent.
            /// </summary>
            [Bind(Fungible = typeof(List<int>))]
            public IList<int> Numbers { get; set; }
            [Bind(Fungible = typeof(List<string>))]
            public IList<string> Empty { get; set; }
            public IList<int> Plain { get; set; }
            public Child Child { get; set; }
            [Bind(Convert = typeof(UpperConvert))]
            public string Code { get; set; }
            public Point Where { get; set; }
            public string Untouched { get; set; } = "keep";
            public string Fixed { get { return "fixed"; } }
            /// <summary>
            /// The binder has to pass over this indexer, because its setter throws and the data
            /// holds an Item key. Fixed has no setter and is also left alone.
            /// </summary>
            public string this[string key] { get { return key; } set { throw new InvalidOperationException(); } }
        }

        public class Hello : Welnevik.Web.Action
        {
            public string Name { get; set; }
        }

        [TestMethod]
        public void BindingFillsPropertiesByEachRule()
        {
            // Keys match properties without regard to case, so "name" fills Name and "file" gives
            // Kind.File. Repeated keys fill the array and the list in order.
            NameValueCollection data = new NameValueCollection
            {
                { "name", "ann" }, { "Age", "42" }, { "Enabled", "true" }, { "Price", "12.5" }, { "Date", "2024-01-02" },
                { "Blank", "" }, { "Kind", "file" }, { "Ids", "a" }, { "Ids", "b" }, { "Numbers", "1" }, { "Numbers", "2" },
                { "Plain", "3" }, { "City", "Oslo" }, { "Code", "abc" }, { "Where.x", "7" }, { "Fixed", "x" }, { "Item", "x" },
                { "IsPostBack", "true" }, { "ActionType", "Execute" }
            };
            Form form = new Form();
            BinderAdapter.Fill(form, data, null, false);
            Assert.AreEqual("ann", form.Name);
            Assert.AreEqual(42, form.Age);
            Assert.IsTrue(form.Enabled);
            Assert.AreEqual(12.5m, form.Price);
            Assert.AreEqual(new DateTime(2024, 1, 2), form.Date);
            // An empty value leaves a nullable property null rather than failing to parse.
            Assert.IsNull(form.Blank);
            Assert.AreEqual(Kind.File, form.Kind);
            CollectionAssert.AreEqual(new[] { "a", "b" }, form.Ids);
            CollectionAssert.AreEqual(new[] { 1, 2 }, (List<int>)form.Numbers);
            Assert.AreEqual(0, form.Empty.Count);
            Assert.IsNull(form.Plain);
            Assert.AreEqual("Oslo", form.Child.City);
            Assert.AreEqual("ABC", form.Code);
            Assert.AreEqual(7, form.Where.X);
            Assert.AreEqual("keep", form.Untouched);
            Hello hello = new Hello();
            BinderAdapter.Fill(hello, data, null, false);
            Assert.AreEqual("ann", hello.Name);
            // An Action's IsPostBack and ActionType are not taken from the data: they stay false
            // and Load although the data says true and Execute.
            Assert.IsFalse(hello.IsPostBack);
            Assert.AreEqual(Welnevik.Web.ActionType.Load, hello.ActionType);
        }

        public class Page
        {
            [ViewState]
            public bool IsPostBack { get; set; }
            [ViewState]
            public string Note { get; set; }
            public int Count { get; set; }
        }

        [TestMethod]
        public void ViewStateLoadsOnlyViewStateProperties()
        {
            Page page = new Page();
            // The pairs are URL-encoded, so %26, %3d and + decode to &, = and a space. Count is in
            // the string but lacks [ViewState], so it stays 0. The null call leaves the loaded
            // values as they were.
            ViewStateHandler.__LoadState(page, "IsPostBack=True&Note=a%26b%3dc+d&Count=5");
            ViewStateHandler.__LoadState(page, null);
            Assert.IsTrue(page.IsPostBack);
            Assert.AreEqual("a&b=c d", page.Note);
            Assert.AreEqual(0, page.Count);
        }
    }
}
