using System.Collections.Generic;
using System.Linq;
using System.Text;
using Welnevik.Data.Mappings;

namespace Welnevik.Data
{
    /// <summary>
    /// A where condition: its text and the values it binds. An empty expression means no
    /// condition.
    /// </summary>
    public class Expression
    {
        // Pieces of text, and the bound values, each held in a Command.Parameter.
        private List<object> mItems = new List<object>();

        public Expression()
        {
        }

        /// <summary>
        /// Joins the items: text, values (Command.Parameter) and other expressions; nulls are
        /// skipped.
        /// </summary>
        internal Expression(params object[] items)
        {
            foreach (object item in items)
            {
                if (item is Expression)
                    mItems.AddRange(((Expression)item).mItems);
                else if (item != null)
                    mItems.Add(item);
            }
        }

        internal bool IsEmpty
        {
            get { return mItems.Count == 0; }
        }

        public IList<Command.Parameter> Parameters
        {
            get
            {
                Command cmd = new Command("");
                ToSql(cmd);
                return cmd.Parameters;
            }
        }

        /// <summary>
        /// The text with each value bound to the command under the next free name.
        /// </summary>
        internal string ToSql(Command cmd)
        {
            StringBuilder text = new StringBuilder();
            foreach (object item in mItems)
            {
                Command.Parameter value = item as Command.Parameter;
                text.Append(value == null ? item : cmd.Add(value.Value));
            }
            return text.ToString();
        }

        public override string ToString()
        {
            return ToSql(new Command(""));
        }

        public static Expression operator &(Expression left, Expression right)
        {
            return Join(left, " and ", right);
        }

        public static Expression operator |(Expression left, Expression right)
        {
            return Join(left, " or ", right);
        }

        /// <summary>
        /// A null or empty side yields the other one.
        /// </summary>
        private static Expression Join(Expression left, string op, Expression right)
        {
            if (left == null || left.IsEmpty)
                return right;
            if (right == null || right.IsEmpty)
                return left;
            return new Expression("(", left, ")" + op + "(", right, ")");
        }

        public IList<T> List<T>() where T : DataObject, new()
        {
            return List<T>(null, null);
        }

        public IList<T> List<T>(Region region) where T : DataObject, new()
        {
            return List<T>(region, null);
        }

        public IList<T> List<T>(Region region, string orderBy) where T : DataObject, new()
        {
            return ObjectMapper.Get(typeof(T)).List<T>(this, region, orderBy);
        }

        /// <summary>
        /// The first object that matches, or null.
        /// </summary>
        public T ListFirst<T>() where T : DataObject, new()
        {
            return List<T>(new Region(0, 1)).FirstOrDefault();
        }

        public int Count<T>() where T : DataObject, new()
        {
            return ObjectMapper.Get(typeof(T)).Count(this);
        }

        public int Delete<T>() where T : DataObject, new()
        {
            return ObjectMapper.Get(typeof(T)).Delete(this);
        }

        /// <summary>
        /// Sets the given columns (FieldInfo.NewValue) on every matching row.
        /// </summary>
        public int Edit<T>(params Field[] values) where T : DataObject, new()
        {
            return ObjectMapper.Get(typeof(T)).Edit(this, values);
        }
    }
}
