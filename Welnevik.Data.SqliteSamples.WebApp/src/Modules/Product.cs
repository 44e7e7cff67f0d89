/*
 * Read-only mapping of the Products table: product name and unit price, with a static column
 * object for each.
 */
using System;
using Welnevik.Data.Mappings;

namespace Welnevik.Data.SqliteSamples.Modules
{
    /// <summary>
    /// Maps to the Products table (read only here).
    /// </summary>
    [Table("Products")]
    public class Product : DataObject
    {
        [Column]
        public String ProductName { get; set; }

        /// <summary>
        /// OrderDetailView writes its UnitPrice as [Order Details].UnitPrice because this column
        /// has the same name in the join.
        /// </summary>
        [Column]
        public Decimal UnitPrice { get; set; }

        public static Welnevik.Data.FieldInfo productName = new Welnevik.Data.FieldInfo("Products", "ProductName");

        public static Welnevik.Data.FieldInfo unitPrice = new Welnevik.Data.FieldInfo("Products", "UnitPrice");
    }
}
