using System.Net;
using System.Threading;

namespace IntegrationTest.App
{
    /// <summary>
    /// Requests one URL over and over from its workers, counting successes and failures.
    /// </summary>
    public class TestCase
    {
        private string mUrl;
        private int mWorkers;
        private long mSuccess;
        private long mFailure;

        public TestCase(string url, int workers)
        {
            mUrl = url;
            mWorkers = workers;
        }

        /// <summary>
        /// Returns at once. Workers are background threads, so they end with the process.
        /// </summary>
        public void Run()
        {
            for (int i = 0; i < mWorkers; i++)
                new Thread(Work) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Loops forever on one WebClient per thread. Only WebException counts as a failure; any
        /// other exception escapes the thread.
        /// </summary>
        private void Work()
        {
            var client = new WebClient();
            while (true)
            {
                try
                {
                    client.DownloadData(mUrl);
                    Interlocked.Increment(ref mSuccess);
                }
                catch (WebException)
                {
                    Interlocked.Increment(ref mFailure);
                }
            }
        }

        public override string ToString()
        {
            // Interlocked.Read gives whole 64-bit counts while workers are still adding.
            return string.Format("{0} x{1}: ok {2}, failed {3}", mUrl, mWorkers, Interlocked.Read(ref mSuccess), Interlocked.Read(ref mFailure));
        }
    }
}
