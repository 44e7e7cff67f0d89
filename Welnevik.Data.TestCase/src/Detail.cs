/*
 * Maps rows of the [order details] table to Detail objects and provides static query helpers over
 * that table. Each property setter stores its value and reports the column name to
 * EntityState.FieldChange. OnLoadData fills those properties from the underscore-aliased columns
 * that mSelectString selects. The List, ListFirst, Count, aggregate and Delete methods hand either
 * the select text or the bare table name to the matching EntityBase helper. Overloads taking an
 * IConnectinContext run on the caller's context; the others open DBContext.Context in a using
 * block, which disposes it when the call returns or throws.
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
	/// The column names appear in four places that must agree: the setters' FieldChange calls, the
	/// FieldInfo fields, mSelectString and OnLoadData's aliases. Renaming a column means editing
	/// all of them.
	/// </summary>
	[Serializable()]
	public class Detail : EntityBase
	{
		#region 实例属性
		/// <summary>
		/// These backing fields hold the raw values. Writing one directly skips the FieldChange
		/// call that the matching property makes.
		/// </summary>
		private int mOrderID;
		private int mProductID;
		private decimal mUnitPrice;
		private int mQuantity;
		private float mDiscount;
		#endregion
		#region 公共属性
		/// <summary>
		/// [order details].OrderID
		/// </summary>
		public virtual int OrderID
		{
			get
			{
				return this.mOrderID;
			}
			set
			{
				this.mOrderID = value;
				// The recorded name is the plain column name, the same one given to the orderID
				// FieldInfo and selected in mSelectString. The other four setters follow the same
				// pattern.
				EntityState.FieldChange("OrderID");
			}
		}

		/// <summary>
		/// [order details].ProductID
		/// </summary>
		public virtual int ProductID
		{
			get
			{
				return this.mProductID;
			}
			set
			{
				this.mProductID = value;
				EntityState.FieldChange("ProductID");
			}
		}

		/// <summary>
		/// [order details].UnitPrice
		/// </summary>
		public virtual decimal UnitPrice
		{
			get
			{
				return this.mUnitPrice;
			}
			set
			{
				this.mUnitPrice = value;
				EntityState.FieldChange("UnitPrice");
			}
		}

		/// <summary>
		/// [order details].Quantity
		/// </summary>
		public virtual int Quantity
		{
			get
			{
				return this.mQuantity;
			}
			set
			{
				this.mQuantity = value;
				EntityState.FieldChange("Quantity");
			}
		}

		/// <summary>
		/// [order details].Discount
		/// </summary>
		public virtual float Discount
		{
			get
			{
				return this.mDiscount;
			}
			set
			{
				this.mDiscount = value;
				EntityState.FieldChange("Discount");
			}
		}
		public static string Table
		{
			// Returns the bracketed table name padded with spaces. None of the helpers below read
			// this property; Count, the aggregates and Delete pass their own unpadded "[order
			// details]" literal, and List uses mSelectString.
			get{return " [order details] ";}
		}

		#endregion

		#region 构造函数
		#endregion

		#region 静态操作

		#region List

		/// <summary>
		/// Every other List overload ends here. The call passes mSelectString, the caller's filter,
		/// region and ordering, and mGroupString (null for this class) to EntityBase.OnList, which
		/// returns the typed list.
		/// </summary>
		public static System.Collections.Generic.IList<Detail> List(IConnectinContext context,Expression expression,Region region,string OrderBy)
		{
			return EntityBase.OnList<Detail>(context,mSelectString, expression, region, OrderBy, mGroupString);
		}
		public static System.Collections.Generic.IList<Detail> List(IConnectinContext context,Expression expression)
		{
			// Supplies null for both region and OrderBy, leaving only the filter.
			return List(context,expression, null, null);
		}
		public static System.Collections.Generic.IList<Detail> List(Expression expression, Region region, string OrderBy)
		{
			// The context created here belongs to this call alone. The using block disposes it
			// whether List returns or throws, so no connection outlives the call.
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
		public static System.Collections.Generic.IList<Detail> List(Expression expression)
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
		public static Detail ListFirst(IConnectinContext context, Expression expression, string OrderBy)
		{
			// Uses the same select and group text as List but takes no region. OnListFirst returns
			// one Detail rather than a list.
			return EntityBase.OnListFirst<Detail>(context, mSelectString, expression, OrderBy, mGroupString);
					}
		/// <summary>
		/// 获取第一条数据
		/// </summary>
		public static Detail ListFirst(IConnectinContext context, Expression expression)
		{
			return ListFirst(context,expression, null);
		}
		/// <summary>
		/// 获取第一条数据
		/// </summary>
		public static Detail ListFirst(Expression expression, string OrderBy)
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
		public static Detail ListFirst(Expression expression)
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
			// Unlike List, Count receives the bare table name instead of mSelectString, along with
			// the filter and the (null) group string.
			return EntityBase.OnCount(context,"[order details]", expression, mGroupString);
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
			// Every other AVG overload ends here, with DISTINCT defaulting to false and the filter
			// to null. Example: AVG("UnitPrice") opens a context and calls OnAggregation(context,
			// "[order details]", "AVG", "UnitPrice", false, null, null). The field text is
			// forwarded exactly as given.
			return EntityBase.OnAggregation(context, "[order details]","AVG", field, DISTINCT, expression, mGroupString);
		}
		public static object AVG(IConnectinContext context, string field, Expression expression)
		{
			return AVG(context, field, false, expression);
		}
		public static object AVG(IConnectinContext context, string field)
		{
			// Reaches the root through the three-argument DISTINCT overload, which adds the null
			// filter.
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
			// Opens no context itself; AVG(field, DISTINCT, expression) does that.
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
			// Mirrors AVG with "SUM" as the function name. The DISTINCT flag is forwarded to
			// OnAggregation unchanged.
			return EntityBase.OnAggregation(context, "[order details]", "SUM", field, DISTINCT, expression, mGroupString);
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
			// MAX has no DISTINCT parameter and always sends false.
			return EntityBase.OnAggregation(context, "[order details]", "MAX", field, false, expression, mGroupString);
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
			// Like MAX, MIN takes no DISTINCT parameter and always sends false.
			return EntityBase.OnAggregation(context, "[order details]", "MIN", field, false, expression, mGroupString);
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
		/// Reads the underscore aliases defined in mSelectString, not the raw column names, so the
		/// two must be changed together. Values go through the property setters, so each non-null
		/// column loaded is also reported to EntityState.FieldChange.
		/// </summary>
		protected override void OnLoadData(IDataReader reader)
		{
        // A DBNull column is skipped, so the property keeps its default (0 for the int, decimal and float
        // fields) instead of failing the cast.
        if(reader["_OrderID"]!=DBNull.Value)
        {this.OrderID = (int)Convert(typeof(int), reader["_OrderID"]); }
        if(reader["_ProductID"]!=DBNull.Value)
        {this.ProductID = (int)Convert(typeof(int), reader["_ProductID"]); }
        if(reader["_UnitPrice"]!=DBNull.Value)
        {this.UnitPrice = (decimal)Convert(typeof(decimal), reader["_UnitPrice"]); }
        if(reader["_Quantity"]!=DBNull.Value)
        {this.Quantity = (int)Convert(typeof(int), reader["_Quantity"]); }
        if(reader["_Discount"]!=DBNull.Value)
        {this.Discount = (float)Convert(typeof(float), reader["_Discount"]); }
		} 
		
		#endregion

		#region Delete

		#region Static
		/// <summary>
		/// Passes the table name and filter straight to EntityBase.OnDelete. The rows removed are
		/// those OnDelete selects with that filter.
		/// </summary>
		public static void Delete(IConnectinContext context,Expression expression)
		{
			EntityBase.OnDelete(context, "[order details]", expression);
		}
		/// <summary>
		/// Opens and disposes its own context, the same way as the other context-less overloads.
		/// </summary>
		public static void Delete(Expression expression)
		{
			using (IConnectinContext context = DBContext.Context)
			{
				try
				{
					Delete(context,expression);
				}
				catch(Exception ex)
				{
					throw ex;
				}
			}
		}
		#endregion
		#endregion

		#endregion  

		#region 字段信息
		/// <summary>
		/// Each FieldInfo pairs the table name with one column, using the same names the setters
		/// report.
		/// </summary>
		public static FieldInfo orderID = new FieldInfo("[order details]", "OrderID");
		public static FieldInfo productID = new FieldInfo("[order details]", "ProductID");
		public static FieldInfo unitPrice = new FieldInfo("[order details]", "UnitPrice");
		public static FieldInfo quantity = new FieldInfo("[order details]", "Quantity");
		public static FieldInfo discount = new FieldInfo("[order details]", "Discount");
		/// <summary>
		/// Each column is wrapped in parentheses and aliased with a leading underscore. For
		/// example, UnitPrice is read back as _UnitPrice in OnLoadData.
		/// </summary>
		private static string mSelectString = "Select (OrderID) as _OrderID,(ProductID) as _ProductID,(UnitPrice) as _UnitPrice,(Quantity) as _Quantity,(Discount) as _Discount from [order details]";
		/// <summary>
		/// Null here: List, ListFirst, Count and the aggregates all receive this value, and this
		/// class defines no grouping.
		/// </summary>
		private static string mGroupString = null;
		#endregion

	} //end :Detail
} //end namespace.
