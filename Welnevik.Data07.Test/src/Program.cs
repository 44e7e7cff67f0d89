/*
 * Writes one employee row through the Welnevik.Data mapping layer, reads a row back by a city
 * condition, and prints counts per country, per region and per city. Employee and the three
 * CountBy classes derive from DataObject and describe the Employees table with Table, Column, ID,
 * IDENTITY and Count attributes. Each property setter stores its value and then reports the
 * property name to EntityState. Static FieldInfo members pair the table name with a column name,
 * so Main can write a condition such as Employee.city == "广州". The interfaces repeat the same
 * attribute layouts on the same table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welnevik.Data;
using Welnevik.Data.Mappings;
using System.Data;


namespace Welnevik.Data07.Test
{
    class Program
    {
        /// <summary>
        /// Runs three steps in order: save a new Employee, fetch one Employee matching a city, then
        /// list the three count classes. Output is tab-separated ID and first name, followed by one
        /// "value:count" line per result row, with separator lines between the count reports.
        /// </summary>
        static void Main(string[] args)
        {
            // Only six of the seven mapped properties are set here; EmployeeID and BirthDate are
            // never assigned before Save.
            Employee emp = new Employee();
            emp.FirstName = "Lena";
            emp.LastName  = "Morrow";
            emp.Region    = "亚洲";
            emp.Country  = "中国";
            emp.City = "广州";
            // Save comes after every setter has run, so each FieldChange call has already been
            // made on this object.
            emp.Save();
            // EmployeeID is printed even though Main never assigns it; the property carries ID and
            // IDENTITY.
            Console.WriteLine(string.Format("ID:{0}\t FirstName:{1}", emp.EmployeeID, emp.FirstName));
            // This is not a string comparison: the left side is the static FieldInfo city, and
            // ListFirst<Employee> is called on the result. The emp variable is overwritten, so the
            // object saved above is no longer referenced.
            emp = (Employee.city == "广州").ListFirst<Employee>();
            Console.WriteLine(string.Format("ID:{0}\t FirstName:{1}", emp.EmployeeID, emp.FirstName));

            Console.WriteLine("====================================================================");
            // All three loops pass a new Expression built with no arguments; only the type
            // argument differs, so the rows each loop prints depend on the attributes of
            // CountByCountry, CountByRegion or CountByCity.
            foreach (var cby in new Expression().List<CountByCountry>())
            {
                Console.WriteLine(string.Format("{0}:{1}", cby.Country, cby.Count));

            }
            Console.WriteLine("====================================================================");
            foreach (var cby in new Expression().List<CountByRegion>())
            {
                Console.WriteLine(string.Format("{0}:{1}", cby.Region, cby.Count));

            }
            Console.WriteLine("====================================================================");
            foreach (var cby in new Expression().List<CountByCity>())
            {
                Console.WriteLine(string.Format("{0}:{1}", cby.City, cby.Count));

            }
            // Console.Read blocks until input arrives, which keeps the printed output on screen.
            Console.Read();
          
        }
    }

    /// <summary>
    /// Maps to the Employees table. Each setter follows one pattern: assign the backing field, then
    /// call EntityState.FieldChange with the property's own name.
    /// </summary>
    [Table("Employees")]
    [Serializable]
    public class Employee : DataObject
    {
        private Int32 mEmployeeID;
        /// <summary>
        /// EmployeeID is the only property marked ID and IDENTITY, and it is the column the count
        /// classes map their Count to.
        /// </summary>
        [ID, IDENTITY]
        public Int32 EmployeeID
        {
            get { return this.mEmployeeID; }
            set
            {
                this.mEmployeeID = value;
                // The string passed to FieldChange matches the property name exactly. If the
                // property is renamed, this literal must be changed with it.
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
        /// BirthDate is held as a String, so no date parsing or conversion happens in this class.
        /// </summary>
        private String mBirthDate;
        [Column]
        public String BirthDate
        {
            get { return this.mBirthDate; }
            set
            {
                this.mBirthDate = value;
                this.EntityState.FieldChange(@"BirthDate");
            }
        }
        
        private String mCountry;
        [Column]
        public String Country
        {
            get { return this.mCountry; }
            set
            {
                this.mCountry = value;
                this.EntityState.FieldChange(@"Country");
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

        /// <summary>
        /// "EmployeeID" 字段描述
        /// </summary>    
        public static Welnevik.Data.FieldInfo employeeID = new Welnevik.Data.FieldInfo("Employees", "EmployeeID");

        /// <summary>
        /// "FirstName" 字段描述
        /// </summary>    
        public static Welnevik.Data.FieldInfo firstName = new Welnevik.Data.FieldInfo("Employees", "FirstName");

        /// <summary>
        /// "LastName" 字段描述
        /// </summary>    
        public static Welnevik.Data.FieldInfo lastName = new Welnevik.Data.FieldInfo("Employees", "LastName");

        /// <summary>
        /// "BirthDate" 字段描述
        /// </summary>    
        public static Welnevik.Data.FieldInfo birthDate = new Welnevik.Data.FieldInfo("Employees", "BirthDate");

        /// <summary>
        /// "Country" 字段描述
        /// </summary>    
        public static Welnevik.Data.FieldInfo country = new Welnevik.Data.FieldInfo("Employees", "Country");

        /// <summary>
        /// "Region" 字段描述
        /// </summary>    
        public static Welnevik.Data.FieldInfo region = new Welnevik.Data.FieldInfo("Employees", "Region");

        /// <summary>
        /// "City" 字段描述
        /// </summary>    
        public static Welnevik.Data.FieldInfo city = new Welnevik.Data.FieldInfo("Employees", "City");

    }
    /// <summary>
    /// Uses the same Employees table as Employee but maps only two properties: Count and Country.
    /// </summary>
    [Table("Employees")]
    [Serializable]
    public class CountByCountry : DataObject
    {
        private Int32 mCount;
        /// <summary>
        /// Count is mapped to the EmployeeID column through Column("EmployeeID") rather than to a
        /// column named Count, and it also carries the Count attribute.
        /// </summary>
        [Count, Column("EmployeeID")]
        public Int32 Count
        {
            get { return this.mCount; }
            set
            {
                this.mCount = value;
                // FieldChange records "Count", the property name, not "EmployeeID", the column
                // name it is mapped to.
                this.EntityState.FieldChange(@"Count");
            }
        }

        private String mCountry;
        [Column]
        public String Country
        {
            get { return this.mCountry; }
            set
            {
                this.mCountry = value;
                this.EntityState.FieldChange(@"Country");
            }
        }

        /// <summary>
        /// "EmployeeID" 字段描述
        /// </summary>    
        public static Welnevik.Data.FieldInfo count = new Welnevik.Data.FieldInfo("Employees", "EmployeeID");

        /// <summary>
        /// "Country" 字段描述
        /// </summary>    
        public static Welnevik.Data.FieldInfo country = new Welnevik.Data.FieldInfo("Employees", "Country");

    }
    /// <summary>
    /// Same layout as CountByCountry, with Region in place of Country.
    /// </summary>
    [Table("Employees")]
    [Serializable]
    public class CountByRegion : DataObject
    {
        private Int32 mCount;
        [Count, Column("EmployeeID")]
        public Int32 Count
        {
            get { return this.mCount; }
            set
            {
                this.mCount = value;
                this.EntityState.FieldChange(@"Count");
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
        /// "EmployeeID" 字段描述
        /// </summary>    
        public static Welnevik.Data.FieldInfo count = new Welnevik.Data.FieldInfo("Employees", "EmployeeID");

        /// <summary>
        /// "Region" 字段描述
        /// </summary>    
        public static Welnevik.Data.FieldInfo region = new Welnevik.Data.FieldInfo("Employees", "Region");

    }
    /// <summary>
    /// Same layout as CountByCountry, with City in place of Country.
    /// </summary>
    [Table("Employees")]
    [Serializable]
    public class CountByCity : DataObject
    {
        private Int32 mCount;
        [Count, Column("EmployeeID")]
        public Int32 Count
        {
            get { return this.mCount; }
            set
            {
                this.mCount = value;
                this.EntityState.FieldChange(@"Count");
            }
        }
        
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

            /// <summary>
        /// "EmployeeID" 字段描述
        /// </summary>    
        public static Welnevik.Data.FieldInfo count = new Welnevik.Data.FieldInfo("Employees", "EmployeeID");

        /// <summary>
        /// "City" 字段描述
        /// </summary>    
        public static Welnevik.Data.FieldInfo city = new Welnevik.Data.FieldInfo("Employees", "City");
}
    /// <summary>
    /// Declares the same Table, Count and Column attributes as CountByCity, with City and a Count
    /// property mapped to EmployeeID.
    /// </summary>
    [Table("Employees")]
    interface ICountByCity
    {
        [Count, Column("EmployeeID")]
        Int32 Count { get; set; }

        [Column]
        String City { get; set; }
    }

    /// <summary>
    /// Mirrors CountByCountry's mapping on the Employees table.
    /// </summary>
    [Table("Employees")]
    interface ICountByCountry
    {
        [Count, Column("EmployeeID")]
        Int32 Count { get; set; }

        [Column]
        String Country { get; set; }
    }
    /// <summary>
    /// Mirrors CountByRegion's mapping on the Employees table.
    /// </summary>
    [Table("Employees")]
    interface ICountByRegion
    {
        [Count, Column("EmployeeID")]
        Int32 Count { get; set; }

        [Column]
        String Region { get; set; }
    }
    /// <summary>
    /// Carries the same seven mapped properties and attributes as Employee, including ID and
    /// IDENTITY on EmployeeID.
    /// </summary>
    [Table("Employees")]
    interface IEmployee
    {
        [ID, IDENTITY]
        Int32 EmployeeID { get; set; }

        [Column]
        String FirstName { get; set; }

        [Column]
        String LastName { get; set; }

        [Column]
        String BirthDate { get; set; }

        [Column]
        String Country { get; set; }

        [Column]
        String Region { get; set; }

        [Column]
        String City { get; set; }
    }

    
}
