/*
 * Maps rows of the [User] table to User objects and offers static query, aggregate and delete
 * helpers, plus instance save and delete. Reads use mSelectString, which gives every column an
 * alias with a leading underscore, and OnLoadData copies those aliased columns back into the
 * properties. Writes build a list of Field name/value pairs in Save, keep UserName apart as the
 * key, and pass both to OnSave. Most operations come in two forms: one takes an IConnectinContext
 * from the caller, and one opens DBContext.Context itself and disposes it in a finally block.
 * Property setters report each change to EntityState by column name.
 */
using System;
using System.Collections.Generic;
using Welnevik.Data;
using System.Data;
using Welnevik.Data.Tools;

namespace Welnevik.Users {
  /// <summary>
  /// Each column appears in five places that must stay in step: a FieldInfo, a property whose
  /// setter names the column, an alias in mSelectString, a read in OnLoadData and a Field in Save.
  /// A new column needs all five, or it will be missing from loads or from saves.
  /// </summary>
  [Serializable()]
  public class User : EntityBase {
    #region FieldDefine
		
	  /// <summary>
	  /// Each static FieldInfo pairs the bracketed table name with one column name. The column
	  /// strings are the same ones used in mSelectString, the setters and Save.
	  /// </summary>
	  public static FieldInfo userName = new FieldInfo("[User]", "UserName");
	  public static FieldInfo userPWD = new FieldInfo("[User]", "UserPWD");
	  public static FieldInfo sex = new FieldInfo("[User]", "Sex");
	  public static FieldInfo birthDate = new FieldInfo("[User]", "BirthDate");
	  public static FieldInfo eMail = new FieldInfo("[User]", "EMail");
	  public static FieldInfo enabled = new FieldInfo("[User]", "Enabled");
	  public static FieldInfo fullName = new FieldInfo("[User]", "FullName");
	  public static FieldInfo country = new FieldInfo("[User]", "Country");
	  public static FieldInfo region = new FieldInfo("[User]", "Region");
	  public static FieldInfo city = new FieldInfo("[User]", "City");
	  public static FieldInfo address = new FieldInfo("[User]", "Address");
	  public static FieldInfo zipCode = new FieldInfo("[User]", "ZipCode");
	  public static FieldInfo phone = new FieldInfo("[User]", "Phone");
	  public static FieldInfo userType = new FieldInfo("[User]", "UserType");
	  public static FieldInfo createDate = new FieldInfo("[User]", "CreateDate");
    #endregion

    #region Properties
		
	  private string mUserName;
	  /// <summary>
	  /// Every setter stores the value and then calls EntityState.FieldChange with the column name.
	  /// OnLoadData also assigns through these setters, so loading a row reaches FieldChange once
	  /// for each column that is not DBNull.
	  /// </summary>
	  public virtual string UserName {
	    get { return mUserName; }
	    set { 
			  mUserName = value;
			  EntityState.FieldChange("UserName");
			}
	  }
		
	  private string mUserPWD;
	  public virtual string UserPWD {
	    get { return mUserPWD; }
	    set { 
			  mUserPWD = value;
			  EntityState.FieldChange("UserPWD");
			}
	  }
		
	  private string mSex;
	  public virtual string Sex {
	    get { return mSex; }
	    set { 
			  mSex = value;
			  EntityState.FieldChange("Sex");
			}
	  }
		
	  /// <summary>
	  /// This is a non-nullable DateTime. If BirthDate is DBNull, OnLoadData skips it and the field
	  /// stays DateTime.MinValue, and Save then writes that value back.
	  /// </summary>
	  private DateTime mBirthDate;
	  public virtual DateTime BirthDate {
	    get { return mBirthDate; }
	    set { 
			  mBirthDate = value;
			  EntityState.FieldChange("BirthDate");
			}
	  }
		
	  private string mEMail;
	  public virtual string EMail {
	    get { return mEMail; }
	    set { 
			  mEMail = value;
			  EntityState.FieldChange("EMail");
			}
	  }
		
