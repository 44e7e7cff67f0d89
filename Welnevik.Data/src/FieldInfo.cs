/*
 * Builds Expression conditions from one column. Each comparison writes the column name and
 * operator as text and wraps the value in a Command.Parameter, so Expression.ToSql binds it to the
 * command instead of writing it into the SQL. The operator overloads call the named methods, and
 * == and != also pick is null or in/not in from the value. NewValue turns the column into a Field
 * for Expression.Edit.
 */
using System.Collections;
using System.Collections.Generic;

namespace Welnevik.Data
{
    /// <summary>
    /// A column for building conditions. The table and name are SQL text used as given; the
    /// table is read only by subqueries.
    /// </summary>
    public class FieldInfo
    {
        /// <summary>
        /// Read only by InQuery, on the field whose values the subquery selects; At carries it over
        /// unchanged.
        /// </summary>
        private string mTable;

        private string mName;

        public FieldInfo(string table, string name)
        {
            mTable = table;
            mName = name;
        }

        public string Name
        {
            get { return mName; }
        }

        public override string ToString()
        {
            return mName;
        }

        /// <summary>
        /// A new field qualified with the table or alias, e.g. o.EmployeeID.
        /// </summary>
        public FieldInfo At(string table)
        {
            // Only the name changes, so At("o") on EmployeeID gives o.EmployeeID, and a second
            // At("x") would give x.o.EmployeeID.
            return new FieldInfo(mTable, table + "." + mName);
        }

        private static Command.Parameter Value(object value)
        {
            // The wrapper marks the item as a value, so ToSql binds it through cmd.Add rather than
            // appending it as text.
            return new Command.Parameter { Value = value };
        }

        private Expression Compare(string op, object value)
        {
            // Eq(5) on EmployeeID gives the text "EmployeeID=" and then the placeholder that
            // cmd.Add returns for 5.
            return new Expression(mName + op, Value(value));
        }

        public Expression Eq(object value)
        {
            return Compare("=", value);
        }

        public Expression NotEq(object value)
        {
            return Compare("<>", value);
        }

        public Expression Lt(object value)
        {
            return Compare("<", value);
        }

        public Expression LtEq(object value)
        {
            return Compare("<=", value);
        }

        public Expression Gt(object value)
        {
            return Compare(">", value);
        }

        public Expression GtEq(object value)
        {
            return Compare(">=", value);
        }

        private Expression InValues(string op, IEnumerable values)
        {
            List<object> items = new List<object> { mName + op + "(" };
            // items starts with the opening text, so the first value sees Count 1 and gets no
            // comma. Each later value gets a leading comma that the Expression constructor
            // flattens. The values 1, 2 and 3 give "ID in (", 1, ",", 2, ",", 3, ")", and no
            // values give "ID in ()".
            foreach (object value in values)
                items.Add(items.Count > 1 ? new Expression(",", Value(value)) : (object)Value(value));
            items.Add(")");
            return new Expression(items.ToArray());
        }

        /// <summary>
        /// field's values in its table, where the expression holds.
        /// </summary>
        private Expression InQuery(string op, FieldInfo field, Expression expression)
        {
            // A null or empty condition leaves out " where ", because the constructor skips the
            // null item. The condition's values are bound with the outer ones.
            bool where = expression != null && !expression.IsEmpty;
            return new Expression(mName + op + "(select " + field.mName + " from " + field.mTable, where ? " where " : null, expression, ")");
        }

        public Expression In(IEnumerable values)
        {
            return InValues(" in ", values);
        }

        public Expression In(FieldInfo field, Expression expression)
        {
            return InQuery(" in ", field, expression);
        }

        public Expression NotIn(IEnumerable values)
        {
            return InValues(" not in ", values);
        }

        public Expression NotIn(FieldInfo field, Expression expression)
        {
            return InQuery(" not in ", field, expression);
        }

        public Expression Between(object from, object to)
        {
            return new Expression(mName + " between ", Value(from), " and ", Value(to));
        }

        public Expression NotBetween(object from, object to)
        {
            return new Expression(mName + " not between ", Value(from), " and ", Value(to));
        }

        /// <summary>
        /// The pattern is used as given, with its own % wildcards.
        /// </summary>
        public Expression Like(string pattern)
        {
            return Compare(" like ", pattern);
        }

        /// <summary>
        /// Matches values that contain the text.
        /// </summary>
        public Expression Match(string value)
        {
            // Only the outer % signs are added, so % and _ inside the value keep their LIKE
            // meaning.
            return Like("%" + value + "%");
        }

        /// <summary>
        /// The column set to a value, for Expression.Edit.
        /// </summary>
        public Field NewValue(object value)
        {
            return new Field { Name = mName, Value = value };
        }

        /// <summary>
        /// An array (any enumerable but a string) gives in, null gives is null.
        /// </summary>
        public static Expression operator ==(FieldInfo field, object value)
        {
            // A null value gives is null with nothing bound, since a comparison with NULL never
            // matches in SQL.
            if (value == null)
                return new Expression(field.mName + " is null");
            // A string is enumerable as characters, so it is excluded here and compared with =.
            if (value is IEnumerable && !(value is string))
                return field.In((IEnumerable)value);
            return field.Eq(value);
        }

        /// <summary>
        /// Both operators return an Expression, not a bool, so checking whether a FieldInfo
        /// reference is null needs ReferenceEquals.
        /// </summary>
        public static Expression operator !=(FieldInfo field, object value)
        {
            if (value == null)
                return new Expression(field.mName + " is not null");
            if (value is IEnumerable && !(value is string))
                return field.NotIn((IEnumerable)value);
            return field.NotEq(value);
        }

        public static Expression operator >(FieldInfo field, object value)
        {
            return field.Gt(value);
        }

        public static Expression operator <(FieldInfo field, object value)
        {
            return field.Lt(value);
        }

        public static Expression operator >=(FieldInfo field, object value)
        {
            return field.GtEq(value);
        }

        public static Expression operator <=(FieldInfo field, object value)
        {
            return field.LtEq(value);
        }
    }
}
