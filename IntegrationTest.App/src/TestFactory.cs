using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;

namespace IntegrationTest.App
{
    /// <summary>
    /// Makes one case per entry of the named section (key: the URL, value: how many requests run at once).
    /// </summary>
    public class TestFactory
    {
        private List<TestCase> mCases = new List<TestCase>();

        public TestFactory(string sectionName)
        {
            var section = (NameValueCollection)ConfigurationManager.GetSection(sectionName);
            foreach (string url in section)
                mCases.Add(new TestCase(url, int.Parse(section[url])));
        }

        public IList<TestCase> Cases
        {
            get { return mCases; }
        }

        public void Run()
        {
            foreach (TestCase c in mCases)
                c.Run();
        }
    }
}
