/*
 * Maps the Orders and Employees tables onto two entity classes built on EntityBase. Each class
 * pairs change-tracked instance properties for one row with static list, count, aggregate, load
 * and delete helpers. Every static operation has an overload that takes an IConnectinContext and
 * forwards to an EntityBase helper, and another that opens DBContext.Context, calls the first and
 * disposes that context in a finally block. Rows are read through a fixed SELECT whose column
 * aliases carry a leading underscore, and OnLoadData reads those same aliases back, so the two
 * must change together. Save gathers the non-key properties into Field objects, passes the key
 * separately to OnSave, then copies the key value back onto the entity.
 */
using System;
using System.Data;
using System.Text;
using System.Data.Common;
using System.Collections;
using System.Collections.Generic;
using Welnevik.Data;

namespace Welnevik.Data.TestCase 
{
	/// <summary>
	/// Holds one row of Orders. The Serializable attribute covers the instance backing fields; the
	/// static FieldInfo members, SQL text and helpers are shared by every instance and are not part
	/// of the serialized state.
	/// </summary>
	[Serializable]
	public class Order : EntityBase
	{
		/// <summary>
		/// Leaves every backing field at its CLR default: 0 for the ints and the decimal, null for
		/// CustomerID and DateTime.MinValue for the dates.
		/// </summary>
		public Order() { }

		
		/// <summary>
		/// Each FieldInfo pairs the table name Orders with one column name. The same column strings
		/// appear in mSelectString, in the FieldChange calls and in Save, so renaming a column
		/// means changing every one of those places.
		/// </summary>
		public static FieldInfo orderID = new FieldInfo("Orders", "OrderID") ;
		public static FieldInfo customerID = new FieldInfo("Orders", "CustomerID") ;
		public static FieldInfo employeeID = new FieldInfo("Orders", "EmployeeID") ;
		public static FieldInfo orderDate = new FieldInfo("Orders", "OrderDate") ;
		public static FieldInfo requiredDate = new FieldInfo("Orders", "RequiredDate") ;
		public static FieldInfo shippedDate = new FieldInfo("Orders", "ShippedDate") ;
		public static FieldInfo shipVia = new FieldInfo("Orders", "ShipVia") ;
		public static FieldInfo freight = new FieldInfo("Orders", "Freight") ;
	
		/// <summary>
		/// The backing fields are assigned only inside the property setters in this class, so every
		/// write, including those made while loading and saving, also reaches
		/// EntityState.FieldChange.
		/// </summary>
		private int mOrderID;
		private string mCustomerID;
		private int mEmployeeID;
		private System.DateTime mOrderDate;
		private System.DateTime mRequiredDate;
		private System.DateTime mShippedDate;
		private int mShipVia;
		private decimal mFreight;
		
		/// <summary>
		/// OrderID is the key. Save passes it as keyField rather than in the fields list, Load and
		/// the instance Delete match on it, and Save overwrites it with whatever OnSave leaves in
		/// keyField.Value.
		/// </summary>
		public virtual int OrderID
		{
			get
			{
				return this.mOrderID;
			}
			set
			{
				// The value is stored before FieldChange is called, and the name passed is the
				// same column name used in mSelectString and Save.
				this.mOrderID = value;
				this.EntityState.FieldChange("OrderID");
			}
		}
		
		public virtual string CustomerID
		{
			get
			{
				return this.mCustomerID;
			}
			set
			{
				// CustomerID is the only reference-typed property of Order, so it can hold null.
				// OnLoadData skips it when the column is NULL, and Save passes whatever it holds,
				// null included.
				this.mCustomerID = value;
				this.EntityState.FieldChange("CustomerID");
			}
		}
		
		public virtual int EmployeeID
		{
			get
			{
				return this.mEmployeeID;
			}
			set
			{
				this.mEmployeeID = value;
				this.EntityState.FieldChange("EmployeeID");
			}
		}
		
