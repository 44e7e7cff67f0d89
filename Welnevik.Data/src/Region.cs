namespace Welnevik.Data
{
    /// <summary>
    /// A page of rows: Size rows from the zero-based row Start.
    /// </summary>
    public class Region
    {
        public Region()
        {
        }

        public Region(int pageIndex, int pageSize)
        {
            Start = pageIndex * pageSize;
            Size = pageSize;
        }

        public int Start { get; set; }

        public int Size { get; set; }
    }
}
