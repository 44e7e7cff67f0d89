/*
 * Builds "update table set" followed by name=value pairs, binding each value through cmd.Add. It
 * then appends the Where condition and runs the statement on the given connection.
 */
using System.Collections.Generic;

namespace Welnevik.Data
{
    /// <summary>
    /// Sets columns on the rows of a table that match Where.
    /// </summary>
    public class Update
    {
        private string mTable;

        private List<Field> mFields = new List<Field>();

        public Update(string table)
        {
            mTable = table;
        }

        internal Update(string table, IEnumerable<Field> fields) : this(table)
        {
            mFields.AddRange(fields);
        }

        public Expression Where { get; set; }

        public void AddField(string name, object value)
        {
            mFields.Add(new Field { Name = name, Value = value });
        }

        public int Execute(IConnectinContext context)
        {
            Command cmd = new Command("update " + mTable + " set ");
            // Fields go out in the order they were added; only the first has no leading comma.
            for (int i = 0; i < mFields.Count; i++)
                cmd.Append((i > 0 ? "," : "") + mFields[i].Name + "=" + cmd.Add(mFields[i].Value));
            return cmd.Where(Where).Execute(context);
        }
    }
}