		public virtual System.DateTime OrderDate
		{
			get
			{
				return this.mOrderDate;
			}
			set
			{
				this.mOrderDate = value;
				this.EntityState.FieldChange("OrderDate");
			}
		}
		
		public virtual System.DateTime RequiredDate
		{
			get
			{
				return this.mRequiredDate;
			}
			set
			{
				this.mRequiredDate = value;
				this.EntityState.FieldChange("RequiredDate");
			}
		}
		
		public virtual System.DateTime ShippedDate
		{
			get
			{
				return this.mShippedDate;
			}
			set
			{
				// ShippedDate is a non-nullable DateTime. A NULL column leaves the previous value
				// in place on load (DateTime.MinValue on a new instance), and Save sends that
				// DateTime, not a NULL.
				this.mShippedDate = value;
				this.EntityState.FieldChange("ShippedDate");
			}
		}
		
		public virtual int ShipVia
		{
			get
			{
				return this.mShipVia;
			}
			set
			{
				this.mShipVia = value;
				this.EntityState.FieldChange("ShipVia");
			}
		}
		
		public virtual decimal Freight
		{
			get
			{
				return this.mFreight;
			}
			set
			{
				this.mFreight = value;
				this.EntityState.FieldChange("Freight");
			}
		}
		
		/// <summary>
		/// Returns the table name with a leading and a trailing space. The query helpers in this
		/// class do not use it; they pass the bare literal "Orders".
		/// </summary>
		public static string Table
		{
			get
			{
				return " Orders " ;
			}
		}
		
		/// <summary>
		/// The literals are joined at compile time, so the split "_Shipp" + "edDate" still yields
		/// the alias _ShippedDate. Each alias is the column name prefixed with an underscore, which
		/// is what OnLoadData looks up, and List, ListFirst and Load all reuse this text.
		/// </summary>
		private static string mSelectString = "Select (OrderID) as _OrderID,(CustomerID) as _CustomerID,(EmployeeID) as _EmployeeID," + 
			"(OrderDate) as _OrderDate,(RequiredDate) as _RequiredDate,(ShippedDate) as _Shipp" + 
			"edDate,(ShipVia) as _ShipVia,(Freight) as _Freight from Orders"; 
		 
		/// <summary>
		/// Holds null and is never reassigned here; it is forwarded unchanged to OnList,
		/// OnListFirst, OnCount and OnAggregation.
		/// </summary>
		private static string mGroupString = null ;	
		
		/// <summary>
		/// Forwards the select text, filter, region and ordering to OnList&lt;Order&gt;. The caller
		/// owns the context; this overload never disposes it, so several calls can share one
		/// context.
		/// </summary>
		public static IList<Order> List(IConnectinContext context, 
			Expression expression, 
			Region region, 
			string OrderBy) 
		{
			return OnList<Order>(context
			, mSelectString
			,expression
			,region
			,OrderBy, mGroupString);
		}
		
		/// <summary>
		/// Shorthand that passes null for both region and OrderBy.
		/// </summary>
		public static IList<Order> List(IConnectinContext context, 
		Expression expression) 
		{ 
			return List(context, expression, null, null); 
		}
		
		public static IList<Order> List(Expression expression, 
			Region region, 
			string OrderBy) 
		{
			// Takes a context from DBContext.Context, and the finally block disposes it whether
			// the inner List returns or throws. The returned list is therefore handed back after
			// that context is gone.
			IConnectinContext context = DBContext.Context;
			try{
				return List(context, expression, region, OrderBy);   
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}
		
		
		public static IList<Order> List(Expression expression) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return List(context, expression, null, null); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}
		/// <summary>
		/// Uses the same select text and group string as List, but goes through
		/// OnListFirst&lt;Order&gt; and takes no region. The shorter overloads pass a null OrderBy.
		/// </summary>
		public static Order ListFirst(IConnectinContext context, 
			Expression expression, 
			string OrderBy) 
		{
			return OnListFirst<Order>(context
			, mSelectString
			, expression
			, OrderBy, mGroupString);
		}
		
