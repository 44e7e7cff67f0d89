using System.Diagnostics;
using System.Net;
using System.Threading;

namespace IntegrationTest.App
{
    /// <summary>
    /// Requests one URL over and over from its workers, counting successes, failures and the time taken.
    /// </summary>
    public class TestCase
    {
        private string mUrl;
        private int mWorkers;
        private long mSuccess;
        private long mFailure;
        private long mTicks;

        public TestCase(string url, int workers)
        {
            mUrl = url;
            mWorkers = workers;
        }

        public void Run()
        {
            for (int i = 0; i < mWorkers; i++)
                new Thread(Work) { IsBackground = true }.Start();
        }

        private void Work()
        {
            var client = new WebClient();
            while (true)
            {
                var watch = Stopwatch.StartNew();
                try
                {
                    client.DownloadData(mUrl);
                    Interlocked.Increment(ref mSuccess);
                }
                catch (WebException)
                {
                    Interlocked.Increment(ref mFailure);
                }
                Interlocked.Add(ref mTicks, watch.Elapsed.Ticks);
            }
        }

        public override string ToString()
        {
            long success = Interlocked.Read(ref mSuccess), failure = Interlocked.Read(ref mFailure);
            double mean = success + failure == 0 ? 0 : Interlocked.Read(ref mTicks) / 10000.0 / (success + failure);
            return string.Format("{0} x{1}: ok {2}, failed {3}, mean {4:0.0} ms", mUrl, mWorkers, success, failure, mean);
        }
    }
}
