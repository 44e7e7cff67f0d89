/*
 * Represents one row per employee from a grouped join of orders and employees: an order count, the
 * employee id and a name built from FirstName+LastName. mSelectString computes Count(*) as
 * _Orders, and mGroupString repeats the two non-aggregate expressions. Each query helper hands
 * these strings, or the join text, to an EntityBase method. Setters report the same expressions to
 * EntityState.FieldChange that the FieldInfo entries hold. Overloads taking an IConnectinContext
 * use the caller's context; the rest open and dispose DBContext.Context themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Welnevik.Data;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
namespace Welnevik.Data.TestCase
{
	/// <summary>
	/// Like OrderByCustomer, this maps a grouped query rather than a table. employeeid appears in
	/// both joined tables, so it is qualified with the e alias.
	/// </summary>
	[Serializable()]
	public class OrdersByEmployee : EntityBase
	{
		#region 实例属性
		private int mOrders;
		private int mEmployeeID;
		private string mEmployeeName;
		#endregion
		#region 公共属性
		/// <summary>
		/// Orders
		/// </summary>
		public virtual int Orders
		{
			get
			{
				return this.mOrders;
			}
			set
			{
				this.mOrders = value;
				// Orders holds the Count(*) result, so the recorded name is "*", the same as the
				// orders FieldInfo.
				EntityState.FieldChange("*");
			}
		}

		/// <summary>
		/// EmployeeID
		/// </summary>
		public virtual int EmployeeID
		{
			get
			{
				return this.mEmployeeID;
			}
			set
			{
				this.mEmployeeID = value;
				// Records e.Employeeid, the qualified form also used in the select, the grouping
				// and employeeID.
				EntityState.FieldChange("e.Employeeid");
			}
		}

		/// <summary>
		/// EmployeeName
		/// </summary>
		public virtual string EmployeeName
		{
			get
			{
				return this.mEmployeeName;
			}
			set
			{
				this.mEmployeeName = value;
				// EmployeeName is computed, not stored. The recorded name is the expression
				// (FirstName+LastName), which joins the two columns with no separator between
				// them.
				EntityState.FieldChange("(FirstName+LastName)");
			}
		}
		public static string Table
		{
			// The join text is padded with two leading spaces and one trailing. The helpers below
			// use their own literal with one leading space, so edits to the join must be repeated
			// in each copy.
			get{return "  orders o inner join employees e on o.employeeid=e.employeeid ";}
		}

		#endregion

		#region 构造函数
		#endregion

		#region 静态操作

		#region List

		public static System.Collections.Generic.IList<OrdersByEmployee> List(IConnectinContext context,Expression expression,Region region,string OrderBy)
		{
			// Every other List overload ends here, passing both mSelectString and mGroupString to
			// OnList.
			return EntityBase.OnList<OrdersByEmployee>(context,mSelectString, expression, region, OrderBy, mGroupString);
		}
		public static System.Collections.Generic.IList<OrdersByEmployee> List(IConnectinContext context,Expression expression)
		{
			return List(context,expression, null, null);
		}
		public static System.Collections.Generic.IList<OrdersByEmployee> List(Expression expression, Region region, string OrderBy)
		{
			using(IConnectinContext context=DBContext.Context)
			{
				try
				{
					return List(context,expression, region,OrderBy);
				}
				catch(Exception ex)
				{
					throw ex;
				}
			}
		}
		public static System.Collections.Generic.IList<OrdersByEmployee> List(Expression expression)
		{
			using(IConnectinContext context=DBContext.Context)
			{
				try
				{
					// Supplies null for both region and OrderBy, inside a context that is disposed
					// on return.
					return List(context,expression, null, null);
				}
				catch(Exception ex)
				{
					throw ex;
				}
			}
		}

		/// <summary>
		/// 获取第一条数据
		/// </summary>
		public static OrdersByEmployee ListFirst(IConnectinContext context, Expression expression, string OrderBy)
		{
			// Same select and group text as List, with no region; returns a single
			// OrdersByEmployee.
			return EntityBase.OnListFirst<OrdersByEmployee>(context, mSelectString, expression, OrderBy, mGroupString);
					}
		/// <summary>
		/// 获取第一条数据
		/// </summary>
		public static OrdersByEmployee ListFirst(IConnectinContext context, Expression expression)
		{
			return ListFirst(context,expression, null);
		}
		/// <summary>
		/// 获取第一条数据
		/// </summary>
		public static OrdersByEmployee ListFirst(Expression expression, string OrderBy)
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

		/// <summary>
		/// 获取第一条数据
		/// </summary>
		public static OrdersByEmployee ListFirst(Expression expression)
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
		#endregion

		#region Count

		public static int Count(IConnectinContext context,Expression expression)
		{
			// Count receives the join text and the group string instead of the select text.
			return EntityBase.OnCount(context," orders o inner join employees e on o.employeeid=e.employeeid", expression, mGroupString);
	    }
		public static int Count(Expression expression)
		{
			using(IConnectinContext context=DBContext.Context)
			{
				try
				{
					return Count(context, expression);
				}
				catch(Exception ex)
				{
					throw ex;
				}
			}
		}
		#endregion

		#region 聚合函数

		public static object AVG(IConnectinContext context, string field,bool DISTINCT, Expression expression)
		{
			// Every other AVG overload ends here. Example: AVG("e.Employeeid") opens a context and
			// calls OnAggregation(context, join text, "AVG", "e.Employeeid", false, null,
			// mGroupString). A bare employeeid would match both joined tables.
			return EntityBase.OnAggregation(context, " orders o inner join employees e on o.employeeid=e.employeeid","AVG", field, DISTINCT, expression, mGroupString);
		}
		public static object AVG(IConnectinContext context, string field, Expression expression)
		{
			return AVG(context, field, false, expression);
		}
		public static object AVG(IConnectinContext context, string field)
		{
			return AVG(context, field, false);
		}
		
		public static object AVG(IConnectinContext context, string field, bool DISTINCT)
		{
			return AVG(context, field, DISTINCT, null);
		}
		
		public static object AVG(string field,bool DISTINCT, Expression expression)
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
			return AVG(field, false, expression);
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
		

		public static object SUM(IConnectinContext context, string field,bool DISTINCT, Expression expression)
		{
			// Same chain as AVG, using "SUM"; DISTINCT is forwarded unchanged.
			return EntityBase.OnAggregation(context, " orders o inner join employees e on o.employeeid=e.employeeid", "SUM", field, DISTINCT, expression, mGroupString);
		}
		public static object SUM(IConnectinContext context, string field, Expression expression)
		{
			return SUM(context, field, false, expression);
		}
		public static object SUM(IConnectinContext context, string field)
		{
			return SUM(context, field, false);
		}
		
		public static object SUM(IConnectinContext context, string field, bool DISTINCT)
		{
			return SUM(context, field, DISTINCT, null);
		}
		
		public static object SUM(string field,bool DISTINCT, Expression expression)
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
			return SUM(field, false, expression);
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
		

		public static object MAX(IConnectinContext context, string field,Expression expression)
		{
			// MAX and MIN always pass false for DISTINCT.
			return EntityBase.OnAggregation(context, " orders o inner join employees e on o.employeeid=e.employeeid", "MAX", field, false, expression, mGroupString);
		}
		public static object MAX(IConnectinContext context, string field)
		{
			return MAX(context, field, null);
		}
		
		public static object MAX(string field,Expression expression)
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
		

		public static object MIN(IConnectinContext context, string field,Expression expression)
		{
			return EntityBase.OnAggregation(context, " orders o inner join employees e on o.employeeid=e.employeeid", "MIN", field, false, expression, mGroupString);
		}
		public static object MIN(IConnectinContext context, string field)
		{
			return MIN(context, field, null);
		}
		
		public static object MIN(string field,Expression expression)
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
		#endregion

		#endregion

		#region 虚方法
		#region 加载属性

		
		/// <summary>
		/// Reads _Orders, _EmployeeID and _EmployeeName, the aliases from mSelectString. A DBNull
		/// column leaves its property at 0 or null, and loaded values also pass through FieldChange
		/// via the setters.
		/// </summary>
		protected override void OnLoadData(IDataReader reader)
		{
        if(reader["_Orders"]!=DBNull.Value)
        {this.Orders = (int)Convert(typeof(int), reader["_Orders"]); }
        if(reader["_EmployeeID"]!=DBNull.Value)
        {this.EmployeeID = (int)Convert(typeof(int), reader["_EmployeeID"]); }
        if(reader["_EmployeeName"]!=DBNull.Value)
        {this.EmployeeName = (string)Convert(typeof(string), reader["_EmployeeName"]); }
		} 
		
		#endregion

		#endregion  

		#region 字段信息
		public static FieldInfo orders = new FieldInfo(" orders o inner join employees e on o.employeeid=e.employeeid", "*");
		public static FieldInfo employeeID = new FieldInfo(" orders o inner join employees e on o.employeeid=e.employeeid", "e.Employeeid");
		/// <summary>
		/// Uses the computed expression as its field name, exactly as the EmployeeName setter
		/// records it.
		/// </summary>
		public static FieldInfo employeeName = new FieldInfo(" orders o inner join employees e on o.employeeid=e.employeeid", "(FirstName+LastName)");
		/// <summary>
		/// Wrapping (FirstName+LastName) in parentheses yields ((FirstName+LastName)). mGroupString
		/// uses the same doubled form, so the select and grouping text match.
		/// </summary>
		private static string mSelectString = "Select (Count(*)) as _Orders,(e.Employeeid) as _EmployeeID,((FirstName+LastName)) as _EmployeeName from  orders o inner join employees e on o.employeeid=e.employeeid";
		/// <summary>
		/// Lists the two non-aggregate select expressions. Any new plain column added to
		/// mSelectString needs an entry here as well.
		/// </summary>
		private static string mGroupString = "(e.Employeeid),((FirstName+LastName))";
		#endregion

	} //end :OrdersByEmployee
} //end namespace.
