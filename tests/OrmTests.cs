/*
 * Db rebuilds a SQLite file from a script in data/ through the sqlite3 command line and points
 * DBContext's default connection at it; Db.Sqlite also lets tests read raw table content. OrmTests
 * rebuilds the northwind file before each test. It checks the generated Order, Detail, Employee
 * and view classes: condition expressions with their SQL text and parameters, counts and sums,
 * grouped views, and load, save and delete by key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Welnevik.Data;
using Welnevik.Data.TestCase;

namespace Backend.Tests
{
    /// <summary>Fresh SQLite files made from the scripts in data/, so tests that change rows do not meet.</summary>
    static class Db
    {
        /// <summary>Makes data/script.sql (and the extra SQL) into a new file and points DBContext at it.</summary>
        public static string Fresh(string script, string sql = "select 1")
        {
            // The file sits beside the test binaries, e.g. northwind.test.db. File.Delete does
            // nothing when the file is missing, so sqlite3 starts from a new file.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, script + ".test.db");
            File.Delete(file);
            // The script is read first, then the extra SQL; the default select 1 only prints a row
            // and changes nothing.
            Sqlite(file, ".read " + Path.Combine(Served.Root, "data", script + ".sql"), sql);
            // From here on DBContext's default connection opens this file.
            DBContext.SetConnectionString(ConnectionType.Default, "Data Source=" + file);
            return file;
        }

        /// <summary>Runs each command with sqlite3 on the file; returns the output.</summary>
        public static string Sqlite(string file, params string[] commands)
        {
            // Each command becomes one quoted argument, and sqlite3 runs them in turn, so commands
            // must hold no double quote.
            var info = new ProcessStartInfo("sqlite3", "\"" + file + "\" \"" + string.Join("\" \"", commands) + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(info))
            {
                // Reading to the end before WaitForExit keeps a full output pipe from stalling
                // sqlite3. Trim drops the final newline, so a count comes back as 1 rather than 1
                // and a newline.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output.Trim();
            }
        }
    }

    /// <summary>Welnevik.Data.TestCase's generated entities on the Northwind sample.</summary>
    [TestClass]
    public class OrmTests
    {
        [TestInitialize]
        public void Fresh() { Db.Fresh("northwind"); }

        /// <summary>
        /// Order IDs in the order the list returns them, for order-sensitive comparisons.
        /// </summary>
        static int[] Ids(Expression exp) { return Order.List(exp).Select(o => o.OrderID).ToArray(); }

        [TestMethod]
        public void ListsOrdersByEachKindOfCondition()
        {
            // A null expression lists every order: all 9 in the script.
            Assert.AreEqual(9, Order.List(null).Count);
            CollectionAssert.AreEqual(new[] { 10251, 10252, 10256 }, Ids(Order.employeeID.Eq(3)));
            CollectionAssert.AreEqual(new[] { 10248, 10249, 10251, 10252, 10253, 10256 }, Ids(Order.employeeID.In(new[] { 1, 3, 5 })));
            Expression usa = Order.employeeID.In(Employee.employeeID, Employee.country.Eq("USA"));
            // The subquery's value becomes a parameter, numbered from @p0.
            Assert.AreEqual("EmployeeID in (select EmployeeID from Employees where Country=@p0)", usa.ToString());
            CollectionAssert.AreEqual(new[] { 10249, 10250, 10251, 10252, 10253, 10256 }, Ids(usa));
            CollectionAssert.AreEqual(new[] { 10248, 10249, 10250, 10251, 10252, 10253 }, Ids(Order.orderDate.Between("1995-01-01", "1995-12-31")));
            CollectionAssert.AreEqual(new[] { 10253, 10256 }, Ids(Order.shippedDate == null));
            // & joins the two conditions with and. Parameters are numbered in the order they
            // appear: @p0 for 3 and @p1 for the date.
            Expression both = (Order.employeeID == 3) & (Order.orderDate > "1996-01-01");
            Assert.AreEqual("(EmployeeID=@p0) and (OrderDate>@p1)", both.ToString());
            CollectionAssert.AreEqual(new object[] { "@p0", 3, "@p1", "1996-01-01" }, both.Parameters.SelectMany(p => new[] { p.Name, p.Value }).ToArray());
            CollectionAssert.AreEqual(new[] { 10256 }, Ids(both));
            CollectionAssert.AreEqual(new[] { 10249, 10251, 10252, 10254, 10256 }, Ids((Order.employeeID == 3) | (Order.customerID == "ALFKI")));
            // At with the table name gives the same three orders as Eq(3).
            CollectionAssert.AreEqual(new[] { 10251, 10252, 10256 }, Ids(Order.employeeID.At("Orders") == 3));
        }

        [TestMethod]
        public void CountsAndAggregates()
        {
            Assert.AreEqual(9, Order.Count(null));
            Assert.AreEqual(3, Order.Count(Order.orderDate.Between("1995-01-01", "1995-01-31")));
            Expression january = Detail.orderID.In(Order.orderID, Order.orderDate.Between("1995-01-01", "1995-01-31"));
            string price = string.Format("{0}*{1}", Detail.unitPrice, Detail.quantity);
            // Converts whatever numeric type the provider returns, then rounds to two places
            // before comparing.
            Func<object, decimal> round = v => Math.Round(Convert.ToDecimal(v), 2);
            Assert.AreEqual(2001m, round(Detail.SUM(price, january)));
            // Freights 10, 10 and 40.
            Expression three = Order.orderID.In(new[] { 10249, 10250, 10251 });
            // Without the flag the sum is 10 + 10 + 40 = 60; with it each distinct freight counts
            // once, 10 + 40 = 50.
            Assert.AreEqual("60 50", string.Join(" ", round(Order.SUM("Freight", false, three)), round(Order.SUM("Freight", true, three))));
        }

        [TestMethod]
        public void GroupedViewsCountOrders()
        {
            IList<OrdersByEmployee> byEmployee = OrdersByEmployee.List(Order.employeeID.At("o").In(Employee.employeeID, Employee.country == "USA"));
            CollectionAssert.AreEquivalent(new[] { "1:2", "3:3", "4:1" }, byEmployee.Select(v => v.EmployeeID + ":" + v.Orders).ToArray());
            // Comparing with an array selects the orders of any listed customer.
            IList<OrderByCustomer> byCustomer = OrderByCustomer.List(Order.customerID.At("o") == new[] { "ANATR", "ANTON", "BLONP" });
            CollectionAssert.AreEquivalent(new[] { "ANATR:2", "ANTON:2", "BLONP:2" }, byCustomer.Select(v => v.CustomerID + ":" + v.Orders).ToArray());
            // With no filter the view has 6 rows.
            Assert.AreEqual(6, OrdersByEmployee.Count(null));
        }

        [TestMethod]
        public void LoadsSavesAndDeletesByKey()
        {
            Employee janet = Employee.Load(3);
            Assert.AreEqual("Janet", janet.FirstName);
            janet.Country = "China";
            janet.Save();
            Assert.AreEqual("China", Employee.Load(3).Country);
            // The update left the row count alone: still the script's 7 employees.
            Assert.AreEqual(7, Employee.Count(null));
            // Jet's SELECT @@IDENTITY reads the new key back on SQLite too.
            Employee alex = new Employee { FirstName = "Alex", LastName = "Doe" };
            alex.Save();
            Assert.AreEqual(8, alex.EmployeeID);
            Assert.IsNull(Employee.Load(99));
            Employee.Load(7).Delete();
            Assert.IsNull(Employee.Load(7));
            // The discount compares as a float, 0.15f.
            Assert.AreEqual(0.15f, Detail.ListFirst((Detail.orderID == 10250) & (Detail.productID == 4)).Discount);
            Detail.Delete(Detail.orderID == 10248);
            Assert.AreEqual(9, Detail.Count(null));
        }
    }
}
