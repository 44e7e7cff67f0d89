using System.Collections.Generic;
using System.Web;

namespace Welnevik.Core
{
    /// <summary>
    /// 分页链接参数: the query text the pager links carry, keys kept as given.
    /// </summary>
    public class UrlParams
    {
        List<string> mItems = new List<string>();

        /// <summary>
        /// A null value is carried as empty.
        /// </summary>
        public void Add(string name, string value)
        {
            mItems.Add(HttpUtility.UrlEncode(name) + "=" + HttpUtility.UrlEncode(value));
        }

        /// <summary>
        /// The query text, e.g. "city=London&amp;region=".
        /// </summary>
        public override string ToString()
        {
            return string.Join("&", mItems);
        }
    }
}
