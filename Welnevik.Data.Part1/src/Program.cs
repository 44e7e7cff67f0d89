using System;
using Welnevik.Samples.Entities;

namespace Welnevik.Data.Part1
{
    class Program
    {
        static void Main(string[] args)
        {
            //The Connection string must be set.
            DBContext.SetConnectionString(ConnectionType.AccessOleDB, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=../../Northwind.mdb");
            //Retrieve an entity based on id.
            Employee employee = DBContext.Load<Employee>(3);
            Console.WriteLine(employee.FirstName + "\t" + employee.LastName);
            // If Country is null, the append below stores just "Change", because C# string
            // concatenation treats null as empty.
            Console.WriteLine(employee.Country);
            //Update the retrieved object.
            employee.Country += "Change";

            //Save the object to database.
            DBContext.Save(employee);

            //Create new instance
            employee = new Employee();
            // This is a fresh object, not the loaded record, so the earlier Save and this one act
            // on separate employees.
            employee.FirstName = "alex";
            employee.LastName = "Miller";
            //Save the new-created entity to database.
            DBContext.Save(employee);
            // Blocks until console input so the output stays visible.
            Console.Read();
        }
    }
}
