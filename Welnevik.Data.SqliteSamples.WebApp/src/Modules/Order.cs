using System;
using Welnevik.Data.Mappings;

namespace Welnevik.Data.SqliteSamples.Modules
{
    /// <summary>
    /// The Orders columns the order filters name.
    /// </summary>
    public class Order
    {
        public static Welnevik.Data.FieldInfo orderID = new Welnevik.Data.FieldInfo("Orders", "OrderID");

        public static Welnevik.Data.FieldInfo customerID = new Welnevik.Data.FieldInfo("Orders", "CustomerID");

        public static Welnevik.Data.FieldInfo employeeID = new Welnevik.Data.FieldInfo("Orders", "EmployeeID");

        public static Welnevik.Data.FieldInfo orderDate = new Welnevik.Data.FieldInfo("Orders", "OrderDate");

        public static Welnevik.Data.FieldInfo requiredDate = new Welnevik.Data.FieldInfo("Orders", "RequiredDate");
    }

    /// <summary>
    /// An order with its customer and employee: the join names the tables orders and customers,
    /// which the filters qualify their columns with.
    /// </summary>
    [Table("orders inner join customers on orders.CustomerID=customers.CustomerID inner join employees on orders.EmployeeID=employees.EmployeeID")]
    public class OrderView : DataObject
    {
        [Column]
        public Int32 OrderID { get; set; }

        [Column]
        public String CompanyName { get; set; }

        [Column]
        public String FirstName { get; set; }

        [Column]
        public String LastName { get; set; }

        [Column]
        public DateTime? OrderDate { get; set; }

        [Column]
        public DateTime? RequiredDate { get; set; }
    }

    /// <summary>
    /// The [Order Details] column the detail lines are picked by.
    /// </summary>
    public class OrderDetail
    {
        public static Welnevik.Data.FieldInfo orderID = new Welnevik.Data.FieldInfo("[Order Details]", "OrderID");
    }

    /// <summary>
    /// The detail lines of an order with their product names.
    /// </summary>
    [Table("[Order Details] inner join Products on [Order Details].ProductID=Products.ProductID")]
    public class OrderDetailView : DataObject
    {
        [Column]
        public String ProductName { get; set; }

        [Column("[Order Details].UnitPrice")]
        public Decimal UnitPrice { get; set; }

        [Column]
        public Int32 Quantity { get; set; }

        [Column]
        public Single Discount { get; set; }
    }
}
