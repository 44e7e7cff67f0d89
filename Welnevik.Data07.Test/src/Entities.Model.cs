/*
 * Defines an employee record and three grouped-count records as partial data objects over the
 * Employees table. Every property setter stores its value first and then reports the property name
 * to the base class's EntityState, so changes are tracked per field. Each static constructor runs
 * once per type and builds one FieldInfo per property, pairing the table name with a column name.
 */
namespace Welnevik.Data07.Test {
	using System;
	using Welnevik.Data;
	
	[Serializable()]
	public partial class Employee : Welnevik.Data.Mappings.DataObject {
		
		public int EmployeeID {
			get {
				return this.mEmployeeID;
			}
			set {
				this.mEmployeeID = value;
				// The name passed is the property's own name, the same text used as the column
				// name in the static constructor, and it is reported only after the new value is
				// stored.
				base.EntityState.FieldChange("EmployeeID");
			}
		}
		
		public string FirstName {
			get {
				return this.mFirstName;
			}
			set {
				this.mFirstName = value;
				base.EntityState.FieldChange("FirstName");
			}
		}
		
		public string LastName {
			get {
				return this.mLastName;
			}
			set {
				this.mLastName = value;
				base.EntityState.FieldChange("LastName");
			}
		}
		
		/// <summary>
		/// BirthDate is held as a string, so assigning it does no date parsing or checking.
		/// </summary>
		public string BirthDate {
			get {
				return this.mBirthDate;
			}
			set {
				this.mBirthDate = value;
				base.EntityState.FieldChange("BirthDate");
			}
		}
		
		public string Country {
			get {
				return this.mCountry;
			}
			set {
				this.mCountry = value;
				base.EntityState.FieldChange("Country");
			}
		}
		
		public string Region {
			get {
				return this.mRegion;
			}
			set {
				this.mRegion = value;
				base.EntityState.FieldChange("Region");
			}
		}
		
		public string City {
			get {
				return this.mCity;
			}
			set {
				this.mCity = value;
				base.EntityState.FieldChange("City");
			}
		}
		
		public Employee() {
		}
		
		static Employee() {
			// Each FieldInfo pairs the table "Employees" with the column that has the same name as
			// the property.
			Employee.employeeID = new FieldInfo("Employees", "EmployeeID");
			Employee.firstName = new FieldInfo("Employees", "FirstName");
			Employee.lastName = new FieldInfo("Employees", "LastName");
			Employee.birthDate = new FieldInfo("Employees", "BirthDate");
			Employee.country = new FieldInfo("Employees", "Country");
			Employee.region = new FieldInfo("Employees", "Region");
			Employee.city = new FieldInfo("Employees", "City");
		}
	}
	
	[Serializable()]
	public partial class CountByCountry : Welnevik.Data.Mappings.DataObject {
		
		public int Count {
			get {
				return this.mCount;
			}
			set {
				this.mCount = value;
				base.EntityState.FieldChange("Count");
			}
		}
		
		public string Country {
			get {
				return this.mCountry;
			}
			set {
				this.mCountry = value;
				base.EntityState.FieldChange("Country");
			}
		}
		
		public CountByCountry() {
		}
		
		static CountByCountry() {
			// Count is bound to the EmployeeID column, not to a column named Count, while Country
			// maps to its own column.
			CountByCountry.count = new FieldInfo("Employees", "EmployeeID");
			CountByCountry.country = new FieldInfo("Employees", "Country");
		}
	}
	
	[Serializable()]
	public partial class CountByRegion : Welnevik.Data.Mappings.DataObject {
		
		public int Count {
			get {
				return this.mCount;
			}
			set {
				this.mCount = value;
				base.EntityState.FieldChange("Count");
			}
		}
		
		public string Region {
			get {
				return this.mRegion;
			}
			set {
				this.mRegion = value;
				base.EntityState.FieldChange("Region");
			}
		}
		
		public CountByRegion() {
		}
		
		static CountByRegion() {
			// As in CountByCountry, Count is bound to the EmployeeID column.
			CountByRegion.count = new FieldInfo("Employees", "EmployeeID");
			CountByRegion.region = new FieldInfo("Employees", "Region");
		}
	}
	
	[Serializable()]
	public partial class CountByCity : Welnevik.Data.Mappings.DataObject {
		
		public int Count {
			get {
				return this.mCount;
			}
			set {
				this.mCount = value;
				base.EntityState.FieldChange("Count");
			}
		}
		
		public string City {
			get {
				return this.mCity;
			}
			set {
				this.mCity = value;
				base.EntityState.FieldChange("City");
			}
		}
		
		public CountByCity() {
		}
		
		static CountByCity() {
			// Count again maps to EmployeeID, and City maps to the City column.
			CountByCity.count = new FieldInfo("Employees", "EmployeeID");
			CountByCity.city = new FieldInfo("Employees", "City");
		}
	}
}