	  /// <summary>
	  /// If the column is DBNull the value stays false, so a loaded false cannot be told apart from
	  /// a missing value.
	  /// </summary>
	  private bool mEnabled;
	  public virtual bool Enabled {
	    get { return mEnabled; }
	    set { 
			  mEnabled = value;
			  EntityState.FieldChange("Enabled");
			}
	  }
		
	  private string mFullName;
	  public virtual string FullName {
	    get { return mFullName; }
	    set { 
			  mFullName = value;
			  EntityState.FieldChange("FullName");
			}
	  }
		
	  private string mCountry;
	  public virtual string Country {
	    get { return mCountry; }
	    set { 
			  mCountry = value;
			  EntityState.FieldChange("Country");
			}
	  }
		
	  private string mRegion;
	  public virtual string Region {
	    get { return mRegion; }
	    set { 
			  mRegion = value;
			  EntityState.FieldChange("Region");
			}
	  }
		
	  private string mCity;
	  public virtual string City {
	    get { return mCity; }
	    set { 
			  mCity = value;
			  EntityState.FieldChange("City");
			}
	  }
		
	  private string mAddress;
	  public virtual string Address {
	    get { return mAddress; }
	    set { 
			  mAddress = value;
			  EntityState.FieldChange("Address");
			}
	  }
		
	  private string mZipCode;
	  public virtual string ZipCode {
	    get { return mZipCode; }
	    set { 
			  mZipCode = value;
			  EntityState.FieldChange("ZipCode");
			}
	  }
		
	  private string mPhone;
	  public virtual string Phone {
	    get { return mPhone; }
	    set { 
			  mPhone = value;
			  EntityState.FieldChange("Phone");
			}
	  }
		
	  /// <summary>
	  /// A DBNull UserType leaves this at 0, the int default.
	  /// </summary>
	  private int mUserType;
	  public virtual int UserType {
	    get { return mUserType; }
	    set { 
			  mUserType = value;
			  EntityState.FieldChange("UserType");
			}
	  }
		
	  private DateTime mCreateDate;
	  public virtual DateTime CreateDate {
	    get { return mCreateDate; }
	    set { 
			  mCreateDate = value;
			  EntityState.FieldChange("CreateDate");
			}
	  }
    #endregion

    #region Referencing child objects
		
		
    #endregion

    #region Object factory methods
    /// <summary>
    /// Each column is aliased as _Column, for example UserName as _UserName. OnLoadData reads by
    /// these aliases, so renaming an alias here without changing the matching reader lookup breaks
    /// loading for that column.
    /// </summary>
    private static string mSelectString =
			"Select (UserName) as _UserName,(UserPWD) as _UserPWD,(Sex) as _Sex,(BirthDate) as _BirthDate,(EMail) as _EMail,(Enabled) as _Enabled,(FullName) as _FullName,(Country) as _Country,(Region) as _Region,(City) as _City,(Address) as _Address,(ZipCode) as _ZipCode,(Phone) as _Phone,(UserType) as _UserType,(CreateDate) as _CreateDate from [User]";
		/// <summary>
		/// This stays null and is passed as the group argument to every On* helper below, so no
		/// query here adds grouping.
		/// </summary>
		private static string mGroupString = null;
    #endregion

    #region Default Property
    /// <summary>
    /// The table name is padded with a space on each side, so it can be placed straight into SQL
    /// text without adding separators.
    /// </summary>
    public static string Table { get { return " [User] "; } }
    #endregion

