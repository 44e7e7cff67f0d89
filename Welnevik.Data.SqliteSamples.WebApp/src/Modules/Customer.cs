/*
 * Read-only mappings over Customers. Customer holds one customer, and each CustomerGroup subclass
 * pairs one column (City, Region or Country) with a count.
 */
using System;
using Welnevik.Data.Mappings;

namespace Welnevik.Data.SqliteSamples.Modules
{
    /// <summary>
    /// Maps to the Customers table (read only here).
    /// </summary>
    [Table("Customers")]
    public class Customer : DataObject
    {
        /// <summary>
        /// These auto-properties report no change to EntityState, unlike the entity setters that
        /// call FieldChange.
        /// </summary>
        [Column]
        public String CustomerID { get; set; }

        [Column]
        public String CompanyName { get; set; }

        [Column]
        public String City { get; set; }

        [Column]
        public String Region { get; set; }

        [Column]
        public String Country { get; set; }

        /// <summary>
        /// Static column objects for filters. CustomerID has none, so customers are filtered here
        /// by company name or by place only.
        /// </summary>
        public static Welnevik.Data.FieldInfo companyName = new Welnevik.Data.FieldInfo("Customers", "CompanyName");

        public static Welnevik.Data.FieldInfo city = new Welnevik.Data.FieldInfo("Customers", "City");

        public static Welnevik.Data.FieldInfo region = new Welnevik.Data.FieldInfo("Customers", "Region");

        public static Welnevik.Data.FieldInfo country = new Welnevik.Data.FieldInfo("Customers", "Country");
    }

    /// <summary>
    /// Customers counted per the other mapped column, so each lookup row is one distinct value.
    /// </summary>
    [Table("Customers")]
    public abstract class CustomerGroup : DataObject
    {
        /// <summary>
        /// The Column attribute names CustomerID as the counted column; Count itself is not a
        /// column of Customers.
        /// </summary>
        [Count, Column("CustomerID")]
        public Int32 Count { get; set; }
    }

    public class CustomerCity : CustomerGroup
    {
        [Column]
        public String City { get; set; }
    }

    public class CustomerRegion : CustomerGroup
    {
        [Column]
        public String Region { get; set; }
    }

    /// <summary>
    /// Country has no Employees counterpart, since the Employee mapping here has no Country column.
    /// </summary>
    public class CustomerCountry : CustomerGroup
    {
        [Column]
        public String Country { get; set; }
    }
}
