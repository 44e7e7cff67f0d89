namespace Welnevik.Core
{
    /// <summary>
    /// 分页信息, bound from the request like the other action properties.
    /// </summary>
    public class DataPage
    {
        public int PageSize { get; set; }

        /// <summary>
        /// The page shown, counted from 0.
        /// </summary>
        public int PageIndex { get; set; }

        public int RecordCount { get; set; }
    }
}
