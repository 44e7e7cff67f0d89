/*
 * Starts each named web part once per test run by running the serve script with bash from the
 * repository root. It then polls the part's /web.config URL until the server answers, and caches
 * the base URL under the part's name. Every process it starts is kept, so the assembly cleanup can
 * send each one a TERM signal when all tests end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Backend.Tests
{
    /// <summary>Starts a web part with the repo's ./serve script once per test run, the way README runs it.</summary>
    [TestClass]
    public class Served
    {
        static readonly Dictionary<string, string> mStarted = new Dictionary<string, string>();
        static readonly List<Process> mProcesses = new List<Process>();

        /// <summary>
        /// This is four levels above the test output folder, so a/b/c/d/e/ gives a/; the serve
        /// script runs from here.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));

        [AssemblyCleanup]
        public static void StopAll()
        {
            foreach (Process p in mProcesses)
                Process.Start("kill", "-TERM " + p.Id).WaitForExit();
        }

        /// <summary>Serves the part on 127.0.0.1:port and waits until it answers; returns the base URL.</summary>
        public static string Start(string part, int port)
        {
            // The lock makes concurrent callers wait, so a part is started at most once, and it
            // guards both shared collections. The cache key is the part alone: a later call with
            // another port still gets the first URL.
            lock (mStarted)
            {
                string url;
                if (mStarted.TryGetValue(part, out url))
                    return url;
                url = "http://127.0.0.1:" + port;
                var info = new ProcessStartInfo("bash", "serve " + part + " " + port) { WorkingDirectory = Root, UseShellExecute = false };
                mProcesses.Add(Process.Start(info));
                // Any HTTP answer other than 502 counts as up, even an error status for the config
                // file. A 502, or no answer at all, waits 500 ms before the next try, up to 120
                // tries.
                for (int i = 0; i < 120; i++)
                {
                    try
                    {
                        var request = (HttpWebRequest)WebRequest.Create(url + "/web.config");
                        request.Timeout = 60000;
                        using (request.GetResponse()) { }
                        break;
                    }
                    catch (WebException e) when (e.Response != null && ((HttpWebResponse)e.Response).StatusCode != HttpStatusCode.BadGateway)
                    {
                        break;
                    }
                    catch (WebException)
                    {
                        Thread.Sleep(500);
                    }
                }
                mStarted[part] = url;
                return url;
            }
        }
    }
}
