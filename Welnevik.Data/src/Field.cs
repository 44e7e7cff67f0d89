using System;

namespace Welnevik.Data
{
    /// <summary>
    /// A column and its value for a save; a key field may name the SQL that reads its value back
    /// after an insert.
    /// </summary>
    [Serializable]
    public class Field
    {
        public string Name { get; set; }

        public object Value { get; set; }

        public string GetValueBy { get; set; }

        public bool GetValueAfterInsert { get; set; }
    }
}