		public static Order ListFirst(IConnectinContext context, 
		Expression expression) 
		{
			return ListFirst(context, expression, null); 
		}
		
		public static Order ListFirst(Expression expression, 
			string OrderBy) 
		{
			IConnectinContext context = DBContext.Context;
			try{
				return ListFirst(context, expression, OrderBy);   
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}
		
		public static Order ListFirst(Expression expression) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return ListFirst(context, expression, null); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}		
		/// <summary>
		/// Unlike List, Count gives OnCount the table name instead of mSelectString, so the aliased
		/// column list plays no part in counting.
		/// </summary>
		public static int Count(IConnectinContext context, 
			Expression expression) 
		{
			return OnCount(context, "Orders", expression, mGroupString);
		}

		public static int Count(Expression expression) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return Count(context, expression);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}


		/// <summary>
		/// Passes the SQL function name "AVG" as a string to OnAggregation, together with the
		/// caller's column name and DISTINCT flag. The result comes back as object, so callers must
		/// cast or convert it themselves.
		/// </summary>
		public static object AVG(IConnectinContext context, 
		string @field, 
		bool DISTINCT, 
		Expression expression) 
		{
			return OnAggregation(context, "Orders", "AVG", field, DISTINCT, expression, mGroupString);
		}

		/// <summary>
		/// The shorter AVG overloads fill in the defaults: AVG(context, "Freight") becomes
		/// AVG(context, "Freight", false, null).
		/// </summary>
		public static object AVG(IConnectinContext context, 
		string @field, 
		Expression expression) 
		{ 
			return AVG(context, field, false, expression); 
		}

		public static object AVG(IConnectinContext context, 
		string @field) 
		{ 
			return AVG(context, field, false, null); 
		}

		public static object AVG(IConnectinContext context, 
		string @field, 
		bool DISTINCT) 
		{ 
			return AVG(context, field, DISTINCT, null); 
		}


