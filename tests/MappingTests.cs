/*
 * Checks Welnevik.Data's attribute mapping against a fresh SQLite copy of the northwind script,
 * which Db.Fresh rebuilds before each test together with an Accounts table. Account maps through
 * IAccount's attributes: a key filled on save, a unique non-null name and an encrypted password,
 * with each setter reporting its change to EntityState. The other tests query
 * Welnevik.Data07.Test's Employee and CountByCity through Expression objects. Two tests run the
 * sample programs under mono and check their printed lines.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Welnevik.Data;
using Welnevik.Data.Mappings;
using Welnevik.Data.Validates;
using Welnevik.Data07.Test;

namespace Backend.Tests
{
    [Table("Accounts")]
    interface IAccount
    {
        /// <summary>
        /// Save fills this key itself: the test finds a 36 character value after saving an Account
        /// given no ID.
        /// </summary>
        [ID, UID]
        string AccountID { get; set; }

        /// <summary>
        /// These attribute messages are what WelnevikException carries when Save refuses an object.
        /// </summary>
        [Unique("name taken"), NotNull("name empty"), Column]
        string Name { get; set; }

        /// <summary>
        /// Stored in another form in the table, but read back as plain text by Load.
        /// </summary>
        [NotNull("password empty"), Column, Encrypt]
        string Password { get; set; }
    }

    /// <summary>Mapped through its [Table] interface, the way FileWebManage's models are.</summary>
    class Account : DataObject, IAccount
    {
        string mAccountID, mName, mPassword;
        public string AccountID { get { return mAccountID; } set { mAccountID = value; EntityState.FieldChange("AccountID"); } }
        public string Name { get { return mName; } set { mName = value; EntityState.FieldChange("Name"); } }
        public string Password { get { return mPassword; } set { mPassword = value; EntityState.FieldChange("Password"); } }
    }

    /// <summary>The attribute-mapped objects (Welnevik.Data07.Test's classes) and the Welnevik.Data07.Test and Welnevik.Data.Part1 programs.</summary>
    [TestClass]
    public class MappingTests
    {
        string mFile;

        /// <summary>
        /// Runs before each test, so each one starts from the script's rows plus an empty Accounts
        /// table.
        /// </summary>
        [TestInitialize]
        public void Fresh() { mFile = Db.Fresh("northwind", "create table Accounts (AccountID text primary key, Name text, Password text)"); }

        [TestMethod]
        public void InsertsThenUpdatesWithIdentityKey()
        {
            var lena = new Employee { FirstName = "Lena", LastName = "Morrow", City = "广州" };
            lena.Save();
            // The script's employees leave 8 as the next identity value. A count of 8 after the
            // second Save shows that it updated the row instead of inserting again.
            Assert.AreEqual(8, lena.EmployeeID);
            lena.City = "深圳";
            lena.Save();
            Assert.AreEqual(8, new Expression().Count<Employee>());
            Assert.AreEqual("深圳", DBContext.Load<Employee>(8).City);
            // A marked update writes only the columns that were set.
            var janet = new Employee { EmployeeID = 3, Country = "China" };
            // _Loaded makes Save treat the object as an existing row, so it updates employee 3
            // instead of inserting a new one.
            janet.EntityState._Loaded = true;
            DBContext.Save(janet);
            Employee loaded = DBContext.Load<Employee>(3);
            Assert.AreEqual("China Kirkland Janet", string.Join(" ", loaded.Country, loaded.City, loaded.FirstName));
            // Loading a key with no row gives null, not an exception.
            Assert.IsNull(DBContext.Load<Employee>(99));
        }

        static string Refusal(DataObject item)
        {
            // Null means Save succeeded; otherwise this returns the WelnevikException message,
            // which the tests compare with the attribute texts.
            try { item.Save(); return null; }
            catch (WelnevikException e) { return e.Message; }
        }

        [TestMethod]
        public void UidKeyEncryptionAndValidation()
        {
            var ann = new Account { Name = "ann", Password = "secret" };
            ann.Save();
            Assert.AreEqual(36, ann.AccountID.Length);
            // The raw column read through sqlite3 differs from the plain text.
            Assert.AreNotEqual("secret", Db.Sqlite(mFile, "select Password from Accounts"));
            Assert.AreEqual("secret", DBContext.Load<Account>(ann.AccountID).Password);
            Assert.AreEqual("name taken", Refusal(new Account { Name = "ann", Password = "x" }));
            Assert.AreEqual("name empty", Refusal(new Account { Name = "", Password = "x" }));
            Assert.AreEqual("password empty", Refusal(new Account { Name = "bo" }));
            // Saving the same object again passes the Unique check on its own name, and the count
            // stays at 1.
            Assert.IsNull(Refusal(ann));
            Assert.AreEqual(1, new Expression().Count<Account>());
        }

        [TestMethod]
        public void CountsGroupedByTheOtherColumns()
        {
            // Two employees are in this city, as the Edit test also finds, so the single grouped
            // row counts 2.
            Assert.AreEqual(2, (CountByCity.city == "广州").List<CountByCity>().Single().Count);
        }

        [TestMethod]
        public void EditsAndDeletesMatchingRows()
        {
            // Edit and Delete return the number of rows they touched; the script's 7 employees
            // less the one deleted leave 6.
            Assert.AreEqual(2, (Employee.city == "广州").Edit<Employee>(Employee.region.NewValue("华南")));
            Assert.AreEqual(2, (Employee.region == "华南").Count<Employee>());
            Assert.AreEqual(1, (Employee.country == "UK").Delete<Employee>());
            Assert.AreEqual(6, new Expression().Count<Employee>());
        }

        [TestMethod]
        public void PagesInTheGivenOrder()
        {
            CollectionAssert.AreEqual(new[] { "Davolio", "Fuller" }, new Expression().List<Employee>(new Region(1, 2), "LastName").Select(e => e.LastName).ToArray());
            CollectionAssert.AreEqual(new[] { "Buchanan" }, new Expression().List<Employee>(new Region(3, 2), "LastName desc").Select(e => e.LastName).ToArray());
            // ListFirst gives null when no row matches.
            Assert.IsNull((Employee.city == "Nowhere").ListFirst<Employee>());
        }

        /// <summary>Runs the part's program with mono in its output folder, as README does; returns its lines.</summary>
        static string[] Run(string part, string exe)
        {
            // Runs in the part's bin/Debug/net48 folder, so relative paths in the program resolve
            // there. LANG makes mono write UTF-8, which StandardOutputEncoding then reads.
            var info = new ProcessStartInfo("mono", exe) { WorkingDirectory = Path.Combine(Served.Root, part, "bin/Debug/net48"), UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 };
            info.EnvironmentVariables["LANG"] = "C.UTF-8";
            using (Process p = Process.Start(info))
            {
                // With standard input closed at once, a console read in the program gets end of
                // input instead of waiting.
                p.StandardInput.Close();
                string output = p.StandardOutput.ReadToEnd();
                // Output is read to the end before WaitForExit, so a full output pipe cannot stall
                // the program.
                p.WaitForExit();
                return output.Split('\n');
            }
        }

        [TestMethod]
        public void Data07ProgramInsertsAndCounts()
        {
            string[] lines = Run("Welnevik.Data07.Test", "Welnevik.Data07.Test.exe");
            // The first ID is matched as any number rather than a fixed one.
            StringAssert.Matches(lines[0], new System.Text.RegularExpressions.Regex(@"^ID:\d+\t FirstName:Lena$"));
            Assert.AreEqual("ID:6\t FirstName:Wei", lines[1]);
            CollectionAssert.Contains(lines, "USA:4");
            CollectionAssert.Contains(lines, "WA:4");
            // Substring(3) drops the two-character city name and its colon, leaving the count.
            Assert.IsTrue(int.Parse(lines.Single(l => l.StartsWith("广州:")).Substring(3)) >= 3);
        }

        [TestMethod]
        public void Part1ProgramUpdatesAndInserts()
        {
            string db = Path.Combine(Served.Root, "Welnevik.Data.Part1/bin/Northwind.mdb");
            string alex = "select count(*) from Employees where FirstName='alex'";
            // Counted before the run, so the check holds however many runs came earlier.
            int before = int.Parse(Db.Sqlite(db, alex));
            string[] lines = Run("Welnevik.Data.Part1", "Welnevik.Data.Part1.exe");
            Assert.AreEqual("Janet\tLeverling", lines[0]);
            // The program prints a country, and the stored value is that country with Change
            // appended.
            Assert.AreEqual(lines[1] + "Change", Db.Sqlite(db, "select Country from Employees where EmployeeID=3"));
            Assert.AreEqual(before + 1, int.Parse(Db.Sqlite(db, alex)));
        }
    }
}
