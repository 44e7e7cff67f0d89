/*
 * Maps one row of the [User] table to an object and offers static list, count, aggregate, delete
 * and load helpers over that table, plus instance save and delete. Each property setter stores the
 * value and then reports the column name through EntityState.FieldChange. OnLoadData fills the
 * properties from a reader whose columns carry the underscore aliases produced by mSelectString.
 * Every static helper comes in two forms: one takes an IConnectinContext from the caller, and the
 * other opens DBContext.Context in a using block, calls the first form and disposes the context
 * when it returns or throws. UserName is the key column for Load, Save and the instance Delete.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Welnevik.Data;

namespace Welnevik.Users
{
	/// <summary>
	/// Marked serializable for the runtime's serialization. The query, save and conversion calls
	/// below (OnList, OnSave, Convert and the rest) come from EntityBase.
	/// </summary>
	[Serializable]
	public class User:EntityBase 
	{
		/// <summary>
		/// FieldInfo descriptors pairing the [User] table with each column name. UserService builds
		/// conditions from them with ==, != and &amp;, and reads Name when it builds an Update, so
		/// the column text here must match the database and the names used in mSelectString.
		/// </summary>
		public static Welnevik.Data.FieldInfo userName = new Welnevik.Data.FieldInfo("[User]","UserName");
		public static Welnevik.Data.FieldInfo userPWD = new Welnevik.Data.FieldInfo("[User]","UserPWD");
		public static Welnevik.Data.FieldInfo sex = new Welnevik.Data.FieldInfo("[User]","Sex");
		public static Welnevik.Data.FieldInfo birthDate = new Welnevik.Data.FieldInfo("[User]","BirthDate");
		public static Welnevik.Data.FieldInfo eMail = new Welnevik.Data.FieldInfo("[User]","EMail");
		public static Welnevik.Data.FieldInfo enabled = new Welnevik.Data.FieldInfo("[User]","Enabled");
		public static Welnevik.Data.FieldInfo fullName = new Welnevik.Data.FieldInfo("[User]","FullName");
		public static Welnevik.Data.FieldInfo country = new Welnevik.Data.FieldInfo("[User]","Country");
		public static Welnevik.Data.FieldInfo region = new Welnevik.Data.FieldInfo("[User]","Region");
		public static Welnevik.Data.FieldInfo city = new Welnevik.Data.FieldInfo("[User]","City");
		public static Welnevik.Data.FieldInfo address = new Welnevik.Data.FieldInfo("[User]","Address");
		public static Welnevik.Data.FieldInfo zipCode = new Welnevik.Data.FieldInfo("[User]","ZipCode");
		public static Welnevik.Data.FieldInfo phone = new Welnevik.Data.FieldInfo("[User]","Phone");
		public static Welnevik.Data.FieldInfo userType = new Welnevik.Data.FieldInfo("[User]","UserType");
		public static Welnevik.Data.FieldInfo createDate = new Welnevik.Data.FieldInfo("[User]","CreateDate");
		
		/// <summary>
		/// Each backing field and virtual property below follows one pattern: the setter assigns
		/// the field and then calls EntityState.FieldChange with the column name. As a result every
		/// assignment, including those made by OnLoadData and the key write-back in Save, is
		/// reported as a change.
		/// </summary>
		private string mUserName;
			
		public virtual string UserName
		{
			get { return mUserName; }
			// The name handed to FieldChange is the bare column name, matching the second argument
			// of the userName descriptor above.
			set { mUserName = value;EntityState.FieldChange("UserName"); }
		}		
		private string mUserPWD;
			
		public virtual string UserPWD
		{
			get { return mUserPWD; }
			set { mUserPWD = value;EntityState.FieldChange("UserPWD"); }
		}		
		private string mSex;
			
		public virtual string Sex
		{
			get { return mSex; }
			set { mSex = value;EntityState.FieldChange("Sex"); }
		}		
		/// <summary>
		/// BirthDate, Enabled, UserType and CreateDate are value types. If they are never assigned
		/// and their column is NULL, they keep their defaults (DateTime.MinValue, false, 0), and
		/// Save writes those defaults out.
		/// </summary>
		private DateTime mBirthDate;
			
		public virtual DateTime BirthDate
		{
			get { return mBirthDate; }
			set { mBirthDate = value;EntityState.FieldChange("BirthDate"); }
		}		
		private string mEMail;
			
		public virtual string EMail
		{
			get { return mEMail; }
			set { mEMail = value;EntityState.FieldChange("EMail"); }
		}		
		/// <summary>
		/// UserService.Register sets this to true before saving, and UserService.Enabled changes it
		/// for many users at once with a direct Update.
		/// </summary>
		private bool mEnabled;
			
		public virtual bool Enabled
		{
			get { return mEnabled; }
			set { mEnabled = value;EntityState.FieldChange("Enabled"); }
		}		
		private string mFullName;
			
		public virtual string FullName
		{
			get { return mFullName; }
			set { mFullName = value;EntityState.FieldChange("FullName"); }
		}		
		private string mCountry;
			
		public virtual string Country
		{
			get { return mCountry; }
			set { mCountry = value;EntityState.FieldChange("Country"); }
		}		
		private string mRegion;
			
		public virtual string Region
		{
			get { return mRegion; }
			set { mRegion = value;EntityState.FieldChange("Region"); }
		}		
		private string mCity;
			
		public virtual string City
		{
			get { return mCity; }
			set { mCity = value;EntityState.FieldChange("City"); }
		}		
		private string mAddress;
			
		public virtual string Address
		{
			get { return mAddress; }
			set { mAddress = value;EntityState.FieldChange("Address"); }
		}		
		private string mZipCode;
			
		public virtual string ZipCode
		{
			get { return mZipCode; }
			set { mZipCode = value;EntityState.FieldChange("ZipCode"); }
		}		
		private string mPhone;
			
		public virtual string Phone
		{
			get { return mPhone; }
			set { mPhone = value;EntityState.FieldChange("Phone"); }
		}		
		/// <summary>
		/// Written one user at a time through Save, or in bulk by UserService.ChangeType without
		/// loading the objects.
		/// </summary>
		private int mUserType;
			
		public virtual int UserType
		{
			get { return mUserType; }
			set { mUserType = value;EntityState.FieldChange("UserType"); }
		}		
		/// <summary>
		/// UserService.Register fills this with the registration day at midnight.
		/// </summary>
		private DateTime mCreateDate;
			
		public virtual DateTime CreateDate
		{
			get { return mCreateDate; }
			set { mCreateDate = value;EntityState.FieldChange("CreateDate"); }
		}

		/// <summary>
		/// Returns the bracketed table name with one space on each side. The static helpers in this
		/// class pass the literal "[User]" instead, so changing one does not change the other.
		/// </summary>
		public static string Table
		{
			get { return " [User] "; }
		}
		
		# region Select Method
		
        /// <summary>
        /// Selects every column under an alias that adds a leading underscore, for example UserName
        /// as _UserName. OnLoadData reads the aliased names, so a column added here also needs a
        /// matching read there. List, ListFirst and Load all pass this same text.
        /// </summary>
        private static string mSelectString = "Select (UserName) as _UserName,(UserPWD) as _UserPWD,(Sex) as _Sex,(BirthDate) as _BirthDate,(EMail) as _EMail,(Enabled) as _Enabled,(FullName) as _FullName,(Country) as _Country,(Region) as _Region,(City) as _City,(Address) as _Address,(ZipCode) as _ZipCode,(Phone) as _Phone,(UserType) as _UserType,(CreateDate) as _CreateDate from [User]";
		/// <summary>
		/// Passed as the grouping argument to every list, count and aggregate helper; it is null,
		/// so none of them receives a group clause from this class.
		/// </summary>
		private static string mGroupString = null;
		
		/// <summary>
		/// 列出符合条件的记录
		/// </summary>
		/// <param name="expression">条件</param>
		/// <param name="region">范围设定</param>
		/// <param name="OrderBy">排序</param>
		public static IList<User> List(IConnectinContext context,Expression expression,Region region,string OrderBy)
		{
		    // Passes the shared select text, together with the caller's condition, range and
		    // ordering, to OnList. The shorter overloads pass null for region and OrderBy.
		    return OnList<User>(context,mSelectString,expression,region,OrderBy,mGroupString);
		}
		
		/// <summary>
		/// 列出符合条件的记录
		/// </summary>
		/// <param name="expression">条件</param>
		public static IList<User> List(IConnectinContext context,Expression expression)
		{
			// Uses the caller's context and passes no range and no ordering.
			return List(context,expression,null,null);
		}
		
		/// <summary>
		/// 列出符合条件的记录
		/// </summary>
		/// <param name="expression">条件</param>
		/// <param name="region">范围设定</param>
		/// <param name="OrderBy">排序</param>
		public static IList<User> List(Expression expression,Region region,string OrderBy)
		{
            // Opens a context for this call only. The using block disposes it whether List returns
            // or throws, and the catch hands the exception back to the caller.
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
		
		/// <summary>
		/// 列出符合条件的记录
		/// </summary>
		/// <param name="expression">条件</param>
		public static IList<User> List(Expression expression)
		{
            // Same one-call context as the overload above, with null range and ordering.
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
		/// 列出符合条件的记录的第一条
		/// </summary>
		/// <param name="expression">条件</param>
		/// <param name="OrderBy">排序</param>
		public static User ListFirst(IConnectinContext context,Expression expression ,string OrderBy)
		{
			// Uses the same select text as List, so the row is read by OnLoadData through the same
			// aliases. UserService checks the result against null to detect that nothing matched.
			return OnListFirst<User>(context,mSelectString, expression, OrderBy, mGroupString);
		}
		
		/// <summary>
		/// 列出符合条件的记录的第一条
		/// </summary>
		/// <param name="expression">条件</param>
		public static User ListFirst(IConnectinContext context,Expression expression)
		{
			// Passes null ordering, so when several rows match, the caller gets whichever row
			// OnListFirst returns first.
			return ListFirst(context,expression,null);
		}
		
		/// <summary>
		/// 列出符合条件的记录的第一条
		/// </summary>
		/// <param name="expression">条件</param>
		/// <param name="OrderBy">排序</param>
		public static User ListFirst(Expression expression ,string OrderBy)
		{
            // Opens and disposes its own context around the context-taking ListFirst.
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
		/// 列出符合条件的记录的第一条
		/// </summary>
		/// <param name="expression">条件</param>
		public static User ListFirst(Expression expression)
		{
            // Short form with its own context and no ordering.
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
		
		/// <summary>
		/// 符合条件的记录数量
		/// </summary>
		/// <param name="expression">条件</param>
		public static int Count(IConnectinContext context,Expression expression)
		{
			// Counts against the bare table name rather than the select text. UserService.List can
			// pass a null expression here when no filter is given.
			return OnCount(context,"[User]", expression, mGroupString);
		}
		
		/// <summary>
		/// 符合条件的记录数量
		/// </summary>
		/// <param name="expression">条件</param>
		public static int Count(Expression expression)
		{
            // Wraps the context-taking Count in a context of its own, so each Count call in
            // UserService runs in a separate context.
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
		/// 按条件返回AVG结果
		/// </summary>
		/// <param name="field">字段名</param>
		/// <param name="DISTINCT">排除相同值</param>
		/// <param name="expression">条件</param>
		public static object AVG(IConnectinContext context,string field,bool DISTINCT,Expression expression)
		{
			// Names the SQL aggregate "AVG" and forwards field, DISTINCT and the condition to
			// OnAggregation. field is a raw column-name string, not a FieldInfo. The result comes
			// back as object, so callers convert it to the numeric type they expect.
			return OnAggregation(context,"[User]", "AVG", field, DISTINCT, expression,mGroupString);
		}
		
		/// <summary>
		/// 按条件返回AVG结果
		/// </summary>
		/// <param name="field">字段名</param>
		/// <param name="expression">条件</param>
		public static object AVG(IConnectinContext context,string field,Expression expression)
		{
			// DISTINCT defaults to false in this overload.
			return AVG(context,field, false,expression);
		}
		
		/// <summary>
		/// 返回AVG结果
		/// </summary>
		/// <param name="field">字段名</param>
		public static object AVG(IConnectinContext context,string field)
		{
			// Averages over the whole table: no DISTINCT and a null condition.
			return AVG(context,field,false,null);
		}
		
		/// <summary>
		/// 返回AVG结果
		/// </summary>
		/// <param name="field">字段名</param>
		/// <param name="DISTINCT">排除相同值</param>
		public static object AVG(IConnectinContext context,string field,bool DISTINCT)
		{
			// Keeps the DISTINCT choice but passes no condition.
			return AVG(context,field,DISTINCT,null);
		}
		
		/// <summary>
		/// 按条件返回AVG结果
		/// </summary>
		/// <param name="field">字段名</param>
		/// <param name="DISTINCT">排除相同值</param>
		/// <param name="expression">条件</param>
		public static object AVG(string field,bool DISTINCT,Expression expression)
		{
            // Opens a context, runs the full AVG overload and disposes the context on return or
            // exception.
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
		/// 按条件返回AVG结果
		/// </summary>
		/// <param name="field">字段名</param>
		/// <param name="expression">条件</param>
		public static object AVG(string field,Expression expression)
		{
            // Context-opening form with DISTINCT fixed to false.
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
		
		/// <summary>
		/// 返回AVG结果
		/// </summary>
		/// <param name="field">字段名</param>
		public static object AVG(string field)
		{
            // Context-opening form that averages every row with no DISTINCT.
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
		/// 返回AVG结果
		/// </summary>
		/// <param name="field">字段名</param>
		/// <param name="DISTINCT">排除相同值</param>
		public static object AVG(string field,bool DISTINCT)
		{
            // Context-opening form with the caller's DISTINCT and no condition.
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
		/// 按条件返回SUM结果
		/// </summary>
		/// <param name="field">字段名</param>
		/// <param name="DISTINCT">排除相同值</param>
		/// <param name="expression">条件</param>
		public static object SUM(IConnectinContext context,string field,bool DISTINCT,Expression expression)
		{
			// Follows the same route as AVG, but with the aggregate name "SUM".
			return OnAggregation(context,"[User]", "SUM", field, DISTINCT, expression,mGroupString);
		}
		
		/// <summary>
		/// 按条件返回SUM结果
		/// </summary>
		/// <param name="field">字段名</param>
		/// <param name="expression">条件</param>
		public static object SUM(IConnectinContext context,string field,Expression expression)
		{
			// DISTINCT defaults to false here.
			return SUM(context,field, false,expression);
		}
		
		/// <summary>
		/// 返回SUM结果
		/// </summary>
		/// <param name="field">字段名</param>
		public static object SUM(IConnectinContext context,string field)
		{
			// Sums the whole table with no DISTINCT.
			return SUM(context,field,false,null);
		}
		
		/// <summary>
		/// 返回SUM结果
		/// </summary>
		/// <param name="field">字段名</param>
		/// <param name="DISTINCT">排除相同值</param>
		public static object SUM(IConnectinContext context,string field,bool DISTINCT)
		{
			// No condition; only DISTINCT comes from the caller.
			return SUM(context,field,DISTINCT,null);
		}
		
		/// <summary>
		/// 按条件返回SUM结果
		/// </summary>
		/// <param name="field">字段名</param>
		/// <param name="DISTINCT">排除相同值</param>
		/// <param name="expression">条件</param>
		public static object SUM(string field,bool DISTINCT,Expression expression)
		{
            // Opens and disposes a context around the full SUM overload.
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
		/// 按条件返回SUM结果
		/// </summary>
		/// <param name="field">字段名</param>
		/// <param name="expression">条件</param>
		public static object SUM(string field,Expression expression)
		{
            // Context-opening SUM with DISTINCT false.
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
		/// 返回SUM结果
		/// </summary>
		/// <param name="field">字段名</param>
		public static object SUM(string field)
		{
            // Context-opening SUM over every row.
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
		
		/// <summary>
		/// 返回SUM结果
		/// </summary>
		/// <param name="field">字段名</param>
		/// <param name="DISTINCT">排除相同值</param>
		public static object SUM(string field,bool DISTINCT)
		{
            // Context-opening SUM with the caller's DISTINCT and no condition.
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
		/// 按条件返回MAX结果
		/// </summary>
		/// <param name="field">字段名</param>
		/// <param name="expression">条件</param>
		public static object MAX(IConnectinContext context,string field,Expression expression)
		{
			// MAX and MIN always pass false for DISTINCT, because removing duplicates never
			// changes the highest or lowest value.
			return OnAggregation(context,"[User]", "MAX", field, false, expression,mGroupString);
		}
		
		/// <summary>
		/// 返回MAX结果
		/// </summary>
		/// <param name="field">字段名</param>
		public static object MAX(IConnectinContext context,string field)
		{
			// Maximum over the whole table, with a null condition.
			return MAX(context,field,null);
		}
		
		/// <summary>
		/// 按条件返回MAX结果
		/// </summary>
		/// <param name="field">字段名</param>
		/// <param name="expression">条件</param>
		public static object MAX(string field,Expression expression)
		{
            // Opens its own context for the conditional MAX.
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
		/// 返回MAX结果
		/// </summary>
		/// <param name="field">字段名</param>
		public static object MAX(string field)
		{
            // Opens its own context for an unconditional MAX.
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
		/// 按条件返回MIN结果
		/// </summary>
		/// <param name="field">字段名</param>
		/// <param name="expression">条件</param>
		public static object MIN(IConnectinContext context,string field,Expression expression)
		{
			// Uses "MIN" with the same fixed DISTINCT of false as MAX.
			return OnAggregation(context,"[User]", "MIN", field, false, expression,mGroupString);
		}
		
		/// <summary>
		/// 返回MIN结果
		/// </summary>
		/// <param name="field">字段名</param>
		public static object MIN(IConnectinContext context,string field)
		{
			// Minimum over the whole table, with a null condition.
			return MIN(context,field,null);
		}
		
		/// <summary>
		/// 按条件返回MIN结果
		/// </summary>
		/// <param name="field">字段名</param>
		/// <param name="expression">条件</param>
		public static object MIN(string field,Expression expression)
		{
            // Opens its own context for the conditional MIN.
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
		/// 返回MIN结果
		/// </summary>
		/// <param name="field">字段名</param>
		public static object MIN(string field)
		{
            // Opens its own context for an unconditional MIN.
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
		/// <summary>
        /// 加载数据
		/// </summary>
        protected override void OnLoadData(IDataReader reader)
        {
		// Each column is read by its underscore alias from mSelectString. A NULL column is
		// skipped, so the property keeps the value it already had instead of receiving DBNull.
		// Each value goes through Convert and then through the property setter, so every loaded
		// field is also passed to EntityState.FieldChange.
		if (reader["_UserName"] != System.DBNull.Value)
			UserName = (string)Convert( typeof(string),reader["_UserName"]);
		if (reader["_UserPWD"] != System.DBNull.Value)
			UserPWD = (string)Convert( typeof(string),reader["_UserPWD"]);
		if (reader["_Sex"] != System.DBNull.Value)
			Sex = (string)Convert( typeof(string),reader["_Sex"]);
		if (reader["_BirthDate"] != System.DBNull.Value)
			BirthDate = (DateTime)Convert( typeof(DateTime),reader["_BirthDate"]);
		if (reader["_EMail"] != System.DBNull.Value)
			EMail = (string)Convert( typeof(string),reader["_EMail"]);
		// The unboxing casts to bool, int and DateTime succeed only if Convert returns exactly
		// that boxed type, which is why the target type is passed to it.
		if (reader["_Enabled"] != System.DBNull.Value)
			Enabled = (bool)Convert( typeof(bool),reader["_Enabled"]);
		if (reader["_FullName"] != System.DBNull.Value)
			FullName = (string)Convert( typeof(string),reader["_FullName"]);
		if (reader["_Country"] != System.DBNull.Value)
			Country = (string)Convert( typeof(string),reader["_Country"]);
		if (reader["_Region"] != System.DBNull.Value)
			Region = (string)Convert( typeof(string),reader["_Region"]);
		if (reader["_City"] != System.DBNull.Value)
			City = (string)Convert( typeof(string),reader["_City"]);
		if (reader["_Address"] != System.DBNull.Value)
			Address = (string)Convert( typeof(string),reader["_Address"]);
		if (reader["_ZipCode"] != System.DBNull.Value)
			ZipCode = (string)Convert( typeof(string),reader["_ZipCode"]);
		if (reader["_Phone"] != System.DBNull.Value)
			Phone = (string)Convert( typeof(string),reader["_Phone"]);
		if (reader["_UserType"] != System.DBNull.Value)
			UserType = (int)Convert( typeof(int),reader["_UserType"]);
		if (reader["_CreateDate"] != System.DBNull.Value)
			CreateDate = (DateTime)Convert( typeof(DateTime),reader["_CreateDate"]);
        }
		#endregion
		
		#region Delete Method
		
		/// <summary>
		/// 按条件删除记录
		/// </summary>
		/// <param name="expression">删除条件</param>
		public static void Delete(IConnectinContext context,Expression expression)
		{
			 // Removes the rows of [User] that the expression selects, through OnDelete, without
			 // loading them.
			 OnDelete(context,"[User]",expression);
		}
		
		/// <summary>
		/// 按条件删除记录
		/// </summary>
		/// <param name="expression">删除条件</param>
		public static void Delete(Expression expression)
		{
            // Opens a context for the delete and disposes it afterwards, and the catch passes any
            // failure back to the caller.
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
		
		#region Load Method
		/// <summary>
		/// 载入指定的记录
		/// </summary>

		public static User Load(IConnectinContext context,string id)
		{
			// Looks up the record using the UserName column as the key and id as its value. It
			// reuses the select text so that OnLoadData finds the aliased columns.
			return OnLoad<User>(context, mSelectString, "UserName", id);
			
		}
		
		/// <summary>
		/// 载入指定的记录
		/// </summary>

		public static User Load(string id)
		{
            // Opens and disposes a context around the keyed load; UserService.Load calls this
            // form.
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
		#endregion
		
		#region Save Method
		/// <summary>
		/// 保存当前对象
		/// </summary>
        public virtual void Save(IConnectinContext context)
		{
			// Collects the non-key columns. The key is kept apart and handed to OnSave separately,
			// so UserName never appears in this list.
			IList<Field> fieldAndValues = new List<Field>();

				// UserName is the key; it goes into its own Field carrying the object's current
				// value, with an empty GetValueBy and GetValueAfterInsert set to false.
				Field key = new Field();
				key.Name = "UserName";
				key.Value = this.UserName;
				key.GetValueBy = "";
				key.GetValueAfterInsert = false;
				
				// All fourteen other columns are added in the order the fields are declared, each
				// with the property's current value, whether or not it was changed.
				Field fieldOfUserPWD = new Field();
				fieldOfUserPWD.Name = "UserPWD";
				fieldOfUserPWD.Value = this.UserPWD;
				fieldAndValues.Add(fieldOfUserPWD);
				Field fieldOfSex = new Field();
				fieldOfSex.Name = "Sex";
				fieldOfSex.Value = this.Sex;
				fieldAndValues.Add(fieldOfSex);
				Field fieldOfBirthDate = new Field();
				fieldOfBirthDate.Name = "BirthDate";
				fieldOfBirthDate.Value = this.BirthDate;
				fieldAndValues.Add(fieldOfBirthDate);
				Field fieldOfEMail = new Field();
				fieldOfEMail.Name = "EMail";
				fieldOfEMail.Value = this.EMail;
				fieldAndValues.Add(fieldOfEMail);
				Field fieldOfEnabled = new Field();
				fieldOfEnabled.Name = "Enabled";
				fieldOfEnabled.Value = this.Enabled;
				fieldAndValues.Add(fieldOfEnabled);
				Field fieldOfFullName = new Field();
				fieldOfFullName.Name = "FullName";
				fieldOfFullName.Value = this.FullName;
				fieldAndValues.Add(fieldOfFullName);
				Field fieldOfCountry = new Field();
				fieldOfCountry.Name = "Country";
				fieldOfCountry.Value = this.Country;
				fieldAndValues.Add(fieldOfCountry);
				Field fieldOfRegion = new Field();
				fieldOfRegion.Name = "Region";
				fieldOfRegion.Value = this.Region;
				fieldAndValues.Add(fieldOfRegion);
				Field fieldOfCity = new Field();
				fieldOfCity.Name = "City";
				fieldOfCity.Value = this.City;
				fieldAndValues.Add(fieldOfCity);
				Field fieldOfAddress = new Field();
				fieldOfAddress.Name = "Address";
				fieldOfAddress.Value = this.Address;
				fieldAndValues.Add(fieldOfAddress);
				Field fieldOfZipCode = new Field();
				fieldOfZipCode.Name = "ZipCode";
				fieldOfZipCode.Value = this.ZipCode;
				fieldAndValues.Add(fieldOfZipCode);
				Field fieldOfPhone = new Field();
				fieldOfPhone.Name = "Phone";
				fieldOfPhone.Value = this.Phone;
				fieldAndValues.Add(fieldOfPhone);
				Field fieldOfUserType = new Field();
				fieldOfUserType.Name = "UserType";
				fieldOfUserType.Value = this.UserType;
				fieldAndValues.Add(fieldOfUserType);
				Field fieldOfCreateDate = new Field();
				fieldOfCreateDate.Name = "CreateDate";
				fieldOfCreateDate.Value = this.CreateDate;
				fieldAndValues.Add(fieldOfCreateDate);
				
			
			// OnSave receives the table name, the non-key fields and the key together.
			OnSave(context,"[User]", fieldAndValues, key);
			
			// After the save, key.Value is copied back into UserName as a string. This goes
			// through the setter, so FieldChange is called for UserName again.
			this.UserName = (string)Convert(typeof(string), key.Value);			
			
			

		}
		
		/// <summary>
		/// 保存当前对象
		/// </summary>
		public virtual void Save()
		{
            // Opens its own context for the save; UserService calls this form after every
            // successful change.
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


		#endregion
		
		#region Delete Method
		/// <summary>
		/// 删除当前记录
		/// </summary>
		public virtual void Delete(IConnectinContext context)
		{
			// Deletes only this object's row, matched on the UserName column with the current
			// UserName value. If UserName is changed before this call, a different row is
			// targeted.
			OnDeleteObject(context, "[User]","UserName",UserName);
		}
		
		/// <summary>
		/// 删除当前记录
		/// </summary>
		public virtual void Delete()
		{
            // Context-opening form of the instance delete.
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
		#endregion
		
	}
}
