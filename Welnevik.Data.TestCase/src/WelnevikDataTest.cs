/*
 * Runs MSTest methods against a local Access database through the Jet OLE DB provider. Each method
 * builds a query condition from the Order, Employee and Detail field objects and passes it to a
 * list, count or aggregate call. The constructor sets the shared DBContext.DB connection string,
 * which every later data call depends on. Most tests print the condition's text and parameters
 * through WriteExpression, then the rows through WriteOrder or the aggregate value through
 * TestContext. None of them assert on results, so a test fails only if a call throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Welnevik.Data;

namespace Welnevik.Data.TestCase
{
    /// <summary>
    /// WelnevikData 的摘要说明
    /// </summary>
    [TestClass]
    public class WelnevikDataTest
    {
        /// <summary>
        /// MSTest creates a new instance for each test method, so this runs before every test. It
        /// assigns the connection string through the type name, so each instance writes the same
        /// shared value.
        /// </summary>
        public WelnevikDataTest()
        {
            DBContext.DB = @"Provider=Microsoft.Jet.OleDb.4.0;Data Source=C:\Northwind.mdb";
        }

        /// <summary>
        /// Backing field for TestContext. The framework fills it before a test method runs, and
        /// every Write helper below depends on it being set.
        /// </summary>
        private TestContext testContextInstance;

        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }

        [TestMethod]
        public void Null()
        {
            // Passes a null condition. WriteExpression is skipped here because it calls ToString
            // on its argument and would throw on null.
            IList<Order> os = Order.List(null);
            WriteOrder(os);
        }


        [TestMethod]
        public void Eq()
        {
            Expression exp = Order.employeeID.Eq(4);
            WriteExpression(exp);
            IList<Order> os = Order.List(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void Lt()
        {
            Expression exp = Order.employeeID.Lt(3);
            WriteExpression(exp);
            IList<Order> os = Order.List(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void LtEq()
        {
            Expression exp = Order.employeeID.LtEq(3);
            WriteExpression(exp);
            IList<Order> os = Order.List(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void Gt()
        {
            Expression exp = Order.employeeID.Gt(4);
            WriteExpression(exp);
            IList<Order> os = Order.List(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void GtEq()
        {
            Expression exp = Order.employeeID.GtEq(4);
            WriteExpression(exp);
            IList<Order> os = Order.List(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void NotEq()
        {
            Expression exp = Order.employeeID.NotEq(4);
            WriteExpression(exp);
            IList<Order> os = Order.List(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void In()
        {
            // The array overload of In takes a fixed set of three employee IDs.
            Expression exp = Order.employeeID.In(new int[] { 1, 3, 5 });
            WriteExpression(exp);
            IList<Order> os = Order.List(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void InTable()
        {
            // This In overload takes a field of another entity and a condition on that entity
            // instead of a fixed array. NotInTable below uses the same pair with NotIn.
            Expression exp = Order.employeeID.In(Employee.employeeID, Employee.country.Eq("usa"));
            WriteExpression(exp);
            IList<Order> os = Order.List(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void NotIn()
        {
            Expression exp = Order.employeeID.NotIn(new int[] { 1, 3, 5 });
            WriteExpression(exp);
            IList<Order> os = Order.List(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void NotInTable()
        {
            Expression exp = Order.employeeID.NotIn(Employee.employeeID, Employee.country.Eq("usa"));
            WriteExpression(exp);
            IList<Order> os = Order.List(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void Between()
        {
            // Bounds are passed as strings. NotBetween uses the same pair, so the two tests cover
            // one range from both sides.
            Expression exp = Order.orderDate.Between("1995-1-1", "1995-12-31");
            WriteExpression(exp);
            IList<Order> os = Order.List(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void NotBetween()
        {
            Expression exp = Order.orderDate.NotBetween("1995-1-1", "1995-12-31");
            WriteExpression(exp);
            IList<Order> os = Order.List(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void Insert()
        {
            Employee e = new Employee();
            e.FirstName = "Alex";
            e.LastName = "Doe";
            // Save is called on a freshly constructed object. The ID printed afterwards is
            // whatever Save leaves in EmployeeID.
            e.Save();
            TestContext.WriteLine("EmployeeID:" + e.EmployeeID);
        }

        [TestMethod]
        public void Update()
        {
            // Changes a saved value in the database file the other tests read. InTable, NotInTable
            // and the country-based aggregates can see different employees after this runs.
            Employee e = Employee.Load(3);
            e.Country = "china";
            e.Save();
            // Reloads employee 3 instead of printing the modified object, so the printed country
            // is the value read back by Load.
            e = Employee.Load(3);
            TestContext.WriteLine(e.Country);
        }

        [TestMethod]
        public void Count()
        {
            // Declaring exp as Expression gives the null passed to Count that static type. This
            // matters for overload choice if Count is overloaded.
            Expression exp = null;
            TestContext.WriteLine("Orders:" + Order.Count(exp));
            exp = Order.orderDate.Between("1995-1-1", "1995-1-31");
            WriteExpression(exp);
            TestContext.WriteLine("Orders:" + Order.Count(exp));
        }

        [TestMethod]
        public void Sum()
        {
            // The first of three conditions on Detail.orderID. Each one selects orders through a
            // condition on Order: dated in January 1995, then by employees whose country is "usa",
            // then by employee 5. The aggregate argument is text built from the string forms of
            // unitPrice and quantity joined by '*'.
            Expression exp = Detail.orderID.In(Order.orderID, Order.orderDate.Between("1995-1-1", "1995-1-31"));
            WriteExpression(exp);
            TestContext.WriteLine("Order ExtendedPrice:" + Detail.SUM(string.Format("{0}*{1}", Detail.unitPrice, Detail.quantity), exp));
            // The separator appears only between the first and second case. The third prints
            // straight after the second.
            WriteSplit();
            exp = Detail.orderID.In(Order.orderID, Order.employeeID.In(Employee.employeeID, Employee.country.Eq("usa")));
            WriteExpression(exp);
            TestContext.WriteLine("Order ExtendedPrice:" + Detail.SUM(string.Format("{0}*{1}", Detail.unitPrice, Detail.quantity), exp));
            exp = Detail.orderID.In(Order.orderID, Order.employeeID.Eq(5));
            WriteExpression(exp);
            TestContext.WriteLine("Order ExtendedPrice:" + Detail.SUM(string.Format("{0}*{1}", Detail.unitPrice, Detail.quantity), exp));
        }

        [TestMethod]
        public void Max()
        {
            // Same three conditions and the same unitPrice*quantity text as Sum, passed to MAX.
            Expression exp = Detail.orderID.In(Order.orderID, Order.orderDate.Between("1995-1-1", "1995-1-31"));
            WriteExpression(exp);
            TestContext.WriteLine("Order ExtendedPrice:" + Detail.MAX(string.Format("{0}*{1}", Detail.unitPrice, Detail.quantity), exp));
            WriteSplit();
            exp = Detail.orderID.In(Order.orderID, Order.employeeID.In(Employee.employeeID, Employee.country.Eq("usa")));
            WriteExpression(exp);
            TestContext.WriteLine("Order ExtendedPrice:" + Detail.MAX(string.Format("{0}*{1}", Detail.unitPrice, Detail.quantity), exp));
            exp = Detail.orderID.In(Order.orderID, Order.employeeID.Eq(5));
            WriteExpression(exp);
            TestContext.WriteLine("Order ExtendedPrice:" + Detail.MAX(string.Format("{0}*{1}", Detail.unitPrice, Detail.quantity), exp));
        }

        [TestMethod]
        public void Min()
        {
            // Same three conditions and aggregate text as Sum, passed to MIN.
            Expression exp = Detail.orderID.In(Order.orderID, Order.orderDate.Between("1995-1-1", "1995-1-31"));
            WriteExpression(exp);
            TestContext.WriteLine("Order ExtendedPrice:" + Detail.MIN(string.Format("{0}*{1}", Detail.unitPrice, Detail.quantity), exp));
            WriteSplit();
            exp = Detail.orderID.In(Order.orderID, Order.employeeID.In(Employee.employeeID, Employee.country.Eq("usa")));
            WriteExpression(exp);
            TestContext.WriteLine("Order ExtendedPrice:" + Detail.MIN(string.Format("{0}*{1}", Detail.unitPrice, Detail.quantity), exp));
            exp = Detail.orderID.In(Order.orderID, Order.employeeID.Eq(5));
            WriteExpression(exp);
            TestContext.WriteLine("Order ExtendedPrice:" + Detail.MIN(string.Format("{0}*{1}", Detail.unitPrice, Detail.quantity), exp));
        }

        [TestMethod]
        public void Avg()
        {
            // Same three conditions and aggregate text as Sum, passed to AVG.
            Expression exp = Detail.orderID.In(Order.orderID, Order.orderDate.Between("1995-1-1", "1995-1-31"));
            WriteExpression(exp);
            TestContext.WriteLine("Order ExtendedPrice:" + Detail.AVG(string.Format("{0}*{1}", Detail.unitPrice, Detail.quantity), exp));
            WriteSplit();
            exp = Detail.orderID.In(Order.orderID, Order.employeeID.In(Employee.employeeID, Employee.country.Eq("usa")));
            WriteExpression(exp);
            TestContext.WriteLine("Order ExtendedPrice:" + Detail.AVG(string.Format("{0}*{1}", Detail.unitPrice, Detail.quantity), exp));
            exp = Detail.orderID.In(Order.orderID, Order.employeeID.Eq(5));
            WriteExpression(exp);
            TestContext.WriteLine("Order ExtendedPrice:" + Detail.AVG(string.Format("{0}*{1}", Detail.unitPrice, Detail.quantity), exp));
        }

        [TestMethod]
        public void op_Equality()
        {
            // The == operator is exercised with three right-hand kinds: an int array, a single
            // int, and null. List runs before WriteExpression in these operator tests, so if List
            // throws, the condition is never printed.
            Expression exp = Order.employeeID == new int[] { 1, 3, 5 };
            IList<Order> os = Order.List(exp);
            WriteExpression(exp);
            WriteOrder(os);
            WriteSplit();
            exp = Order.employeeID == 3;
            os = Order.List(exp);
            WriteExpression(exp);
            WriteOrder(os);
            WriteSplit();
            exp = Order.employeeID == null;
            os = Order.List(exp);
            WriteExpression(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void op_Inequality()
        {
            // Mirrors op_Equality with != and the same three right-hand kinds.
            Expression exp = Order.employeeID != new int[] { 1, 3, 5 };
            IList<Order> os = Order.List(exp);
            WriteExpression(exp);
            WriteOrder(os);
            WriteSplit();
            exp = Order.employeeID != 3;
            os = Order.List(exp);
            WriteExpression(exp);
            WriteOrder(os);
            WriteSplit();
            exp = Order.employeeID != null;
            os = Order.List(exp);
            WriteExpression(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void op_GreaterThan()
        {
            // The comparison operators take the date as a string. The next three tests use the
            // same value, so only the operator changes between them.
            Expression exp = Order.orderDate > "1996-1-1";
            IList<Order> os = Order.List(exp);
            WriteExpression(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void op_LessThan()
        {
            Expression exp = Order.orderDate < "1996-1-1";
            IList<Order> os = Order.List(exp);
            WriteExpression(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void op_GreaterThanOrEqual()
        {
            Expression exp = Order.orderDate >= "1996-1-1";
            IList<Order> os = Order.List(exp);
            WriteExpression(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void op_LessThanOrEqual()
        {
            Expression exp = Order.orderDate <= "1996-1-1";
            IList<Order> os = Order.List(exp);
            WriteExpression(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void Or()
        {
            // Each side is an Expression produced by ==. The single | joins them into one
            // condition for List.
            Expression exp = (Order.employeeID == 3) | (Order.orderDate == "1996-1-1");
            IList<Order> os = Order.List(exp);
            WriteExpression(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void And()
        {
            // Same two conditions as Or, joined with & instead.
            Expression exp = (Order.employeeID == 3) & (Order.orderDate == "1996-1-1");
            IList<Order> os = Order.List(exp);
            WriteExpression(exp);
            WriteOrder(os);
        }

        [TestMethod]
        public void CountByEmployee()
        {
            // Order.employeeID goes through At("o") before In. The result filters
            // OrdersByEmployee.List, whose rows expose Orders and EmployeeName.
            Expression exp = Order.employeeID.At("o").In(Employee.employeeID, Employee.country == "usa");
            IList<OrdersByEmployee> Orders = OrdersByEmployee.List(exp);
            WriteExpression(exp);
            TestContext.WriteLine("Count\tEmployeeName");
            foreach (OrdersByEmployee ob in Orders)
            {
                TestContext.WriteLine("{0}\t{1}", ob.Orders, ob.EmployeeName);
            }
            // Reuses the Orders variable for a second query. This condition uses Order.orderDate
            // without At.
            exp = Order.orderDate.Between("1995-5-1", "1995-6-1");
            Orders = OrdersByEmployee.List(exp);
            WriteExpression(exp);
            TestContext.WriteLine("Count\tEmployeeName");
            foreach (OrdersByEmployee ob in Orders)
            {
                TestContext.WriteLine("{0}\t{1}", ob.Orders, ob.EmployeeName);
            }
        }

        [TestMethod]
        public void CountByCustomer()
        {
            // Uses == with a string array of three customer IDs on the field returned by At("o").
            Expression exp = Order.customerID.At("o") == new string[] { "ANATR", "ANTON", "BLONP" };
            IList<OrderByCustomer> Orders = OrderByCustomer.List(exp);
            WriteExpression(exp);
            TestContext.WriteLine("Count\tCompanyName");
            foreach (OrderByCustomer ob in Orders)
            {
                TestContext.WriteLine("{0}\t{1}", ob.Orders, ob.CompanyName);
            }
            // Same date range as the second query in CountByEmployee, here grouped through
            // OrderByCustomer.
            exp = Order.orderDate.Between("1995-5-1", "1995-6-1");
            Orders = OrderByCustomer.List(exp);
            WriteExpression(exp);
            TestContext.WriteLine("Count\tCompanyName");
            foreach (OrderByCustomer ob in Orders)
            {
                TestContext.WriteLine("{0}\t{1}", ob.Orders, ob.CompanyName);
            }
        }


        /// <summary>
        /// Writes the condition's string form, then one tab-indented Name=Value line per entry in
        /// Parameters. It needs a non-null exp.
        /// </summary>
        private void WriteExpression(Expression exp)
        {
            TestContext.WriteLine(exp.ToString());
            // Each entry is read as Command.Parameter, so Parameters must yield that type.
            foreach (Command.Parameter param in exp.Parameters)
            {
                TestContext.WriteLine("\t{0}={1}", param.Name, param.Value);
            }
        }

        /// <summary>
        /// Overload resolution picks this version for a list and the one below for a single Order.
        /// It writes the count first, then one line per row.
        /// </summary>
        private void WriteOrder(IList<Order> orders)
        {
            WriteCount(orders.Count);
            foreach (Order order in orders)
            {
                WriteOrder(order);
            }
        }

        /// <summary>
        /// Called between cases in a test so the output of consecutive queries can be told apart.
        /// </summary>
        private void WriteSplit()
        {
            TestContext.WriteLine("-------------------------------------------------------------------------------");
        }

        private void WriteOrder(Order order)
        {
            // Writes OrderID, EmployeeID, CustomerID, OrderDate and RequiredDate separated by
            // tabs. Unlike the Count tables in CountByEmployee and CountByCustomer, no header line
            // is written.
            TestContext.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}", order.OrderID, order.EmployeeID, order.CustomerID, order.OrderDate, order.RequiredDate);
        }

        private void WriteCount(int count)
        {
            // Writes the row count under its label before the rows themselves.
            TestContext.WriteLine("订单数量:{0}", count);
        }
    }
}
