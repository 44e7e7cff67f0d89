/*
 * Runs a TestFactory built from "testSection", then clears the console and reprints every entry of
 * its Cases about once a second, forever.
 */
using System;
using System.Net;
using System.Threading;

namespace IntegrationTest.App
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine(BitConverter.IsLittleEndian);
            // Raises the default per-host HTTP connection limit so many concurrent requests are
            // not queued behind the usual small cap.
            ServicePointManager.DefaultConnectionLimit = 1000;

            var manager = new TestFactory("testSection");

            manager.Run();

            while (true)
            {
                Console.Clear();
                foreach (var c in manager.Cases)
                {
                    Console.WriteLine(c);
                }
                Thread.Sleep(990);
            }
        }
    }
}
