/*
 * Maps the Orders table onto the Order entity in the same shape as the Employee mapping: static
 * list, first-row, count, aggregate, delete and load helpers, plus instance Save and Delete. Each
 * static helper comes in two forms: one uses a caller-supplied IConnectinContext, and the other
 * wraps a DBContext.Context in a using block and forwards to it. All SQL work goes to EntityBase's
 * On* methods, which receive the literal table name "Orders", mSelectString and the null
 * mGroupString. OnLoadData copies the aliased columns of a reader row into the properties through
 * their setters. Save passes OrderID as a separate identity field and writes its returned value
 * back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualStudio.TestTools.UnitTesting;
namespace Welnevik.Data.TestCase
{
	[Serializable]
	public class Order : EntityBase
	{
        /// <summary>
        /// Public static FieldInfo descriptors, one for each of the eight mapped columns, each
        /// built from the table name "Orders" and the column name.
        /// </summary>
        public static FieldInfo orderID = new FieldInfo("Orders", "OrderID");
        public static FieldInfo customerID = new FieldInfo("Orders", "CustomerID");
        public static FieldInfo employeeID = new FieldInfo("Orders", "EmployeeID");
        public static FieldInfo orderDate = new FieldInfo("Orders", "OrderDate");
        public static FieldInfo requiredDate = new FieldInfo("Orders", "RequiredDate");
        public static FieldInfo shippedDate = new FieldInfo("Orders", "ShippedDate");
        public static FieldInfo shipVia = new FieldInfo("Orders", "ShipVia");
        public static FieldInfo freight = new FieldInfo("Orders", "Freight");
		#region Fields
		/// <summary>
		/// Backing fields. The int and decimal fields start at 0, CustomerID starts at null, and
		/// the DateTime fields start at DateTime.MinValue. Each keeps that value when its column is
		/// NULL on load.
		/// </summary>
		private int mOrderID;
		private string mCustomerID;
		private int mEmployeeID;
		private DateTime mOrderDate;
		private DateTime mRequiredDate;
		private DateTime mShippedDate;
		private int mShipVia;
		private decimal mFreight;
		#endregion Fields

        #region Properties
        /// <summary>
        /// Every setter stores the value and then reports the column name to
        /// EntityState.FieldChange. That name must stay identical to the one used in mSelectString
        /// and in Save.
        /// </summary>
        public virtual int OrderID
        {
            get { return mOrderID; }
            set
            {
				mOrderID = value;
				EntityState.FieldChange("OrderID");
            }
        }
        public virtual string CustomerID
        {
            get { return mCustomerID; }
            set
            {
				mCustomerID = value;
				EntityState.FieldChange("CustomerID");
            }
        }
        public virtual int EmployeeID
        {
            get { return mEmployeeID; }
            set
            {
				mEmployeeID = value;
				EntityState.FieldChange("EmployeeID");
            }
        }
        /// <summary>
        /// The date properties are non-nullable DateTime values, so a NULL date in the table cannot
        /// be told apart from an unset property once loaded.
        /// </summary>
        public virtual DateTime OrderDate
        {
            get { return mOrderDate; }
            set
            {
				mOrderDate = value;
				EntityState.FieldChange("OrderDate");
            }
        }
        public virtual DateTime RequiredDate
        {
            get { return mRequiredDate; }
            set
            {
				mRequiredDate = value;
				EntityState.FieldChange("RequiredDate");
            }
        }
        public virtual DateTime ShippedDate
        {
            get { return mShippedDate; }
            set
            {
				mShippedDate = value;
				EntityState.FieldChange("ShippedDate");
            }
        }
        public virtual int ShipVia
        {
            get { return mShipVia; }
            set
            {
				mShipVia = value;
				EntityState.FieldChange("ShipVia");
            }
        }
        public virtual decimal Freight
        {
            get { return mFreight; }
            set
            {
				mFreight = value;
				EntityState.FieldChange("Freight");
            }
        }
        #endregion Properties

        #region Constructors
        public Order()
		{
		}
		#endregion Constructors

        /// <summary>
        /// Selects each column under an underscore-prefixed alias, such as ShippedDate as
        /// _ShippedDate. OnLoadData looks up exactly these aliases, so a new column needs matching
        /// edits here, in OnLoadData and in Save.
        /// </summary>
        private static string mSelectString = "Select "
                + "(OrderID) as _OrderID,"
                + "(CustomerID) as _CustomerID,"
                + "(EmployeeID) as _EmployeeID,"
                + "(OrderDate) as _OrderDate,"
                + "(RequiredDate) as _RequiredDate,"
                + "(ShippedDate) as _ShippedDate,"
                + "(ShipVia) as _ShipVia,"
                + "(Freight) as _Freight"
		+ " from Orders";
		/// <summary>
		/// Null group clause, forwarded unchanged to every list, first-row, count and aggregate
		/// helper in this class.
		/// </summary>
		private static string mGroupString = null;

		public static string Table { get { return " Orders "; } }

		#region List
		// All kinds of list functions
		public static IList<Order> List(IConnectinContext context, Expression expression, Region region, string OrderBy)
		{
			// Every List overload reaches OnList here. Region and OrderBy arrive as null from the
			// two-argument overloads.
			return OnList<Order>(context, mSelectString, expression, region, OrderBy, mGroupString);
		}
		public static IList<Order> List(IConnectinContext context, Expression expression)
		{
			return List(context, expression, null, null);
		}

		/// <summary>
		/// Uses a context it owns: DBContext.Context is opened, the using block disposes it after
		/// the inner List returns or throws, and the catch passes the exception on to the caller.
		/// Every context-less overload below follows this pattern.
		/// </summary>
		public static IList<Order> List(Expression expression, Region region, string OrderBy)
		{
			using (IConnectinContext context = DBContext.Context)
			{
				try
				{
					return List(context, expression, region, OrderBy);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
		}
		public static IList<Order> List(Expression expression)
		{
			using (IConnectinContext context = DBContext.Context)
			{
				try
				{
					return List(context, expression, null, null);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
		}
		
		
		/// <summary>
		/// Fetches a single Order through OnListFirst with the same select and group strings as
		/// List. OrderBy is forwarded so the caller can choose which matching row is first; the
		/// shorter overloads pass null.
		/// </summary>
		public static Order ListFirst(IConnectinContext context, Expression expression, string OrderBy)
		{
			return OnListFirst<Order>(context, mSelectString, expression, OrderBy, mGroupString);
		}

		public static Order ListFirst(IConnectinContext context, Expression expression)
		{
			return ListFirst(context, expression, null);
		}

        public static Order ListFirst(Expression expression, string OrderBy)
        {
            using (IConnectinContext context = DBContext.Context)
            {
                try
                {
                    return ListFirst(context, expression, OrderBy);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
		public static Order ListFirst(Expression expression)
		{
			using (IConnectinContext context = DBContext.Context)
			{
				try
				{
					return ListFirst(context, expression, null);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
		}
		#endregion List

		#region Count (Aggregation)
		public static int Count(IConnectinContext context, Expression expression)
		{
			// Only the bare table name "Orders" is given to OnCount, not the full select string.
			return OnCount(context, "Orders", expression, mGroupString);
		}

		public static int Count(Expression expression)
		{
			using (IConnectinContext context = DBContext.Context)
			{
				try
				{
					return Count(context, expression);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
		}
		#endregion Count (Aggregation)

		#region AVG (Aggregation)
		public static object AVG(IConnectinContext context, string field, bool DISTINCT, Expression expression)
		{
			// The function name "AVG", the column named by field and the DISTINCT flag go to
			// OnAggregation. The result comes back as object because the type depends on the
			// aggregated column, for example decimal for Freight.
			return OnAggregation(context, "Orders", "AVG", field, DISTINCT, expression, mGroupString);
		}
		public static object AVG(IConnectinContext context, string field, Expression expression)
		{
            return AVG(context, field, false, expression);
		}
        /// <summary>
        /// The convenience overloads fill in DISTINCT = false and expression = null. For example,
        /// AVG(ctx, "Freight", true) calls AVG(ctx, "Freight", true, null).
        /// </summary>
        public static object AVG(IConnectinContext context, string field)
        {
            return AVG(context, field, false, null);
        }
        public static object AVG(IConnectinContext context, string field, bool DISTINCT)
        {
            return AVG(context, field, DISTINCT, null);
        }

		public static object AVG(string field, bool DISTINCT, Expression expression)
		{
			using (IConnectinContext context = DBContext.Context)
			{
				try
				{
					return AVG(context, field, DISTINCT, expression);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
		}
		public static object AVG(string field, Expression expression)
		{
			using (IConnectinContext context = DBContext.Context)
			{
				try
				{
					return AVG(context, field, false, expression);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
        }
        public static object AVG(string field)
        {
            using (IConnectinContext context = DBContext.Context)
            {
                try
                {
                    return AVG(context, field, false, null);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        public static object AVG(string field, bool DISTINCT)
        {
            using (IConnectinContext context = DBContext.Context)
            {
                try
                {
                    return AVG(context, field, DISTINCT, null);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
		#endregion AVG (Aggregation)

		#region SUM (Aggregation)
		/// <summary>
		/// Same call shape as AVG with the function name "SUM". SUM(ctx, "Freight", true, e) asks
		/// for the sum of the distinct Freight values among rows matching e.
		/// </summary>
		public static object SUM(IConnectinContext context, string field, bool DISTINCT, Expression expression)
		{
			return OnAggregation(context, "Orders", "SUM", field, DISTINCT, expression, mGroupString);
		}
		public static object SUM(IConnectinContext context, string field, Expression expression)
		{
            return SUM(context, field, false, expression);
		}
        public static object SUM(IConnectinContext context, string field)
        {
            return SUM(context, field, false, null);
        }
        public static object SUM(IConnectinContext context, string field, bool DISTINCT)
        {
            return SUM(context, field, DISTINCT, null);
        }

		public static object SUM(string field, bool DISTINCT, Expression expression)
		{
			using (IConnectinContext context = DBContext.Context)
			{
				try
				{
					return SUM(context, field, DISTINCT, expression);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
		}
		public static object SUM(string field, Expression expression)
		{
			using (IConnectinContext context = DBContext.Context)
			{
				try
				{
					return SUM(context, field, false, expression);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
        }
        public static object SUM(string field)
        {
            using (IConnectinContext context = DBContext.Context)
            {
                try
                {
                    return SUM(context, field, false, null);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        public static object SUM(string field, bool DISTINCT)
        {
            using (IConnectinContext context = DBContext.Context)
            {
                try
                {
                    return SUM(context, field, DISTINCT, null);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
		#endregion SUM (Aggregation)

		#region MAX (Aggregation)
		/// <summary>
		/// MAX has no DISTINCT overload and always forwards false. MIN below is built the same way.
		/// </summary>
		public static object MAX(IConnectinContext context, string field, Expression expression)
		{
			return OnAggregation(context, "Orders", "MAX", field, false, expression, mGroupString);
		}
        public static object MAX(IConnectinContext context, string field)
        {
            return MAX(context, field, null);
        }

		public static object MAX(string field, Expression expression)
		{
			using (IConnectinContext context = DBContext.Context)
			{
				try
				{
					return MAX(context, field, expression);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
        }
        public static object MAX(string field)
        {
            using (IConnectinContext context = DBContext.Context)
            {
                try
                {
                    return MAX(context, field, null);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
		#endregion MAX (Aggregation)

		#region MIN (Aggregation)
		public static object MIN(IConnectinContext context, string field, Expression expression)
		{
			return OnAggregation(context, "Orders", "MIN", field, false, expression, mGroupString);
		}
        public static object MIN(IConnectinContext context, string field)
        {
            return MIN(context, field, null);
        }

		public static object MIN(string field, Expression expression)
		{
			using (IConnectinContext context = DBContext.Context)
			{
				try
				{
					return MIN(context, field, expression);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
        }
        public static object MIN(string field)
        {
            using (IConnectinContext context = DBContext.Context)
            {
                try
                {
                    return MIN(context, field, null);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
		#endregion MIN (Aggregation)

		/// <summary>
		/// Copies one reader row into the entity. A column is converted and assigned only when it
		/// is not DBNull.Value. A NULL ShippedDate, for instance, leaves ShippedDate at its current
		/// value, which on a fresh object is DateTime.MinValue. Assignments use the setters, so
		/// FieldChange runs for each non-NULL column.
		/// </summary>
		protected override void OnLoadData(IDataReader reader)
		{
            if (reader["_OrderID"] != DBNull.Value)
            {
                OrderID = (int)Convert(typeof(int), reader["_OrderID"]);
            }
            if (reader["_CustomerID"] != DBNull.Value)
            {
                CustomerID = (string)Convert(typeof(string), reader["_CustomerID"]);
            }
            if (reader["_EmployeeID"] != DBNull.Value)
            {
                EmployeeID = (int)Convert(typeof(int), reader["_EmployeeID"]);
            }
            if (reader["_OrderDate"] != DBNull.Value)
            {
                OrderDate = (DateTime)Convert(typeof(DateTime), reader["_OrderDate"]);
            }
            if (reader["_RequiredDate"] != DBNull.Value)
            {
                RequiredDate = (DateTime)Convert(typeof(DateTime), reader["_RequiredDate"]);
            }
            if (reader["_ShippedDate"] != DBNull.Value)
            {
                ShippedDate = (DateTime)Convert(typeof(DateTime), reader["_ShippedDate"]);
            }
            if (reader["_ShipVia"] != DBNull.Value)
            {
                ShipVia = (int)Convert(typeof(int), reader["_ShipVia"]);
            }
            if (reader["_Freight"] != DBNull.Value)
            {
                Freight = (decimal)Convert(typeof(decimal), reader["_Freight"]);
            }
		}

		#region Delete
		public static void Delete(IConnectinContext context, Expression expression)
		{
			// Deletes all Orders rows that satisfy the expression.
			OnDelete(context, "Orders", expression);
		}

		public static void Delete(Expression expression)
		{
			using (IConnectinContext context = DBContext.Context)
			{
				try
				{
					Delete(context, expression);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
		}
		#endregion Delete

		#region Load
		public static Order Load(IConnectinContext context, int id)
		{
			// Loads one Order whose "OrderID" column equals id, reusing mSelectString so
			// OnLoadData can read its aliases.
			return OnLoad<Order>(context, mSelectString, "OrderID", id);
		}
		public static Order Load(int id)
		{
			using (IConnectinContext context = DBContext.Context)
			{
				try
				{
					return Load(context, id);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
		}
		#endregion Load

		#region Save
		public virtual void Save(IConnectinContext context)
		{
			// Collects the non-key columns in the order they are added. OrderID is kept out of
			// this list and passed to OnSave separately.
			IList<Field> fields = new List<Field>();

			// The key field carries the current OrderID plus the SQL Server query SELECT
			// @@IDENTITY, and GetValueAfterInsert is true, so OnSave has a way to read the
			// generated key after an insert.
			Field OrderIDField = new Field();
			OrderIDField.Name = "OrderID";
			OrderIDField.Value = OrderID;
			OrderIDField.GetValueBy = "SELECT @@IDENTITY ";
			OrderIDField.GetValueAfterInsert = true;
            Field CustomerIDField = new Field();
            CustomerIDField.Name = "CustomerID";
            CustomerIDField.Value = CustomerID;
            fields.Add(CustomerIDField);
            Field EmployeeIDField = new Field();
            EmployeeIDField.Name = "EmployeeID";
            EmployeeIDField.Value = EmployeeID;
            fields.Add(EmployeeIDField);
            Field OrderDateField = new Field();
            OrderDateField.Name = "OrderDate";
            OrderDateField.Value = OrderDate;
            fields.Add(OrderDateField);
            Field RequiredDateField = new Field();
            RequiredDateField.Name = "RequiredDate";
            RequiredDateField.Value = RequiredDate;
            fields.Add(RequiredDateField);
            // Save sends whatever the property holds. A ShippedDate that was NULL on load or never
            // set goes out as DateTime's default value, not as NULL.
            Field ShippedDateField = new Field();
            ShippedDateField.Name = "ShippedDate";
            ShippedDateField.Value = ShippedDate;
            fields.Add(ShippedDateField);
            Field ShipViaField = new Field();
            ShipViaField.Name = "ShipVia";
            ShipViaField.Value = ShipVia;
            fields.Add(ShipViaField);
            // Freight is a decimal and goes into its Field as a boxed decimal, so its scale is
            // kept up to that point.
            Field FreightField = new Field();
            FreightField.Name = "Freight";
            FreightField.Value = Freight;
            fields.Add(FreightField);


			OnSave(context, "Orders", fields, OrderIDField);
            // Reads the key field back after OnSave. If it now holds the identity fetched by
            // SELECT @@IDENTITY, which SQL Server returns as a numeric such as 10250, Convert
            // turns it into the int 10250 for OrderID. If untouched, the old OrderID is assigned
            // again.
            OrderID = (int)Convert(typeof(int), OrderIDField.Value);
		}
		/// <summary>
		/// Opens DBContext.Context for the save and disposes it once Save(context) finishes or
		/// throws, rethrowing any exception.
		/// </summary>
		public virtual void Save()
		{
			using (IConnectinContext context = DBContext.Context)
			{
				try
				{
					Save(context);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
		}

		public virtual void Delete(IConnectinContext context)
		{
			// Deletes the single row whose OrderID equals this entity's current OrderID. An
			// unsaved Order still has OrderID 0, and 0 is what gets passed to OnDeleteObject.
			OnDeleteObject(context, "Orders", "OrderID", this.OrderID);
		}
		public virtual void Delete()
		{
			using (IConnectinContext context = DBContext.Context)
			{
				try
				{
					this.Delete(context);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
		}
		#endregion Save
	}
}
