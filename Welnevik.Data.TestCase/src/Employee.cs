/*
 * Maps the Employees table onto the Employee entity, with static helpers to list, count,
 * aggregate, load and delete rows, and instance methods to save or delete one employee. Every
 * static helper has two forms: one takes an IConnectinContext owned by the caller, and the other
 * opens DBContext.Context, forwards to the first form and disposes the context afterwards. All of
 * them hand their work to EntityBase's On* methods, passing the table name, mSelectString and
 * mGroupString. Rows are read back through OnLoadData, which looks up the underscore-prefixed
 * aliases defined in mSelectString. Save sends the non-key columns as a list and the EmployeeID
 * column on its own, then copies that column's value back into the entity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualStudio.TestTools.UnitTesting;
namespace Welnevik.Data.TestCase
{
	[Serializable]
	public class Employee : EntityBase
	{
        /// <summary>
        /// Public static FieldInfo descriptors, one for each mapped column, each built from the
        /// table name "Employees" and the exact column name.
        /// </summary>
        public static FieldInfo employeeID = new FieldInfo("Employees", "EmployeeID");
        public static FieldInfo firstName = new FieldInfo("Employees", "FirstName");
        public static FieldInfo lastName = new FieldInfo("Employees", "LastName");
        public static FieldInfo country = new FieldInfo("Employees", "Country");
        public static FieldInfo reportsTo = new FieldInfo("Employees", "ReportsTo");
		#region Fields
		/// <summary>
		/// Backing fields for the properties. The int fields start at 0 and the strings at null,
		/// and they keep those values when the loaded column is NULL.
		/// </summary>
		private int mEmployeeID;
		private string mFirstName;
		private string mLastName;
		private string mCountry;
		private int mReportsTo;
		#endregion Fields

        #region Properties
        /// <summary>
        /// Each setter stores the value and then passes the column name to EntityState.FieldChange.
        /// That name string must match the column name used in mSelectString and in Save.
        /// </summary>
        public virtual int EmployeeID
        {
            get { return mEmployeeID; }
            set
            {
				mEmployeeID = value;
				EntityState.FieldChange("EmployeeID");
            }
        }
        public virtual string FirstName
        {
            get { return mFirstName; }
            set
            {
				mFirstName = value;
				EntityState.FieldChange("FirstName");
            }
        }
        public virtual string LastName
        {
            get { return mLastName; }
            set
            {
				mLastName = value;
				EntityState.FieldChange("LastName");
            }
        }
        public virtual string Country
        {
            get { return mCountry; }
            set
            {
				mCountry = value;
				EntityState.FieldChange("Country");
            }
        }
        public virtual int ReportsTo
        {
            get { return mReportsTo; }
            set
            {
				mReportsTo = value;
				EntityState.FieldChange("ReportsTo");
            }
        }
        #endregion Properties

        #region Constructors
        public Employee()
		{
		}
		#endregion Constructors

        /// <summary>
        /// Wraps each column and aliases it with a leading underscore. OnLoadData reads the reader
        /// by exactly these aliases, so adding or renaming a column means editing both places.
        /// There is no WHERE clause here: filtering comes from the expression argument passed
        /// alongside this string.
        /// </summary>
        private static string mSelectString = "Select "
                + "(EmployeeID) as _EmployeeID,"
                + "(FirstName) as _FirstName,"
                + "(LastName) as _LastName,"
                + "(Country) as _Country,"
                + "(ReportsTo) as _ReportsTo"
		+ " from Employees";
		/// <summary>
		/// Stays null, and is forwarded unchanged to every list, first-row, count and aggregate
		/// call in this class.
		/// </summary>
		private static string mGroupString = null;

		public static string Table { get { return " Employees "; } }

		#region List
		// All kinds of list functions
		public static IList<Employee> List(IConnectinContext context, Expression expression, Region region, string OrderBy)
		{
			// Every List overload ends here. The shorter overloads pass null for region and
			// OrderBy, so OnList has to accept both as null.
			return OnList<Employee>(context, mSelectString, expression, region, OrderBy, mGroupString);
		}
		public static IList<Employee> List(IConnectinContext context, Expression expression)
		{
			return List(context, expression, null, null);
		}

		/// <summary>
		/// Opens its own context from DBContext.Context. The using block disposes it whether the
		/// inner call returns or throws, and the catch rethrows the exception to the caller. The
		/// same pattern repeats in each context-less overload below.
		/// </summary>
		public static IList<Employee> List(Expression expression, Region region, string OrderBy)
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
		public static IList<Employee> List(Expression expression)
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
		/// Returns a single Employee through OnListFirst, using the same select and group strings
		/// as List. OrderBy is forwarded so the caller can choose which matching row comes first;
		/// the shorter overloads pass null.
		/// </summary>
		public static Employee ListFirst(IConnectinContext context, Expression expression, string OrderBy)
		{
			return OnListFirst<Employee>(context, mSelectString, expression, OrderBy, mGroupString);
		}

		public static Employee ListFirst(IConnectinContext context, Expression expression)
		{
			return ListFirst(context, expression, null);
		}

        public static Employee ListFirst(Expression expression, string OrderBy)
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
		public static Employee ListFirst(Expression expression)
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
			// Count receives only the bare table name "Employees", not mSelectString, together
			// with the expression and group string.
			return OnCount(context, "Employees", expression, mGroupString);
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
		/// <summary>
		/// The aggregate function is passed by name ("AVG") together with the column name in field
		/// and the DISTINCT flag. The result is returned as an untyped object, so callers must
		/// convert it themselves.
		/// </summary>
		public static object AVG(IConnectinContext context, string field, bool DISTINCT, Expression expression)
		{
			return OnAggregation(context, "Employees", "AVG", field, DISTINCT, expression, mGroupString);
		}
		public static object AVG(IConnectinContext context, string field, Expression expression)
		{
            return AVG(context, field, false, expression);
		}
        /// <summary>
        /// The shorter AVG overloads default DISTINCT to false and the expression to null. For
        /// example, AVG(ctx, "ReportsTo") becomes AVG(ctx, "ReportsTo", false, null).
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
		public static object SUM(IConnectinContext context, string field, bool DISTINCT, Expression expression)
		{
			return OnAggregation(context, "Employees", "SUM", field, DISTINCT, expression, mGroupString);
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
		/// MAX takes no DISTINCT argument and always passes false to OnAggregation. MIN below works
		/// the same way.
		/// </summary>
		public static object MAX(IConnectinContext context, string field, Expression expression)
		{
			return OnAggregation(context, "Employees", "MAX", field, false, expression, mGroupString);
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
			return OnAggregation(context, "Employees", "MIN", field, false, expression, mGroupString);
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
		/// Fills the entity from the current reader row. Each aliased column is checked against
		/// DBNull.Value before Convert, so a NULL column leaves its property unchanged and its
		/// setter uncalled. Assignments go through the property setters, so EntityState.FieldChange
		/// is called once for each non-NULL column.
		/// </summary>
		protected override void OnLoadData(IDataReader reader)
		{
            if (reader["_EmployeeID"] != DBNull.Value)
            {
                EmployeeID = (int)Convert(typeof(int), reader["_EmployeeID"]);
            }
            if (reader["_FirstName"] != DBNull.Value)
            {
                FirstName = (string)Convert(typeof(string), reader["_FirstName"]);
            }
            if (reader["_LastName"] != DBNull.Value)
            {
                LastName = (string)Convert(typeof(string), reader["_LastName"]);
            }
            if (reader["_Country"] != DBNull.Value)
            {
                Country = (string)Convert(typeof(string), reader["_Country"]);
            }
            if (reader["_ReportsTo"] != DBNull.Value)
            {
                ReportsTo = (int)Convert(typeof(int), reader["_ReportsTo"]);
            }
		}

		#region Delete
		public static void Delete(IConnectinContext context, Expression expression)
		{
			// Deletes every Employees row that matches the expression; nothing here limits the
			// count.
			OnDelete(context, "Employees", expression);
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
		public static Employee Load(IConnectinContext context, int id)
		{
			// Loads one Employee by matching the "EmployeeID" column against id, reusing
			// mSelectString so OnLoadData finds its aliases.
			return OnLoad<Employee>(context, mSelectString, "EmployeeID", id);
		}
		public static Employee Load(int id)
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
			// Holds only the non-key columns. The key column is built separately below and passed
			// to OnSave as its own argument.
			IList<Field> fields = new List<Field>();

			// The key field is deliberately not added to fields. GetValueBy holds SQL Server's
			// SELECT @@IDENTITY, and GetValueAfterInsert is true, so OnSave is given a query for
			// fetching the key after an insert.
			Field EmployeeIDField = new Field();
			EmployeeIDField.Name = "EmployeeID";
			EmployeeIDField.Value = EmployeeID;
			EmployeeIDField.GetValueBy = "SELECT @@IDENTITY";
			EmployeeIDField.GetValueAfterInsert = true;
            Field FirstNameField = new Field();
            FirstNameField.Name = "FirstName";
            FirstNameField.Value = FirstName;
            fields.Add(FirstNameField);
            Field LastNameField = new Field();
            LastNameField.Name = "LastName";
            LastNameField.Value = LastName;
            fields.Add(LastNameField);
            Field CountryField = new Field();
            CountryField.Name = "Country";
            CountryField.Value = Country;
            fields.Add(CountryField);
            Field ReportsToField = new Field();
            ReportsToField.Name = "ReportsTo";
            // ReportsTo is an int, so an employee whose ReportsTo was never set or was NULL on
            // load is saved as 0.
            ReportsToField.Value = ReportsTo;
            fields.Add(ReportsToField);


			OnSave(context, "Employees", fields, EmployeeIDField);
            // Reads the key field's value back after OnSave. If OnSave replaced it with the
            // fetched identity, for example a numeric 42, Convert turns it into the int 42.
            // Otherwise the old EmployeeID is assigned again, and either way the setter calls
            // FieldChange.
            EmployeeID = (int)Convert(typeof(int), EmployeeIDField.Value);
		}
		/// <summary>
		/// Same pattern as the static wrappers: a context from DBContext.Context, disposed after
		/// Save(context) returns or throws.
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
			// Deletes by the current EmployeeID value. An entity that was never loaded or saved
			// has EmployeeID 0, and 0 is the value sent to OnDeleteObject.
			OnDeleteObject(context, "Employees", "EmployeeID", this.EmployeeID);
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
