/*
 * Runs a built console program under mono for five seconds and collects every "ok N, failed M"
 * line it printed as a pair of counts. One test first loads a page from port 8104, then expects at
 * least six lines, a rising ok count and no failures in the last two. The other runs a copy whose
 * config swaps port 8104 for 9 and expects only failures.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Backend.Tests
{
    [TestClass]
    public class IntegrationTests
    {
        static readonly string mExe = Path.Combine(Served.Root, "IntegrationTest.App/bin/Debug/net48/IntegrationTest.App.exe");

        /// <summary>Runs the program for a few seconds, then stops it; returns the ok and failed counts of each status line.</summary>
        static long[][] RunProgram(string exe)
        {
            var p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            Thread.Sleep(5000);
            p.Kill();
            // Output is read after Kill, so only lines written within the five seconds count.
            return Regex.Matches(p.StandardOutput.ReadToEnd(), @"ok (\d+), failed (\d+)").Cast<Match>()
                .Select(m => new[] { long.Parse(m.Groups[1].Value), long.Parse(m.Groups[2].Value) }).ToArray();
        }

        [TestMethod]
        public void CasesCountAnswersOfTheServedApp()
        {
            new WebClient().DownloadString(Served.Start("Welnevik.Web.Helloworld", 8104) + "/default.aspx");
            long[][] counts = RunProgram(mExe);
            Assert.IsTrue(counts.Length >= 6);
            // Compares the last ok count with the one two lines earlier, e.g. 15 against 10.
            Assert.IsTrue(counts[counts.Length - 1][0] > counts[counts.Length - 3][0]);
            Assert.AreEqual(0, counts[counts.Length - 1][1] + counts[counts.Length - 2][1]);
        }

        [TestMethod]
        public void CasesCountFailuresWhenNothingAnswers()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string exe = Path.Combine(dir, Path.GetFileName(mExe));
            File.Copy(mExe, exe);
            File.WriteAllText(exe + ".config", File.ReadAllText(mExe + ".config").Replace(":8104/", ":9/"));
            long[] last = RunProgram(exe).Last();
            Directory.Delete(dir, true);
            Assert.AreEqual(0, last[0]);
            Assert.IsTrue(last[1] > 0);
        }
    }
}
