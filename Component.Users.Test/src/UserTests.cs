/*
 * MSTest tests that fill User objects and call Save on them, plus one that takes the first User
 * matching a Male comparison through ListFirst and prints its name and password; the tests share
 * only the test context.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Welnevik.Data;

namespace Component.Users.Test
{
    [TestClass]
    public class UserTests
    {
        public UserTests()
        {
        }

        private TestContext testContextInstance;

        /// <summary>
        ///Gets or sets the test context which provides
        ///information about and functionality for the current test run.
        ///</summary>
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
        public void Validate()
        {
            Component.Users.User u = new Component.Users.User();
            u.UserName = "a";
            u.Save();
        }
        [TestMethod]
        public void Cast()
        {
            User u = (User.sex == SexType.Male).ListFirst<User>();

            Console.WriteLine(string.Format("{0} PassWord:{1}", u.UserName, u.SysPassWord));
        }
        [TestMethod]
        public void AddUsers()
        {
            System.Random r = new Random();
            for (int i = 0; i < 1000; i++)
            {
                User u = new User();
                // The index suffix keeps each name distinct, for example i=7 gives Jordan7.
                u.UserName = "Jordan" + i;
                // Odd i gets Male and even i gets Femele, so i=0 is Femele and i=1 is Male, giving
                // 500 of each over 1000 iterations.
                if ((i % 2) != 0)
                {
                    u.Sex = SexType.Male;
                }
                else
                {
                    u.Sex = SexType.Femele;
                }
                // Next excludes its upper bound, so passwords run from 100000 to 999998 and always
                // have six digits.
                u.SysPassWord = r.Next(100000, 999999).ToString();
                u.EMail = "jordanlee" + i + "@mail.example";
                u.Save();
            }
        }
    }
}
