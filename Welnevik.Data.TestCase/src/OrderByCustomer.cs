/*
 * Represents one row per customer from a grouped join of orders and customers: an order count, the
 * customer id and the company name. mSelectString computes Count(*) as _Orders, and mGroupString
 * lists the two non-aggregate expressions. Every query helper passes both strings, or the join
 * text, to EntityBase. Setters report expressions rather than plain columns to
 * EntityState.FieldChange, matching the FieldInfo entries. Overloads taking an IConnectinContext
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
	/// The class maps a query, not a table; its "table" text is a join everywhere. The customer id
	/// is written as c.Customerid because customerid exists in both joined tables, so the bare name
	/// would be ambiguous.
	/// </summary>
	[Serializable()]
	public class OrderByCustomer : EntityBase
	{
		#region 实例属性
		private int mOrders;
		private string mCustomerID;
		private string mCompanyName;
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
				// Orders holds the Count(*) result, so the name recorded is "*", the same string
				// the orders FieldInfo uses.
				EntityState.FieldChange("*");
			}
		}

		/// <summary>
		/// CustomerID
		/// </summary>
		public virtual string CustomerID
		{
			get
			{
				return this.mCustomerID;
			}
			set
			{
				this.mCustomerID = value;
				// Records the alias-qualified c.Customerid, the form also used in customerID,
				// mSelectString and mGroupString.
				EntityState.FieldChange("c.Customerid");
			}
		}

		/// <summary>
		/// CompanyName
		/// </summary>
		public virtual string CompanyName
		{
			get
			{
				return this.mCompanyName;
			}
			set
			{
				this.mCompanyName = value;
				EntityState.FieldChange("CompanyName");
			}
		}
		public static string Table
		{
			// The join text has two leading spaces and a trailing one. The helpers below carry
			// separate literals with one leading space and no trailing one, so a change to the
			// join must be repeated in each copy.
			get{return "  orders o inner join customers c on o.customerid=c.customerid ";}
		}

		#endregion

		#region 构造函数
		#endregion

		#region 静态操作

		#region List

		public static System.Collections.Generic.IList<OrderByCustomer> List(IConnectinContext context,Expression expression,Region region,string OrderBy)
		{
			// mGroupString is passed here as well as mSelectString. A query that mixes Count(*)
			// with plain columns needs those columns grouped.
			return EntityBase.OnList<OrderByCustomer>(context,mSelectString, expression, region, OrderBy, mGroupString);
		}
		public static System.Collections.Generic.IList<OrderByCustomer> List(IConnectinContext context,Expression expression)
		{
			return List(context,expression, null, null);
		}
		public static System.Collections.Generic.IList<OrderByCustomer> List(Expression expression, Region region, string OrderBy)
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
		public static System.Collections.Generic.IList<OrderByCustomer> List(Expression expression)
		{
			using(IConnectinContext context=DBContext.Context)
			{
				try
				{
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
		public static OrderByCustomer ListFirst(IConnectinContext context, Expression expression, string OrderBy)
		{
			// Uses the same select and group text as List, without a region.
			return EntityBase.OnListFirst<OrderByCustomer>(context, mSelectString, expression, OrderBy, mGroupString);
					}
		/// <summary>
		/// 获取第一条数据
		/// </summary>
		public static OrderByCustomer ListFirst(IConnectinContext context, Expression expression)
		{
			return ListFirst(context,expression, null);
		}
		/// <summary>
		/// 获取第一条数据
		/// </summary>
		public static OrderByCustomer ListFirst(Expression expression, string OrderBy)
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
		public static OrderByCustomer ListFirst(Expression expression)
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
			// Count receives the join text and the group string; how grouped rows are counted is
			// left to OnCount.
			return EntityBase.OnCount(context," orders o inner join customers c on o.customerid=c.customerid", expression, mGroupString);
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
			// The field is inserted as given against the join. A column present in both tables,
			// such as customerid, therefore needs its o or c alias.
			return EntityBase.OnAggregation(context, " orders o inner join customers c on o.customerid=c.customerid","AVG", field, DISTINCT, expression, mGroupString);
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
			// Opens no context itself; the three-argument overload does.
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
			// Same overload chain as AVG, using "SUM"; DISTINCT passes through unchanged.
			return EntityBase.OnAggregation(context, " orders o inner join customers c on o.customerid=c.customerid", "SUM", field, DISTINCT, expression, mGroupString);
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
			// MAX and MIN always send false for DISTINCT.
			return EntityBase.OnAggregation(context, " orders o inner join customers c on o.customerid=c.customerid", "MAX", field, false, expression, mGroupString);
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
			return EntityBase.OnAggregation(context, " orders o inner join customers c on o.customerid=c.customerid", "MIN", field, false, expression, mGroupString);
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
		/// _Orders is the Count(*) column. When CustomerID or CompanyName is DBNull, the setter is
		/// skipped and the string property stays null.
		/// </summary>
		protected override void OnLoadData(IDataReader reader)
		{
        if(reader["_Orders"]!=DBNull.Value)
        {this.Orders = (int)Convert(typeof(int), reader["_Orders"]); }
        if(reader["_CustomerID"]!=DBNull.Value)
        {this.CustomerID = (string)Convert(typeof(string), reader["_CustomerID"]); }
        if(reader["_CompanyName"]!=DBNull.Value)
        {this.CompanyName = (string)Convert(typeof(string), reader["_CompanyName"]); }
		} 
		
		#endregion

		#endregion  

		#region 字段信息
		/// <summary>
		/// "*" stands for the count column, matching the name the Orders setter reports.
		/// </summary>
		public static FieldInfo orders = new FieldInfo(" orders o inner join customers c on o.customerid=c.customerid", "*");
		public static FieldInfo customerID = new FieldInfo(" orders o inner join customers c on o.customerid=c.customerid", "c.Customerid");
		public static FieldInfo companyName = new FieldInfo(" orders o inner join customers c on o.customerid=c.customerid", "CompanyName");
		/// <summary>
		/// Once the grouping is applied, a customer with three matching orders comes back as one
		/// row with _Orders equal to 3.
		/// </summary>
		private static string mSelectString = "Select (Count(*)) as _Orders,(c.Customerid) as _CustomerID,(CompanyName) as _CompanyName from  orders o inner join customers c on o.customerid=c.customerid";
		/// <summary>
		/// Repeats the two plain select expressions in the same parenthesized form. Any new
		/// non-aggregate column added to mSelectString must be added here too.
		/// </summary>
		private static string mGroupString = "(c.Customerid),(CompanyName)";
		#endregion

	} //end :OrderByCustomer
} //end namespace.
