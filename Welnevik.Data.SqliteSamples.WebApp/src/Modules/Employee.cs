/*
 * Maps the Employees table for the samples. Employee records each field change through its setters
 * and offers static column objects for filters. The EmployeeGroup subclasses pair City or Region
 * with a count of EmployeeID. OrderView joins employees on orders.EmployeeID, so its FirstName and
 * LastName come from this table.
 */
using System;
using Welnevik.Data.Mappings;

namespace Welnevik.Data.SqliteSamples.Modules
{
    /// <summary>
    /// Maps to the Employees table; the key is handled as a string, as the editor passes it.
    /// </summary>
    [Table("Employees")]
    public class Employee : DataObject
    {
        /// <summary>
        /// The key has no FieldInfo here; Order.employeeID names the matching column on the Orders
        /// side.
        /// </summary>
        private String mEmployeeID;
        [ID, IDENTITY]
        public String EmployeeID
        {
            get { return this.mEmployeeID; }
            set
            {
                this.mEmployeeID = value;
                this.EntityState.FieldChange(@"EmployeeID");
            }
        }

        private String mFirstName;
        [Column]
        public String FirstName
        {
            get { return this.mFirstName; }
            set
            {
                this.mFirstName = value;
                this.EntityState.FieldChange(@"FirstName");
            }
        }

        private String mLastName;
        [Column]
        public String LastName
        {
            get { return this.mLastName; }
            set
            {
                this.mLastName = value;
                this.EntityState.FieldChange(@"LastName");
            }
        }

        /// <summary>
        /// City and Region are the two columns the EmployeeGroup subclasses count by.
        /// </summary>
        private String mCity;
        [Column]
        public String City
        {
            get { return this.mCity; }
            set
            {
                this.mCity = value;
                this.EntityState.FieldChange(@"City");
            }
        }

        private String mRegion;
        [Column]
        public String Region
        {
            get { return this.mRegion; }
            set
            {
                this.mRegion = value;
                this.EntityState.FieldChange(@"Region");
            }
        }

        /// <summary>
        /// Filters can name first name, last name, city or region, joined with &amp; the way
        /// UserService joins its fields; there is none for EmployeeID.
        /// </summary>
        public static Welnevik.Data.FieldInfo firstName = new Welnevik.Data.FieldInfo("Employees", "FirstName");

        public static Welnevik.Data.FieldInfo lastName = new Welnevik.Data.FieldInfo("Employees", "LastName");

        public static Welnevik.Data.FieldInfo city = new Welnevik.Data.FieldInfo("Employees", "City");

        public static Welnevik.Data.FieldInfo region = new Welnevik.Data.FieldInfo("Employees", "Region");
    }

    /// <summary>
    /// Employees counted per the other mapped column, so each lookup row is one distinct value.
    /// </summary>
    [Table("Employees")]
    public abstract class EmployeeGroup : DataObject
    {
        /// <summary>
        /// Counts EmployeeID values; Count itself is not a column of Employees.
        /// </summary>
        [Count, Column("EmployeeID")]
        public Int32 Count { get; set; }
    }

    /// <summary>
    /// Plain auto-properties: unlike Employee, these report no change to EntityState.
    /// </summary>
    public class EmployeeCity : EmployeeGroup
    {
        [Column]
        public String City { get; set; }
    }

    public class EmployeeRegion : EmployeeGroup
    {
        [Column]
        public String Region { get; set; }
    }
}
