/*
 * Maps the bbq table to a serializable entity and exposes static helpers that list rows, fetch the
 * first match, count, compute AVG, SUM, MAX or MIN over a field, and delete by condition. Each
 * helper comes in two shapes. One takes a caller's IConnectinContext and forwards to a protected
 * EntityBase method: OnList, OnListFirst, OnCount, OnAggregation or OnDelete. The other opens
 * DBContext.Context, calls the first shape, and disposes that context whether the call returns or
 * throws. Shorter overloads fill the missing region, OrderBy, DISTINCT flag or condition with null
 * or false before reaching the full overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welnevik.Data;
using System.Data;


namespace Welnevik.Data.TestCase
{
	[Serializable]
	public class BbqRecord : EntityBase
	{

		//表名
		public static string Table
		{
			// The name is padded with a space on each side, so it can be spliced between SQL
			// keywords without extra spacing; the helpers below do not read it and pass the
			// literal "bbq" instead.
			get {	return " bbq ";}
		}

		/// <summary>
		/// The body is empty, so this class reads nothing from the reader and declares no column
		/// fields to fill.
		/// </summary>
		protected override void OnLoadData(IDataReader reader)
		{
		}

		/// <summary>
		/// Shared base query for both List and ListFirst; the WhereBody, OrderBy and region
		/// arguments travel alongside it to the base method rather than being merged into this
		/// text.
		/// </summary>
		static string mSelectString = @"Select * from bbq";

		/// <summary>
		/// Stays null, because nothing in this class assigns it; it is still handed to every list,
		/// count and aggregation call so they all use the same grouping argument.
		/// </summary>
		static string mGroupString = null;

		
		#region List
		public static IList<Welnevik.Data.TestCase.BbqRecord> List(IConnectinContext context, WhereBody expression, Region region, string OrderBy)
		{
			// Every other List overload funnels into this one, so a change to how bbq rows are
			// listed needs to be made only here.
			return OnList<Welnevik.Data.TestCase.BbqRecord>(context, mSelectString, expression, region, OrderBy, mGroupString);
		}

		public static IList<Welnevik.Data.TestCase.BbqRecord> List(IConnectinContext context, WhereBody expression)
		{
			return List(context, expression, null, null);
		}

		public static IList<Welnevik.Data.TestCase.BbqRecord> List(WhereBody expression, Region region, string OrderBy)
		{
			// Each context-less call gets its own context, and the using block disposes it after
			// the list is returned or an exception leaves the try. Separate calls therefore never
			// share a context; pass one in explicitly to run several operations on the same one.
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

		public static IList<Welnevik.Data.TestCase.BbqRecord> List(WhereBody expression)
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

		#endregion

		#region ListFirst
		public static Welnevik.Data.TestCase.BbqRecord ListFirst(IConnectinContext context, WhereBody expression, string OrderBy)
		{
			// When several rows match, the OrderBy passed through decides which row counts as
			// first; the shorter overloads pass null for it.
			return OnListFirst<Welnevik.Data.TestCase.BbqRecord>(context, mSelectString, expression, OrderBy, mGroupString);
		}

		public static Welnevik.Data.TestCase.BbqRecord ListFirst(IConnectinContext context, WhereBody expression)
		{
			return ListFirst(context, expression, null);
		}

		public static Welnevik.Data.TestCase.BbqRecord ListFirst(WhereBody expression, string OrderBy)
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

		public static Welnevik.Data.TestCase.BbqRecord ListFirst(WhereBody expression)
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

		#region Aggregation

		/// <summary>
		/// 聚合
		/// </summary>
		public static int Count(IConnectinContext context, WhereBody expression)
		{
			// Counting uses the bare table name rather than mSelectString, so only the condition
			// and the null group string shape the count.
			return OnCount(context, "bbq", expression, mGroupString);
		}

		/// <summary>
		/// 聚合
		/// </summary>
		public static int Count(WhereBody expression)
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
	
		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal AVG(IConnectinContext context, string field,bool DISTINCT, WhereBody expression)
		{
			// The aggregate is chosen by the function name string, with DISTINCT forwarded as a
			// flag. For example, AVG("amount", true) opens a context and arrives here as
			// OnAggregation(context, "bbq", "AVG", "amount", true, null, null).
			return OnAggregation(context, "bbq", "AVG", field,DISTINCT, expression, mGroupString);
		}

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal AVG(IConnectinContext context,string field, WhereBody expression)
		{
			return AVG(context, field,false, expression);
		}

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal AVG(IConnectinContext context, string field)
		{
			// Passes no condition and no DISTINCT, so the average is requested over the field with
			// no WhereBody filter.
			return AVG(context, field, false,null);
		}

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal AVG(IConnectinContext context, string field, bool DISTINCT)
		{
			return AVG(context, field, DISTINCT, null);
		}
		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal AVG(string field,bool DISTINCT, WhereBody expression)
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

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal AVG(string field, WhereBody expression)
		{
			using (IConnectinContext context = DBContext.Context)
			{
				try
				{
					return AVG(context, field, false,expression);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
		}

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal AVG(string field)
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

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal AVG(string field, bool DISTINCT)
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

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal SUM(IConnectinContext context, string field, bool DISTINCT, WhereBody expression)
		{
			// Same path as AVG, with only the function name changed. For example, SUM("amount")
			// reaches OnAggregation(context, "bbq", "SUM", "amount", false, null, null).
			return OnAggregation(context, "bbq", "SUM", field, DISTINCT, expression, mGroupString);
		}

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal SUM(IConnectinContext context, string field, WhereBody expression)
		{
			return SUM(context, field, false, expression);
		}

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal SUM(IConnectinContext context, string field)
		{
			return SUM(context, field, false, null);
		}

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal SUM(IConnectinContext context, string field, bool DISTINCT)
		{
			return SUM(context, field, DISTINCT, null);
		}
		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal SUM(string field, bool DISTINCT, WhereBody expression)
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

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal SUM(string field, WhereBody expression)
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

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal SUM(string field)
		{
			using (IConnectinContext context = DBContext.Context)
			{
				try
				{
					return SUM(context, field, false,null);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
		}

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal SUM(string field, bool DISTINCT)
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

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal MAX(IConnectinContext context, string field, WhereBody expression)
		{
			// MAX offers no DISTINCT overload and always passes false. In SQL, duplicate values
			// cannot change a maximum, so nothing is lost.
			return OnAggregation(context, "bbq", "MAX", field, false, expression, mGroupString);
		}

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal MAX(IConnectinContext context, string field)
		{
			// A null WhereBody means no filter condition is supplied to OnAggregation.
			return MAX(context, field, null); 
		}

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal MAX(string field, WhereBody expression)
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

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal MAX(string field)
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

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal MIN(IConnectinContext context, string field, WhereBody expression)
		{
			// Mirrors MAX: DISTINCT is fixed at false, and only the function name "MIN" differs.
			return OnAggregation(context, "bbq", "MIN", field, false, expression, mGroupString);
		}

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal MIN(IConnectinContext context, string field)
		{
			return MIN(context, field, null);
		}

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal MIN(string field, WhereBody expression)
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

		/// <summary>
		/// 聚合
		/// </summary>
		public static decimal MIN(string field)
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

		#region Delete

		/// <summary>
		/// 删除
		/// </summary>
		public static void Delete(IConnectinContext context, WhereBody expression)
		{
			 // The method returns void, so the number of deleted rows is not passed back to the
			 // caller. The condition alone selects which bbq rows OnDelete targets.
			 OnDelete(context, "bbq", expression);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public static void Delete(WhereBody expression)
		{
			// A fresh context is opened for the single delete and disposed when the call returns
			// or throws. A caller who must combine the delete with other operations on one context
			// should call the overload that takes a context.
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

		#endregion
	}

}
