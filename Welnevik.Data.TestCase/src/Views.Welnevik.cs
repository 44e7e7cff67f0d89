/*
 * Maps two grouped order counts, one per employee and one per customer, onto EntityBase subclasses
 * that query a join of orders with employees or with customers. Each class holds a fixed SELECT
 * that counts rows as _Orders beside its grouping columns, and a matching GROUP BY list. The list,
 * first-row, count and aggregate methods hand these strings to inherited On* helpers, along with
 * the caller's Expression filter and an optional Region and ordering. Overloads that take no
 * connection open one from DBContext.Context and dispose it when the call returns. OnLoadData then
 * copies each result row's aliased columns back through the property setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Welnevik.Data;

namespace Welnevik.Data.TestCase
{
    /// <summary>
    /// Groups orders by employee: each instance is one result row holding that employee's order
    /// count, id and concatenated name.
    /// </summary>
    [Serializable]
    public class OrdersByEmployee : EntityBase
    {
        /// <summary>
        /// The "*" column is the one Count(*) counts and the one the Orders setter reports, which
        /// ties this field to the _Orders value. The join text is repeated in every FieldInfo, the
        /// select string, Table and each OnCount and OnAggregation call, so any change to the join
        /// must be made in all of them.
        /// </summary>
        public static FieldInfo orders = new FieldInfo(" orders o inner join employees e on o.employeeid=e.employeeid", "*");
		public static FieldInfo employeeID = new FieldInfo(" orders o inner join employees e on o.employeeid=e.employeeid", "e.Employeeid");
		/// <summary>
		/// FirstName and LastName are joined with + and no separator, so "Ann" and "Lee" become
		/// "AnnLee". This expression text also appears in the select, the group list and the
		/// EmployeeName setter, and must stay identical in all of them.
		/// </summary>
		public static FieldInfo employeeName = new FieldInfo(" orders o inner join employees e on o.employeeid=e.employeeid", "(FirstName+LastName)");
		/// <summary>
		/// The aliases _Orders, _EmployeeID and _EmployeeName are the names OnLoadData looks up.
		/// Renaming one here without the same change in OnLoadData breaks the lookup for that
		/// column.
		/// </summary>
		private static string mSelectString = "Select (Count(*)) as _Orders,(e.Employeeid) as _EmployeeID,((FirstName+LastName)) as _EmployeeName from  orders o inner join employees e on o.employeeid=e.employeeid";
		/// <summary>
		/// Lists every non-aggregated expression of the select, written in the same form, so each
		/// employee yields one row with its Count(*). The list is passed to every query helper,
		/// including Count and the aggregates.
		/// </summary>
		private static string mGroupString = "(e.Employeeid),((FirstName+LastName))";
		private int mOrders;
		public virtual int Orders
		{
		  get
		  {
		    return mOrders;
		  }
		  set
		  {
		    mOrders = value;
		    // The setter reports the column expression, not the property name, to EntityState, so
		    // the name recorded here is "*". OnLoadData assigns through these setters, so loading
		    // a row also reports each column it loads.
		    EntityState.FieldChange("*");
		  }
		}

		private int mEmployeeID;
		public virtual int EmployeeID
		{
		  get
		  {
		    return mEmployeeID;
		  }
		  set
		  {
		    mEmployeeID = value;
		    // Reports "e.Employeeid", the same text as employeeID and the group list.
		    EntityState.FieldChange("e.Employeeid");
		  }
		}

		private string mEmployeeName;
		public virtual string EmployeeName
		{
		  get
		  {
		    return mEmployeeName;
		  }
		  set
		  {
		    mEmployeeName = value;
		    // Reports the concatenation expression exactly as it appears in the select and the
		    // group list.
		    EntityState.FieldChange("(FirstName+LastName)");
		  }
		}


        /// <summary>
        /// Returns the same join as the FieldInfo definitions, padded with two leading spaces and
        /// one trailing space. No method in this class reads it.
        /// </summary>
        public static string Table
        {
            get
            {
                return "  orders o inner join employees e on o.employeeid=e.employeeid ";
            }
        }

        /// <summary>
        /// The other List overloads end here. It hands the select string, the caller's filter, the
        /// region, the ORDER BY text and the group list to the inherited OnList.
        /// </summary>
        public static IList<OrdersByEmployee> List(IConnectinContext context, Expression expression, Region region, string OrderBy)
        {
            return OnList<OrdersByEmployee>(context, OrdersByEmployee.mSelectString, expression,
                                                    region, OrderBy, OrdersByEmployee.mGroupString);
        }

        /// <summary>
        /// Passes null for region and OrderBy, which is what every shorter overload uses when these
        /// are omitted.
        /// </summary>
        public static IList<OrdersByEmployee> List(IConnectinContext context, Expression expression)
        {
            return OrdersByEmployee.List(context, expression, null, null);
        }

        /// <summary>
        /// Takes a context from DBContext.Context and disposes it in the using block after the list
        /// is returned. Overloads that take a context leave it open for the caller to dispose.
        /// </summary>
        public static IList<OrdersByEmployee> List(Expression expression, Region region, string OrderBy)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrdersByEmployee.List(context, expression, region, OrderBy);
            }
        }

        /// <summary>
        /// Combines both defaults: its own context, with no region and no ordering.
        /// </summary>
        public static IList<OrdersByEmployee> List(Expression expression)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrdersByEmployee.List(context, expression, null, null);
            }
        }

        /// <summary>
        /// Uses the same select and group strings as List but takes no region, and returns one
        /// OrdersByEmployee from OnListFirst.
        /// </summary>
        public static OrdersByEmployee ListFirst(IConnectinContext context, Expression expression, string OrderBy)
        {
            return OnListFirst<OrdersByEmployee>(context, OrdersByEmployee.mSelectString, expression,
                                                    OrderBy, OrdersByEmployee.mGroupString);
        }

        /// <summary>
        /// Null OrderBy leaves the choice of first row to OnListFirst and the database.
        /// </summary>
        public static OrdersByEmployee ListFirst(IConnectinContext context, Expression expression)
        {
            return OrdersByEmployee.ListFirst(context, expression, null);
        }

        public static OrdersByEmployee ListFirst(Expression expression, string OrderBy)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrdersByEmployee.ListFirst(context, expression, OrderBy);
            }
        }

        public static OrdersByEmployee ListFirst(Expression expression)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrdersByEmployee.ListFirst(context, expression, null);
            }
        }
        /// <summary>
        /// Unlike List, this passes the bare join text instead of mSelectString to OnCount,
        /// together with the group list.
        /// </summary>
        public static int Count(IConnectinContext context, Expression expression)
        {
            return OnCount(context, " orders o inner join employees e on o.employeeid=e.employeeid", expression, OrdersByEmployee.mGroupString);
        }

        public static int Count(Expression expression)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrdersByEmployee.Count(context, expression);
            }
        }
        /// <summary>
        /// Field is passed as raw SQL text, so it must be an expression valid against the join,
        /// such as "e.Employeeid". The shorter AVG overloads default DISTINCT to false and the
        /// Expression to null.
        /// </summary>
        public static object AVG(IConnectinContext context, string field, Boolean DISTINCT, Expression expression)
        {
            return OnAggregation(context, " orders o inner join employees e on o.employeeid=e.employeeid", "AVG", field, DISTINCT, expression, OrdersByEmployee.mGroupString);
        }

        public static object AVG(IConnectinContext context, string field, Expression expression)
        {
            return OrdersByEmployee.AVG(context, field, false, expression);
        }
        public static object AVG(IConnectinContext context, string field)
        {
            return OrdersByEmployee.AVG(context, field, false, null);
        }
        public static object AVG(IConnectinContext context, string field, Boolean DISTINCT)
        {
            return OrdersByEmployee.AVG(context, field, DISTINCT, null);
        }
        /// <summary>
        /// Opens and disposes its own context, as the List overloads without a context do.
        /// </summary>
        public static object AVG(string field, Boolean DISTINCT, Expression expression)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrdersByEmployee.AVG(context, field, DISTINCT, expression);
            }
        }
        public static object AVG(string field, Expression expression)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrdersByEmployee.AVG(context, field, false, expression);
            }
        }
        public static object AVG(string field)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrdersByEmployee.AVG(context, field, false, null);
            }
        }
        public static object AVG(string field, Boolean DISTINCT)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrdersByEmployee.AVG(context, field, DISTINCT, null);
            }
        }
        /// <summary>
        /// Mirrors AVG, sending "SUM" as the function name with the same join and group list.
        /// </summary>
        public static object SUM(IConnectinContext context, string field, Boolean DISTINCT, Expression expression)
        {
            return OnAggregation(context, " orders o inner join employees e on o.employeeid=e.employeeid", "SUM", field, DISTINCT, expression, OrdersByEmployee.mGroupString);
        }

        public static object SUM(IConnectinContext context, string field, Expression expression)
        {
            return OrdersByEmployee.SUM(context, field, false, expression);
        }
        public static object SUM(IConnectinContext context, string field)
        {
            return OrdersByEmployee.SUM(context, field, false, null);
        }
        public static object SUM(IConnectinContext context, string field, Boolean DISTINCT)
        {
            return OrdersByEmployee.SUM(context, field, DISTINCT, null);
        }
        /// <summary>
        /// Like the other context-free overloads, it disposes the context before the result is
        /// returned to the caller.
        /// </summary>
        public static object SUM(string field, Boolean DISTINCT, Expression expression)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrdersByEmployee.SUM(context, field, DISTINCT, expression);
            }
        }
        public static object SUM(string field, Expression expression)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrdersByEmployee.SUM(context, field, false, expression);
            }
        }
        public static object SUM(string field)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrdersByEmployee.SUM(context, field, false, null);
            }
        }
        public static object SUM(string field, Boolean DISTINCT)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrdersByEmployee.SUM(context, field, DISTINCT, null);
            }
        }
        /// <summary>
        /// MAX and MIN have no DISTINCT parameter and always send false to OnAggregation.
        /// </summary>
        public static object MAX(IConnectinContext context, string field, Expression expression)
        {
            return OnAggregation(context, " orders o inner join employees e on o.employeeid=e.employeeid", "MAX", field, false, expression, OrdersByEmployee.mGroupString);
        }

        public static object MAX(IConnectinContext context, string field)
        {
            return OrdersByEmployee.MAX(context, field, null);
        }
        public static object MAX(string field, Expression expression)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrdersByEmployee.MAX(context, field, expression);
            }
        }
        public static object MAX(string field)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrdersByEmployee.MAX(context, field, null);
            }
        }
        /// <summary>
        /// Sends "MIN" with the same join, DISTINCT false and the group list.
        /// </summary>
        public static object MIN(IConnectinContext context, string field, Expression expression)
        {
            return OnAggregation(context, " orders o inner join employees e on o.employeeid=e.employeeid", "MIN", field, false, expression, OrdersByEmployee.mGroupString);
        }

        public static object MIN(IConnectinContext context, string field)
        {
            return OrdersByEmployee.MIN(context, field, null);
        }
        public static object MIN(string field, Expression expression)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrdersByEmployee.MIN(context, field, expression);
            }
        }
        public static object MIN(string field)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrdersByEmployee.MIN(context, field, null);
            }
        }

        /// <summary>
        /// Reads the three aliases of mSelectString by name from the current reader row.
        /// </summary>
        protected override void OnLoadData(IDataReader reader)
        {
            // A DBNull column is skipped, so the property keeps its current value, which is 0 or
            // null on a new instance. For example, a row with _Orders 5, _EmployeeID 3 and a null
            // _EmployeeName sets Orders to 5 and EmployeeID to 3, and leaves EmployeeName null.
            if (reader["_Orders"] != System.DBNull.Value)
            {
                // The inherited Convert is asked for int and its result is cast back. The setter
                // then reports "*" to EntityState, as it does for any assignment.
                this.Orders = (int)Convert(typeof(int), reader["_Orders"]);
            }

            if (reader["_EmployeeID"] != System.DBNull.Value)
            {
                this.EmployeeID = (int)Convert(typeof(int), reader["_EmployeeID"]);
            }

            if (reader["_EmployeeName"] != System.DBNull.Value)
            {
                // The concatenated name arrives under the _EmployeeName alias and is converted to
                // string.
                this.EmployeeName = (string)Convert(typeof(string), reader["_EmployeeName"]);
            }
        }
    }

    /// <summary>
    /// Follows the same pattern as OrdersByEmployee, but joins customers and groups by customer id
    /// and company name. CustomerID is a string here, not an int.
    /// </summary>
    [Serializable]
    public class OrderByCustomer : EntityBase
    {
        /// <summary>
        /// As in OrdersByEmployee, "*" ties this field to the Count(*) value. The join text recurs
        /// in the select, Table, OnCount and every OnAggregation call.
        /// </summary>
        public static FieldInfo orders = new FieldInfo(" orders o inner join customers c on o.customerid=c.customerid", "*");
		public static FieldInfo customerID = new FieldInfo(" orders o inner join customers c on o.customerid=c.customerid", "c.Customerid");
		public static FieldInfo companyName = new FieldInfo(" orders o inner join customers c on o.customerid=c.customerid", "CompanyName");
		/// <summary>
		/// The aliases _Orders, _CustomerID and _CompanyName must match the names OnLoadData reads
		/// below.
		/// </summary>
		private static string mSelectString = "Select (Count(*)) as _Orders,(c.Customerid) as _CustomerID,(CompanyName) as _CompanyName from  orders o inner join customers c on o.customerid=c.customerid";
		/// <summary>
		/// Both non-aggregated select expressions appear here, so each pair of customer id and
		/// company name gives one counted row.
		/// </summary>
		private static string mGroupString = "(c.Customerid),(CompanyName)";
		private int mOrders;
		public virtual int Orders
		{
		  get
		  {
		    return mOrders;
		  }
		  set
		  {
		    mOrders = value;
		    EntityState.FieldChange("*");
		  }
		}

		private string mCustomerID;
		/// <summary>
		/// Held as a string, so OnLoadData converts _CustomerID with typeof(string). The setter
		/// reports "c.Customerid".
		/// </summary>
		public virtual string CustomerID
		{
		  get
		  {
		    return mCustomerID;
		  }
		  set
		  {
		    mCustomerID = value;
		    EntityState.FieldChange("c.Customerid");
		  }
		}

		private string mCompanyName;
		public virtual string CompanyName
		{
		  get
		  {
		    return mCompanyName;
		  }
		  set
		  {
		    mCompanyName = value;
		    EntityState.FieldChange("CompanyName");
		  }
		}


        /// <summary>
        /// As in the other class, no method of this class reads this padded join text.
        /// </summary>
        public static string Table
        {
            get
            {
                return "  orders o inner join customers c on o.customerid=c.customerid ";
            }
        }

        /// <summary>
        /// The other List overloads of this class end here. Region and OrderBy may be null, as the
        /// shorter overloads pass them.
        /// </summary>
        public static IList<OrderByCustomer> List(IConnectinContext context, Expression expression, Region region, string OrderBy)
        {
            return OnList<OrderByCustomer>(context, OrderByCustomer.mSelectString, expression,
                                                    region, OrderBy, OrderByCustomer.mGroupString);
        }

        public static IList<OrderByCustomer> List(IConnectinContext context, Expression expression)
        {
            return OrderByCustomer.List(context, expression, null, null);
        }

        /// <summary>
        /// Takes a context from DBContext.Context and disposes it once the list is returned.
        /// </summary>
        public static IList<OrderByCustomer> List(Expression expression, Region region, string OrderBy)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrderByCustomer.List(context, expression, region, OrderBy);
            }
        }

        public static IList<OrderByCustomer> List(Expression expression)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrderByCustomer.List(context, expression, null, null);
            }
        }

        /// <summary>
        /// Returns one OrderByCustomer from OnListFirst, using the select and group strings without
        /// a region.
        /// </summary>
        public static OrderByCustomer ListFirst(IConnectinContext context, Expression expression, string OrderBy)
        {
            return OnListFirst<OrderByCustomer>(context, OrderByCustomer.mSelectString, expression,
                                                    OrderBy, OrderByCustomer.mGroupString);
        }

        public static OrderByCustomer ListFirst(IConnectinContext context, Expression expression)
        {
            return OrderByCustomer.ListFirst(context, expression, null);
        }

        public static OrderByCustomer ListFirst(Expression expression, string OrderBy)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrderByCustomer.ListFirst(context, expression, OrderBy);
            }
        }

        public static OrderByCustomer ListFirst(Expression expression)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrderByCustomer.ListFirst(context, expression, null);
            }
        }
        /// <summary>
        /// Like the employee Count, it sends the join text rather than the select, plus the group
        /// list.
        /// </summary>
        public static int Count(IConnectinContext context, Expression expression)
        {
            return OnCount(context, " orders o inner join customers c on o.customerid=c.customerid", expression, OrderByCustomer.mGroupString);
        }

        public static int Count(Expression expression)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrderByCustomer.Count(context, expression);
            }
        }
        /// <summary>
        /// Field reaches OnAggregation as raw text. DISTINCT defaults to false in the shorter
        /// overloads.
        /// </summary>
        public static object AVG(IConnectinContext context, string field, Boolean DISTINCT, Expression expression)
        {
            return OnAggregation(context, " orders o inner join customers c on o.customerid=c.customerid", "AVG", field, DISTINCT, expression, OrderByCustomer.mGroupString);
        }

        public static object AVG(IConnectinContext context, string field, Expression expression)
        {
            return OrderByCustomer.AVG(context, field, false, expression);
        }
        public static object AVG(IConnectinContext context, string field)
        {
            return OrderByCustomer.AVG(context, field, false, null);
        }
        public static object AVG(IConnectinContext context, string field, Boolean DISTINCT)
        {
            return OrderByCustomer.AVG(context, field, DISTINCT, null);
        }
        public static object AVG(string field, Boolean DISTINCT, Expression expression)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrderByCustomer.AVG(context, field, DISTINCT, expression);
            }
        }
        public static object AVG(string field, Expression expression)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrderByCustomer.AVG(context, field, false, expression);
            }
        }
        public static object AVG(string field)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrderByCustomer.AVG(context, field, false, null);
            }
        }
        public static object AVG(string field, Boolean DISTINCT)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrderByCustomer.AVG(context, field, DISTINCT, null);
            }
        }
        /// <summary>
        /// Sends "SUM" with the customer join and group list.
        /// </summary>
        public static object SUM(IConnectinContext context, string field, Boolean DISTINCT, Expression expression)
        {
            return OnAggregation(context, " orders o inner join customers c on o.customerid=c.customerid", "SUM", field, DISTINCT, expression, OrderByCustomer.mGroupString);
        }

        public static object SUM(IConnectinContext context, string field, Expression expression)
        {
            return OrderByCustomer.SUM(context, field, false, expression);
        }
        public static object SUM(IConnectinContext context, string field)
        {
            return OrderByCustomer.SUM(context, field, false, null);
        }
        public static object SUM(IConnectinContext context, string field, Boolean DISTINCT)
        {
            return OrderByCustomer.SUM(context, field, DISTINCT, null);
        }
        public static object SUM(string field, Boolean DISTINCT, Expression expression)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrderByCustomer.SUM(context, field, DISTINCT, expression);
            }
        }
        public static object SUM(string field, Expression expression)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrderByCustomer.SUM(context, field, false, expression);
            }
        }
        public static object SUM(string field)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrderByCustomer.SUM(context, field, false, null);
            }
        }
        public static object SUM(string field, Boolean DISTINCT)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrderByCustomer.SUM(context, field, DISTINCT, null);
            }
        }
        /// <summary>
        /// MAX and MIN pass DISTINCT as false, with a null Expression in their shorter overloads.
        /// </summary>
        public static object MAX(IConnectinContext context, string field, Expression expression)
        {
            return OnAggregation(context, " orders o inner join customers c on o.customerid=c.customerid", "MAX", field, false, expression, OrderByCustomer.mGroupString);
        }

        public static object MAX(IConnectinContext context, string field)
        {
            return OrderByCustomer.MAX(context, field, null);
        }
        public static object MAX(string field, Expression expression)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrderByCustomer.MAX(context, field, expression);
            }
        }
        public static object MAX(string field)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrderByCustomer.MAX(context, field, null);
            }
        }
        public static object MIN(IConnectinContext context, string field, Expression expression)
        {
            return OnAggregation(context, " orders o inner join customers c on o.customerid=c.customerid", "MIN", field, false, expression, OrderByCustomer.mGroupString);
        }

        public static object MIN(IConnectinContext context, string field)
        {
            return OrderByCustomer.MIN(context, field, null);
        }
        public static object MIN(string field, Expression expression)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrderByCustomer.MIN(context, field, expression);
            }
        }
        public static object MIN(string field)
        {
            using (IConnectinContext context = Welnevik.Data.DBContext.Context)
            {
                return OrderByCustomer.MIN(context, field, null);
            }
        }

        /// <summary>
        /// Mirrors the employee loader with the customer aliases. DBNull columns are skipped and
        /// leave the current values in place.
        /// </summary>
        protected override void OnLoadData(IDataReader reader)
        {
            if (reader["_Orders"] != System.DBNull.Value)
            {
                this.Orders = (int)Convert(typeof(int), reader["_Orders"]);
            }

            // _CustomerID is converted to string, matching the string CustomerID property.
            if (reader["_CustomerID"] != System.DBNull.Value)
            {
                this.CustomerID = (string)Convert(typeof(string), reader["_CustomerID"]);
            }

            if (reader["_CompanyName"] != System.DBNull.Value)
            {
                this.CompanyName = (string)Convert(typeof(string), reader["_CompanyName"]);
            }
        }
    }
}