		public static object AVG(string @field, 
		bool DISTINCT, 
		Expression expression) 
		{
			// The context-less AVG overloads each open their own context, call the matching
			// context overload and dispose the context in finally.
			IConnectinContext context = DBContext.Context;
			try{
				return AVG(context, field, DISTINCT, expression);
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		public static object AVG(string @field, Expression expression) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return AVG(context, field, false, expression); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		public static object AVG(string @field) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return AVG(context, field, false, null); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		public static object AVG(string @field, bool DISTINCT) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return AVG(context, field, DISTINCT, null); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		/// <summary>
		/// Mirrors AVG with the function name "SUM". The shorter SUM overloads apply the same
		/// DISTINCT = false and expression = null defaults.
		/// </summary>
		public static object SUM(IConnectinContext context, 
		string @field, 
		bool DISTINCT, 
		Expression expression) 
		{
			return OnAggregation(context, "Orders", "SUM", field, DISTINCT, expression, mGroupString);
		}

		public static object SUM(IConnectinContext context, 
		string @field, 
		Expression expression) 
		{ 
			return SUM(context, field, false, expression); 
		}

		public static object SUM(IConnectinContext context, 
		string @field) 
		{ 
			return SUM(context, field, false, null); 
		}

		public static object SUM(IConnectinContext context, 
		string @field, 
		bool DISTINCT) 
		{ 
			return SUM(context, field, DISTINCT, null); 
		}


		public static object SUM(string @field, 
		bool DISTINCT, 
		Expression expression) 
		{
			IConnectinContext context = DBContext.Context;
			try{
				return SUM(context, field, DISTINCT, expression);
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		public static object SUM(string @field, Expression expression) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return SUM(context, field, false, expression); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		public static object SUM(string @field) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return SUM(context, field, false, null); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		public static object SUM(string @field, bool DISTINCT) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return SUM(context, field, DISTINCT, null); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		/// <summary>
		/// MAX and MIN hard-code DISTINCT as false and offer no DISTINCT parameter; otherwise they
		/// follow the same path through OnAggregation.
		/// </summary>
		public static object MAX(IConnectinContext context, 
		string @field, 
		Expression expression) 
		{
			return OnAggregation(context, "Orders", "MAX", field, false, expression, mGroupString);
		}

		public static object MAX(IConnectinContext context, 
		string @field) 
		{ 
			return MAX(context, field, null); 
		}

		public static object MAX(string @field, Expression expression) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return MAX(context, field, expression); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		public static object MAX(string @field) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return MAX(context, field, null); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		/// <summary>
		/// Passes the function name "MIN" to OnAggregation; the two-argument overload supplies a
		/// null expression.
		/// </summary>
		public static object MIN(IConnectinContext context, 
		string @field, 
		Expression expression) 
		{
			return OnAggregation(context, "Orders", "MIN", field, false, expression, mGroupString);
		}

		public static object MIN(IConnectinContext context, 
		string @field) 
		{ 
			return MIN(context, field, null); 
		}

		public static object MIN(string @field, Expression expression) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return MIN(context, field, expression); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		public static object MIN(string @field) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return MIN(context, field, null); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}
		
		/// <summary>
		/// Copies one reader row into this entity by alias. Each column is compared with
		/// DBNull.Value first, so a NULL never reaches Convert or the cast. Assignments go through
		/// the properties, so every loaded value also triggers FieldChange.
		/// </summary>
		protected override void OnLoadData(IDataReader reader)
		{
			if(reader["_OrderID"] != DBNull.Value)
			{
				// Convert runs before the cast, so the provider's column type need not be exactly
				// int. Unboxing a boxed long straight to int, for example, would throw
				// InvalidCastException.
				this.OrderID =(int) base.Convert(typeof(int), reader["_OrderID"]);
			}
			if(reader["_CustomerID"] != DBNull.Value)
			{
				this.CustomerID =(string) base.Convert(typeof(string), reader["_CustomerID"]);
			}
			if(reader["_EmployeeID"] != DBNull.Value)
			{
				this.EmployeeID =(int) base.Convert(typeof(int), reader["_EmployeeID"]);
			}
			if(reader["_OrderDate"] != DBNull.Value)
			{
				this.OrderDate =(System.DateTime) base.Convert(typeof(System.DateTime), reader["_OrderDate"]);
			}
			if(reader["_RequiredDate"] != DBNull.Value)
			{
				this.RequiredDate =(System.DateTime) base.Convert(typeof(System.DateTime), reader["_RequiredDate"]);
			}
			if(reader["_ShippedDate"] != DBNull.Value)
			{
				this.ShippedDate =(System.DateTime) base.Convert(typeof(System.DateTime), reader["_ShippedDate"]);
			}
			if(reader["_ShipVia"] != DBNull.Value)
			{
				this.ShipVia =(int) base.Convert(typeof(int), reader["_ShipVia"]);
			}
			if(reader["_Freight"] != DBNull.Value)
			{
				// Freight goes through the same Convert-then-unbox step with decimal as the target
				// type.
				this.Freight =(decimal) base.Convert(typeof(decimal), reader["_Freight"]);
			}
		}
		
		/// <summary>
		/// Deletes by filter: it passes the table name and the caller's expression to OnDelete and
		/// does not touch any loaded entity.
		/// </summary>
		public static void Delete(IConnectinContext context,
		Expression expression) 
		{ 
			OnDelete(context, "Orders", expression);
		}
		
		public static void Delete(Expression expression) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				Delete(context, expression);
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}
		
		/// <summary>
		/// Looks up one row by key, passing the shared select text, the key column name "OrderID"
		/// and the id to OnLoad&lt;Order&gt;.
		/// </summary>
		public static Order Load(IConnectinContext context,
		int id) 
		{ 
			return OnLoad<Order>(context, mSelectString, "OrderID", id);
		}
		
		public static Order Load(int id) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return Load(context, id);
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}
		
				
		/// <summary>
		/// Builds one Field per non-key column, in the order CustomerID, EmployeeID, OrderDate,
		/// RequiredDate, ShippedDate, ShipVia, Freight, and hands them to OnSave together with a
		/// separate key Field.
		/// </summary>
		public virtual void Save(IConnectinContext context)
		{
			IList<Field> fields = new List<Field>();
			// The key Field is built on its own and never added to fields. It carries the current
			// OrderID plus a query text and an after-insert flag for OnSave.
			Field keyField = new Field();
			keyField.Name = "OrderID";
			keyField.Value = this.OrderID;
			keyField.GetValueBy = "SELECT @@IDENTITY " ;
			keyField.GetValueAfterInsert = true;
			// A single local is reused, but each block allocates a new Field before filling it, so
			// every list entry is a distinct object.
			Field field = new Field();
			field.Name = "CustomerID";
			field.Value = this.CustomerID;
			fields.Add(field);
			
			field = new Field();
			field.Name = "EmployeeID";
			field.Value = this.EmployeeID;
			fields.Add(field);
			
			field = new Field();
			field.Name = "OrderDate";
			field.Value = this.OrderDate;
			fields.Add(field);
			
			field = new Field();
			field.Name = "RequiredDate";
			field.Value = this.RequiredDate;
			fields.Add(field);
			
			field = new Field();
			field.Name = "ShippedDate";
			field.Value = this.ShippedDate;
			fields.Add(field);
			
			field = new Field();
			field.Name = "ShipVia";
			field.Value = this.ShipVia;
			fields.Add(field);
			
			field = new Field();
			field.Name = "Freight";
			field.Value = this.Freight;
			fields.Add(field);
			
			base.OnSave(context, "Orders", fields, keyField);
			// Whatever OnSave leaves in keyField.Value is converted and written back through the
			// setter; a boxed decimal 11078 becomes the int 11078. If OnSave leaves the value
			// untouched, OrderID is simply reassigned its own value.
			this.OrderID = (int)base.Convert(typeof(int), keyField.Value);
		}

		public virtual void Save()
		{
			// Opens a context from DBContext.Context for one save and disposes it in finally, even
			// when OnSave throws.
			IConnectinContext context = DBContext.Context;
			try{
				Save(context);
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}
		
		/// <summary>
		/// Deletes the row whose OrderID equals this entity's current key, through OnDeleteObject.
		/// The other properties are not consulted, so an unsaved entity deletes whatever row
		/// matches its key value, which is 0 by default.
		/// </summary>
		public virtual void Delete(IConnectinContext context)
		{
			base.OnDeleteObject(context, "Orders", "OrderID", this.OrderID);
		}

		public virtual void Delete()
		{
			// Same ownership pattern as Save(): the context is created here and disposed in
			// finally.
			IConnectinContext context = DBContext.Context;
			try{
				Delete(context);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}
		
	}
	
	/// <summary>
	/// Holds one row of Employees and follows the same layout as Order: FieldInfo columns,
	/// change-tracked properties, a shared aliased select, static query and aggregate helpers, and
	/// key-based Load, Save and Delete.
	/// </summary>
	[Serializable]
	public class Employee : EntityBase
	{
		public Employee() { }

		
		/// <summary>
		/// Each FieldInfo pairs the table name Employees with one column name, matching the names
		/// used in mSelectString, FieldChange and Save.
		/// </summary>
		public static FieldInfo employeeID = new FieldInfo("Employees", "EmployeeID") ;
		public static FieldInfo firstName = new FieldInfo("Employees", "FirstName") ;
		public static FieldInfo lastName = new FieldInfo("Employees", "LastName") ;
		public static FieldInfo country = new FieldInfo("Employees", "Country") ;
		public static FieldInfo reportsTo = new FieldInfo("Employees", "ReportsTo") ;
	
		private int mEmployeeID;
		private string mFirstName;
		private string mLastName;
		private string mCountry;
		private int mReportsTo;
		
		/// <summary>
		/// EmployeeID is the key: Load and the instance Delete match on it, and Save passes it as
		/// keyField and then overwrites it.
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
				this.EntityState.FieldChange("EmployeeID");
			}
		}
		
		public virtual string FirstName
		{
			get
			{
				return this.mFirstName;
			}
			set
			{
				this.mFirstName = value;
				this.EntityState.FieldChange("FirstName");
			}
		}
		
		public virtual string LastName
		{
			get
			{
				return this.mLastName;
			}
			set
			{
				this.mLastName = value;
				this.EntityState.FieldChange("LastName");
			}
		}
		
		public virtual string Country
		{
			get
			{
				return this.mCountry;
			}
			set
			{
				this.mCountry = value;
				this.EntityState.FieldChange("Country");
			}
		}
		
		/// <summary>
		/// ReportsTo is an int, so a NULL column leaves the previous value on load (0 on a new
		/// instance), and Save writes that int back.
		/// </summary>
		public virtual int ReportsTo
		{
			get
			{
				return this.mReportsTo;
			}
			set
			{
				this.mReportsTo = value;
				this.EntityState.FieldChange("ReportsTo");
			}
		}
		
		/// <summary>
		/// Returns the padded table name " Employees "; the helpers below pass the bare "Employees"
		/// literal instead.
		/// </summary>
		public static string Table
		{
			get
			{
				return " Employees " ;
			}
		}
		
		/// <summary>
		/// The compile-time join of "(C" and "ountry)" yields "(Country)". The aliases again carry
		/// a leading underscore and must match the names read in OnLoadData.
		/// </summary>
		private static string mSelectString = "Select (EmployeeID) as _EmployeeID,(FirstName) as _FirstName,(LastName) as _LastName,(C" + 
			"ountry) as _Country,(ReportsTo) as _ReportsTo from Employees"; 
		 
		/// <summary>
		/// Holds null and is forwarded unchanged to every list, count and aggregate helper in this
		/// class.
		/// </summary>
		private static string mGroupString = null ;	
		
		public static IList<Employee> List(IConnectinContext context, 
			Expression expression, 
			Region region, 
			string OrderBy) 
		{
			// Forwards to OnList<Employee> with the shared select text. The caller keeps ownership
			// of the context.
			return OnList<Employee>(context
			, mSelectString
			,expression
			,region
			,OrderBy, mGroupString);
		}
		
		public static IList<Employee> List(IConnectinContext context, 
		Expression expression) 
		{ 
			return List(context, expression, null, null); 
		}
		
		public static IList<Employee> List(Expression expression, 
			Region region, 
			string OrderBy) 
		{
			// Creates and disposes its own context around the context overload, so the list is
			// returned after that context has been disposed.
			IConnectinContext context = DBContext.Context;
			try{
				return List(context, expression, region, OrderBy);   
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}
		
		
		public static IList<Employee> List(Expression expression) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return List(context, expression, null, null); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}
		public static Employee ListFirst(IConnectinContext context, 
			Expression expression, 
			string OrderBy) 
		{
			// Uses the same select text through OnListFirst<Employee>; the shorter overloads pass
			// a null OrderBy.
			return OnListFirst<Employee>(context
			, mSelectString
			, expression
			, OrderBy, mGroupString);
		}
		
		public static Employee ListFirst(IConnectinContext context, 
		Expression expression) 
		{
			return ListFirst(context, expression, null); 
		}
		
		public static Employee ListFirst(Expression expression, 
			string OrderBy) 
		{
			IConnectinContext context = DBContext.Context;
			try{
				return ListFirst(context, expression, OrderBy);   
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}
		
		public static Employee ListFirst(Expression expression) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return ListFirst(context, expression, null); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}		
		public static int Count(IConnectinContext context, 
			Expression expression) 
		{
			// Counts against the bare table name rather than the aliased select text.
			return OnCount(context, "Employees", expression, mGroupString);
		}

		public static int Count(Expression expression) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return Count(context, expression);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}


