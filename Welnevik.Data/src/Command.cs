using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace Welnevik.Data
{
    /// <summary>
    /// SQL text and the values bound to it, named @p0, @p1... in the order they are added.
    /// </summary>
    public class Command
    {
        public class Parameter
        {
            public string Name { get; internal set; }

            public object Value { get; internal set; }
        }

        private string mText;

        private List<Parameter> mParameters = new List<Parameter>();

        internal Command(string text)
        {
            mText = text;
        }

        internal IList<Parameter> Parameters
        {
            get { return mParameters; }
        }

        internal Command Append(string text)
        {
            mText += text;
            return this;
        }

        /// <summary>
        /// Binds a value and returns the name that stands for it in the text; an enum is bound as
        /// its number.
        /// </summary>
        internal string Add(object value)
        {
            if (value is Enum)
                value = System.Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
            Parameter parameter = new Parameter { Name = "@p" + mParameters.Count, Value = value };
            mParameters.Add(parameter);
            return parameter.Name;
        }

        /// <summary>
        /// A null or empty expression adds no where clause.
        /// </summary>
        internal Command Where(Expression expression)
        {
            if (expression != null && !expression.IsEmpty)
                Append(" where " + expression.ToSql(this));
            return this;
        }

        internal Command Tail(string groupBy, string orderBy)
        {
            if (groupBy != null)
                Append(" group by " + groupBy);
            if (!string.IsNullOrEmpty(orderBy))
                Append(" order by " + orderBy);
            return this;
        }

        private IDbCommand Create(IConnectinContext context)
        {
            IDbCommand cmd = ((ConnectinContext)context).Connection.CreateCommand();
            cmd.CommandText = mText;
            foreach (Parameter parameter in mParameters)
            {
                IDbDataParameter item = cmd.CreateParameter();
                item.ParameterName = parameter.Name;
                item.Value = parameter.Value ?? DBNull.Value;
                cmd.Parameters.Add(item);
            }
            return cmd;
        }

        internal int Execute(IConnectinContext context)
        {
            using (IDbCommand cmd = Create(context))
                return cmd.ExecuteNonQuery();
        }

        internal object ExecuteScalar(IConnectinContext context)
        {
            using (IDbCommand cmd = Create(context))
                return cmd.ExecuteScalar();
        }

        /// <summary>
        /// Loads every row, or only the region's rows, skipping the rows before it on the reader.
        /// </summary>
        internal IList<T> List<T>(IConnectinContext context, Region region, Func<IDataReader, T> load)
        {
            List<T> items = new List<T>();
            using (IDbCommand cmd = Create(context))
            using (IDataReader reader = cmd.ExecuteReader())
            {
                for (int row = 0; (region == null || items.Count < region.Size) && reader.Read(); row++)
                {
                    if (region == null || row >= region.Start)
                        items.Add(load(reader));
                }
            }
            return items;
        }

        /// <summary>
        /// Changes a provider value to the given type; null and DBNull give the type's default.
        /// </summary>
        internal static object ChangeType(object value, Type type)
        {
            if (value == null || value is DBNull)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum)
                return Enum.ToObject(type, ChangeType(value, Enum.GetUnderlyingType(type)));
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