    #region LINQ Methods
    /// <summary>
    /// All List overloads end here. The select string, the caller's filter, the Region paging
    /// argument and the OrderBy text go to OnList, with null grouping.
    /// </summary>
    public static IList<User> List(IConnectinContext context, Expression expression, Region region, string OrderBy) { return OnList<User>(context, mSelectString, expression, region, OrderBy, mGroupString); }
    public static IList<User> List(IConnectinContext context, Expression expression) { return List(context, expression, null, null); }
    /// <summary>
    /// Context-less overloads all follow this pattern: they take DBContext.Context, call the
    /// overload that takes a context, and dispose the context in finally whether the call returns
    /// or throws. Callers who need several operations on one context should use the overloads that
    /// take a context and dispose it themselves.
    /// </summary>
    public static IList<User> List(Expression expression, Region region, string OrderBy) 
			{ 
				IConnectinContext context = DBContext.Context;
				try 
         { return List(context, expression, region, OrderBy); }
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    public static IList<User> List(Expression expression) 
			{ 
				IConnectinContext context = DBContext.Context;
				try 
         { return List(context, expression, null, null); }
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    /// <summary>
    /// ListFirst uses the same select string as List but returns a single User through OnListFirst.
    /// It takes no Region argument.
    /// </summary>
    public static User ListFirst(IConnectinContext context, Expression expression, string OrderBy) { return OnListFirst<User>(context, mSelectString, expression, OrderBy, mGroupString); }
    public static User ListFirst(IConnectinContext context, Expression expression) { return ListFirst(context, expression, null); }
    public static User ListFirst(Expression expression, string OrderBy) 
			{ 
				IConnectinContext context = DBContext.Context;
				try 
         { return ListFirst(context, expression, OrderBy); }
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    public static User ListFirst(Expression expression) 
			{ 
				IConnectinContext context = DBContext.Context;
				try 
         { return ListFirst(context, expression, null); }
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    /// <summary>
    /// Count passes the table name rather than mSelectString, because it needs only the filter and
    /// not the column list.
    /// </summary>
    public static int Count(IConnectinContext context, Expression expression) { return OnCount(context, "[User]", expression, mGroupString); }
    public static int Count(Expression expression) 
			{ 
				IConnectinContext context = DBContext.Context;
				try 
         { return Count(context, expression); }
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    /// <summary>
    /// AVG and SUM expose a DISTINCT flag. The field name is passed as given to OnAggregation with
    /// the function name "AVG", and the result is returned as an untyped object. The overloads
    /// without an expression pass null.
    /// </summary>
    public static object AVG(IConnectinContext context, string field, bool DISTINCT, Expression expression) { return OnAggregation(context, "[User]", "AVG", field, DISTINCT, expression, mGroupString); }
    public static object AVG(IConnectinContext context, string field, Expression expression) { return AVG(context, field, false, expression); }
    public static object AVG(IConnectinContext context, string field) { return AVG(context, field, false, null); }
    public static object AVG(IConnectinContext context, string field, bool DISTINCT) { return AVG(context, field, DISTINCT, null); }
    public static object AVG(string field, bool DISTINCT, Expression expression) 
			{ 
				IConnectinContext context = DBContext.Context;
				try 
         { return AVG(context, field, DISTINCT, expression); }
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    public static object AVG(string field, Expression expression) 
			{ 
				IConnectinContext context = DBContext.Context;
				try 
         { return AVG(context, field, false, expression); }
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    public static object AVG(string field) 
			{ 
				IConnectinContext context = DBContext.Context;
				try 
         { return AVG(context, field, false, null); }
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    public static object AVG(string field, bool DISTINCT) 
			{ 
				IConnectinContext context = DBContext.Context;
				try 
         { return AVG(context, field, DISTINCT, null); }
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    /// <summary>
    /// Same routing as AVG, but with the function name "SUM".
    /// </summary>
    public static object SUM(IConnectinContext context, string field, bool DISTINCT, Expression expression) { return OnAggregation(context, "[User]", "SUM", field, DISTINCT, expression, mGroupString); }
    public static object SUM(IConnectinContext context, string field, Expression expression) { return SUM(context, field, false, expression); }
    public static object SUM(IConnectinContext context, string field) { return SUM(context, field, false, null); }
    public static object SUM(IConnectinContext context, string field, bool DISTINCT) { return SUM(context, field, DISTINCT, null); }
    public static object SUM(string field, bool DISTINCT, Expression expression) 
			{ 
				IConnectinContext context = DBContext.Context;
				try 
         { return SUM(context, field, DISTINCT, expression); }
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    public static object SUM(string field, Expression expression) 
			{ 
				IConnectinContext context = DBContext.Context;
				try 
         { return SUM(context, field, false, expression); }
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    public static object SUM(string field) 
			{ 
				IConnectinContext context = DBContext.Context;
				try 
         { return SUM(context, field, false, null); }
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    public static object SUM(string field, bool DISTINCT) 
			{ 
				IConnectinContext context = DBContext.Context;
				try 
         { return SUM(context, field, DISTINCT, null); }
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    /// <summary>
    /// MAX and MIN have no DISTINCT overloads and always pass false for it.
    /// </summary>
    public static object MAX(IConnectinContext context, string field, Expression expression) { return OnAggregation(context, "[User]", "MAX", field, false, expression, mGroupString); }
    public static object MAX(IConnectinContext context, string field) { return MAX(context, field, null); }
    public static object MAX(string field, Expression expression) 
			{ 
				IConnectinContext context = DBContext.Context;
				try 
         { return MAX(context, field, expression); }
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    public static object MAX(string field) 
			{ 
				IConnectinContext context = DBContext.Context;
				try 
         { return MAX(context, field, null); }
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    public static object MIN(IConnectinContext context, string field, Expression expression) { return OnAggregation(context, "[User]", "MIN", field, false, expression, mGroupString); }
    public static object MIN(IConnectinContext context, string field) { return MIN(context, field, null); }
    public static object MIN(string field, Expression expression) 
			{ 
				IConnectinContext context = DBContext.Context;
				try 
         { return MIN(context, field, expression); }
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    public static object MIN(string field) 
			{ 
				IConnectinContext context = DBContext.Context;
				try 
         { return MIN(context, field, null); }
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    /// <summary>
    /// Each aliased column is copied into its property only when it is not DBNull, and Convert
    /// coerces the raw reader value to the property's type first. Skipped columns keep whatever
    /// value the object already had.
    /// </summary>
    protected override void OnLoadData(IDataReader reader) {
		  if (reader["_UserName"] != DBNull.Value) UserName = (string)Convert(typeof(string), reader["_UserName"]);
		  if (reader["_UserPWD"] != DBNull.Value) UserPWD = (string)Convert(typeof(string), reader["_UserPWD"]);
		  if (reader["_Sex"] != DBNull.Value) Sex = (string)Convert(typeof(string), reader["_Sex"]);
		  // Example: a row with BirthDate NULL fails this test, so BirthDate is not assigned and
		  // FieldChange is not called for it.
		  if (reader["_BirthDate"] != DBNull.Value) BirthDate = (DateTime)Convert(typeof(DateTime), reader["_BirthDate"]);
		  if (reader["_EMail"] != DBNull.Value) EMail = (string)Convert(typeof(string), reader["_EMail"]);
		  if (reader["_Enabled"] != DBNull.Value) Enabled = (bool)Convert(typeof(bool), reader["_Enabled"]);
		  if (reader["_FullName"] != DBNull.Value) FullName = (string)Convert(typeof(string), reader["_FullName"]);
		  if (reader["_Country"] != DBNull.Value) Country = (string)Convert(typeof(string), reader["_Country"]);
		  if (reader["_Region"] != DBNull.Value) Region = (string)Convert(typeof(string), reader["_Region"]);
		  if (reader["_City"] != DBNull.Value) City = (string)Convert(typeof(string), reader["_City"]);
		  if (reader["_Address"] != DBNull.Value) Address = (string)Convert(typeof(string), reader["_Address"]);
		  if (reader["_ZipCode"] != DBNull.Value) ZipCode = (string)Convert(typeof(string), reader["_ZipCode"]);
		  if (reader["_Phone"] != DBNull.Value) Phone = (string)Convert(typeof(string), reader["_Phone"]);
		  if (reader["_UserType"] != DBNull.Value) UserType = (int)Convert(typeof(int), reader["_UserType"]);
		  if (reader["_CreateDate"] != DBNull.Value) CreateDate = (DateTime)Convert(typeof(DateTime), reader["_CreateDate"]);
    }
    /// <summary>
    /// Deletes every [User] row matching the expression. A null expression is handed to OnDelete
    /// unchanged.
    /// </summary>
    public static void Delete(IConnectinContext context, Expression expression) { OnDelete(context, "[User]", expression); }
    public static void Delete(Expression expression)
      {
				IConnectinContext context = DBContext.Context;
				try {
          Delete(context, expression);
				}
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    /// <summary>
    /// Load looks the row up by the UserName column, so id is a user name and not a numeric key.
    /// </summary>
    public static User Load(IConnectinContext context, string id) { return OnLoad<User>(context, mSelectString, "UserName", id); }
    public static User Load(string id) 
			{ 
				IConnectinContext context = DBContext.Context;
				try 
         { return Load(context, id); }
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    /// <summary>
    /// Collects every column except the key into fields and sends them, with the key, to OnSave
    /// against [User]. Property values are read at call time, so unset DateTime, bool and int
    /// properties are saved as their defaults.
    /// </summary>
    public virtual void Save(IConnectinContext context) {
			IList<Field> fields = new List<Field>();
			// UserName is the key. It is built as a separate Field and never added to fields, so
			// it goes to OnSave only through the key argument.
			Field key = new Field();
			key.Name = "UserName";
			key.Value = UserName;
			// The key has an empty GetValueBy and GetValueAfterInsert set to false. Its Value is
			// the current UserName.
			key.GetValueBy = "";
			key.GetValueAfterInsert = false;
			// The single variable item is reassigned to a fresh Field before each column. Each
			// Field is added before the next one is created, so every entry in fields is a
			// distinct object.
			Field item = new Field();
			item.Name = "UserPWD";
			item.Value = UserPWD;
			fields.Add(item);
			item = new Field();
			item.Name = "Sex";
			item.Value = Sex;
			fields.Add(item);
			item = new Field();
			item.Name = "BirthDate";
			item.Value = BirthDate;
			fields.Add(item);
			item = new Field();
			item.Name = "EMail";
			item.Value = EMail;
			fields.Add(item);
			item = new Field();
			item.Name = "Enabled";
			item.Value = Enabled;
			fields.Add(item);
			item = new Field();
			item.Name = "FullName";
			item.Value = FullName;
			fields.Add(item);
			item = new Field();
			item.Name = "Country";
			item.Value = Country;
			fields.Add(item);
			item = new Field();
			item.Name = "Region";
			item.Value = Region;
			fields.Add(item);
			item = new Field();
			item.Name = "City";
			item.Value = City;
			fields.Add(item);
			item = new Field();
			item.Name = "Address";
			item.Value = Address;
			fields.Add(item);
			item = new Field();
			item.Name = "ZipCode";
			item.Value = ZipCode;
			fields.Add(item);
			item = new Field();
			item.Name = "Phone";
			item.Value = Phone;
			fields.Add(item);
			item = new Field();
			item.Name = "UserType";
			item.Value = UserType;
			fields.Add(item);
			item = new Field();
			item.Name = "CreateDate";
			item.Value = CreateDate;
			fields.Add(item);
			// OnSave receives the key Field object itself, not a copy of its value, so any value
			// it writes into key.Value is visible on the next line.
			OnSave(context, "[User]", fields, key);
			// UserName is read back from key.Value after the save. Because this goes through the
			// setter, it also reports UserName to EntityState.FieldChange.
			UserName = (string)Convert(typeof(string), key.Value);
    }
    /// <summary>
    /// Saves with a context it opens itself and disposes afterwards, so the save does not share a
    /// context with any other call.
    /// </summary>
    public virtual void Save() 
			{ 
				IConnectinContext context = DBContext.Context;
				try { 
					Save(context); 
				}
				catch (Exception ex) { throw ex; }
				finally { context.Dispose(); }
			}
    /// <summary>
    /// Deletes the single row whose UserName equals this object's UserName. The object's property
    /// values are left as they are.
    /// </summary>
    public virtual void Delete(IConnectinContext context) { OnDeleteObject(context, "[User]", "UserName", UserName);}
    public virtual void Delete() 
      { 
        IConnectinContext context = DBContext.Context;
        // The this-qualified call picks the instance overload that takes a context, not the static
        // Delete(Expression).
        try { this.Delete(context); }
        catch (Exception e) { throw e; }
        finally { context.Dispose(); }
      }
    #endregion

  }
}