		public static object AVG(IConnectinContext context, 
		string @field, 
		bool DISTINCT, 
		Expression expression) 
		{
			// Passes "AVG", the column name and the DISTINCT flag to OnAggregation and returns the
			// result as an object.
			return OnAggregation(context, "Employees", "AVG", field, DISTINCT, expression, mGroupString);
		}

		public static object AVG(IConnectinContext context, 
		string @field, 
		Expression expression) 
		{ 
			return AVG(context, field, false, expression); 
		}

		public static object AVG(IConnectinContext context, 
		string @field) 
		{ 
			return AVG(context, field, false, null); 
		}

		public static object AVG(IConnectinContext context, 
		string @field, 
		bool DISTINCT) 
		{ 
			return AVG(context, field, DISTINCT, null); 
		}


		public static object AVG(string @field, 
		bool DISTINCT, 
		Expression expression) 
		{
			IConnectinContext context = DBContext.Context;
			try{
				return AVG(context, field, DISTINCT, expression);
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		public static object AVG(string @field, Expression expression) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return AVG(context, field, false, expression); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		public static object AVG(string @field) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return AVG(context, field, false, null); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		public static object AVG(string @field, bool DISTINCT) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return AVG(context, field, DISTINCT, null); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		public static object SUM(IConnectinContext context, 
		string @field, 
		bool DISTINCT, 
		Expression expression) 
		{
			// Passes "SUM" to OnAggregation; the shorter overloads default DISTINCT to false and
			// the expression to null.
			return OnAggregation(context, "Employees", "SUM", field, DISTINCT, expression, mGroupString);
		}

		public static object SUM(IConnectinContext context, 
		string @field, 
		Expression expression) 
		{ 
			return SUM(context, field, false, expression); 
		}

		public static object SUM(IConnectinContext context, 
		string @field) 
		{ 
			return SUM(context, field, false, null); 
		}

		public static object SUM(IConnectinContext context, 
		string @field, 
		bool DISTINCT) 
		{ 
			return SUM(context, field, DISTINCT, null); 
		}


		public static object SUM(string @field, 
		bool DISTINCT, 
		Expression expression) 
		{
			IConnectinContext context = DBContext.Context;
			try{
				return SUM(context, field, DISTINCT, expression);
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		public static object SUM(string @field, Expression expression) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return SUM(context, field, false, expression); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		public static object SUM(string @field) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return SUM(context, field, false, null); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		public static object SUM(string @field, bool DISTINCT) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return SUM(context, field, DISTINCT, null); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		public static object MAX(IConnectinContext context, 
		string @field, 
		Expression expression) 
		{
			// Passes "MAX" with DISTINCT fixed at false.
			return OnAggregation(context, "Employees", "MAX", field, false, expression, mGroupString);
		}

		public static object MAX(IConnectinContext context, 
		string @field) 
		{ 
			return MAX(context, field, null); 
		}

		public static object MAX(string @field, Expression expression) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return MAX(context, field, expression); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		public static object MAX(string @field) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return MAX(context, field, null); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		public static object MIN(IConnectinContext context, 
		string @field, 
		Expression expression) 
		{
			// Passes "MIN" with DISTINCT fixed at false.
			return OnAggregation(context, "Employees", "MIN", field, false, expression, mGroupString);
		}

		public static object MIN(IConnectinContext context, 
		string @field) 
		{ 
			return MIN(context, field, null); 
		}

		public static object MIN(string @field, Expression expression) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return MIN(context, field, expression); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}

		public static object MIN(string @field) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return MIN(context, field, null); 
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}
		
		/// <summary>
		/// Uses the same NULL-skipping pattern as Order. The three string columns pass through
		/// Convert to string; only EmployeeID and ReportsTo are ints.
		/// </summary>
		protected override void OnLoadData(IDataReader reader)
		{
			if(reader["_EmployeeID"] != DBNull.Value)
			{
				this.EmployeeID =(int) base.Convert(typeof(int), reader["_EmployeeID"]);
			}
			if(reader["_FirstName"] != DBNull.Value)
			{
				this.FirstName =(string) base.Convert(typeof(string), reader["_FirstName"]);
			}
			if(reader["_LastName"] != DBNull.Value)
			{
				this.LastName =(string) base.Convert(typeof(string), reader["_LastName"]);
			}
			if(reader["_Country"] != DBNull.Value)
			{
				this.Country =(string) base.Convert(typeof(string), reader["_Country"]);
			}
			if(reader["_ReportsTo"] != DBNull.Value)
			{
				this.ReportsTo =(int) base.Convert(typeof(int), reader["_ReportsTo"]);
			}
		}
		
		public static void Delete(IConnectinContext context,
		Expression expression) 
		{ 
			// Deletes by filter on the Employees table, without reference to any loaded instance.
			OnDelete(context, "Employees", expression);
		}
		
		public static void Delete(Expression expression) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				Delete(context, expression);
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}
		
		public static Employee Load(IConnectinContext context,
		int id) 
		{ 
			// Key lookup on EmployeeID using the shared select text. The context-less overload
			// disposes its context before the entity is returned.
			return OnLoad<Employee>(context, mSelectString, "EmployeeID", id);
		}
		
		public static Employee Load(int id) 
		{ 
			IConnectinContext context = DBContext.Context;
			try{
				return Load(context, id);
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}
		
				
		/// <summary>
		/// Sends FirstName, LastName, Country and ReportsTo as fields and EmployeeID as the
		/// separate key, then reads the key back exactly as Order.Save does.
		/// </summary>
		public virtual void Save(IConnectinContext context)
		{
			IList<Field> fields = new List<Field>();
			Field keyField = new Field();
			keyField.Name = "EmployeeID";
			keyField.Value = this.EmployeeID;
			keyField.GetValueBy = "SELECT @@IDENTITY" ;
			keyField.GetValueAfterInsert = true;
			Field field = new Field();
			field.Name = "FirstName";
			field.Value = this.FirstName;
			fields.Add(field);
			
			field = new Field();
			field.Name = "LastName";
			field.Value = this.LastName;
			fields.Add(field);
			
			field = new Field();
			field.Name = "Country";
			field.Value = this.Country;
			fields.Add(field);
			
			field = new Field();
			field.Name = "ReportsTo";
			field.Value = this.ReportsTo;
			fields.Add(field);
			
			base.OnSave(context, "Employees", fields, keyField);
			// The write-back goes through the property setter, so FieldChange records EmployeeID
			// after every save, even when the value is unchanged.
			this.EmployeeID = (int)base.Convert(typeof(int), keyField.Value);
		}

		public virtual void Save()
		{
			IConnectinContext context = DBContext.Context;
			try{
				Save(context);
			}
			catch(Exception ex){
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}
		
		public virtual void Delete(IConnectinContext context)
		{
			// Deletes the single row matching this entity's current EmployeeID through
			// OnDeleteObject.
			base.OnDeleteObject(context, "Employees", "EmployeeID", this.EmployeeID);
		}

		public virtual void Delete()
		{
			IConnectinContext context = DBContext.Context;
			try{
				Delete(context);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally{
				context.Dispose();
			}
		}
		
	}
}
