/*
 * Exercises each public member of the extended RedisClient under MSTest: each test method builds
 * its own RedisClient, calls one member with an empty key, null object, null type or zero paging
 * values, and checks the result against a matching default. The generic helper methods are not
 * tests themselves; parameterless wrappers call them with MSTest's GenericParameterHelper as the
 * type argument. Because no client is shared, the only state on the class is the TestContext that
 * MSTest assigns. A test fails if the call or the equality check throws; otherwise it reaches
 * Assert.Inconclusive and is reported as inconclusive, not passed.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using ServiceStack.Redis.Extend;
using ServiceStack.Redis;
using System.Collections;
using System.Collections.Generic;

namespace ServiceStack.Redis.Extend.Test
{
    
    
    /// <summary>
    ///这是 RedisClientTest 的测试类，旨在
    ///包含所有 RedisClientTest 单元测试
    ///</summary>
    [TestClass()]
    public class RedisClientTest
    {
        /// <summary>
        /// Backing field for TestContext, which the MSTest runner assigns through the setter before
        /// a test runs.
        /// </summary>
        private TestContext testContextInstance;

        /// <summary>
        ///获取或设置测试上下文，上下文提供
        ///有关当前测试运行及其功能的信息。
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


        /// <summary>
        ///AddToList 的测试
        ///</summary>
        [TestMethod()]
        public void AddToListTest()
        {
            // A fresh client per test means nothing written here can be seen through the client
            // objects in other tests.
            RedisClient target = new RedisClient();
            string key = string.Empty;
            object obj = null;
            target.AddToList(key, obj);

            // Reached only if AddToList returned without throwing, so the run records an
            // inconclusive result rather than a failure.
            Assert.Inconclusive("无法验证不返回值的方法。");
        }

        /// <summary>
        ///Count 的测试
        ///</summary>
        [TestMethod()]
        public void CountTest()
        {
            RedisClient target = new RedisClient();
            string key = string.Empty;
            int expected = 0;
            int actual;
            actual = target.Count(key);
            // Int values are compared by value, so a non-zero count for the empty key fails here
            // before the inconclusive mark is reached.
            Assert.AreEqual(expected, actual);
            Assert.Inconclusive("验证此测试方法的正确性。");
        }

        /// <summary>
        ///EnqueueToList 的测试
        ///</summary>
        [TestMethod()]
        public void EnqueueToListTest()
        {
            RedisClient target = new RedisClient();
            string key = string.Empty;
            object obj = null;
            target.EnqueueToList(key, obj);

            Assert.Inconclusive("无法验证不返回值的方法。");
        }

        /// <summary>
        ///Get 的测试
        ///</summary>
        public void GetTestHelper<T>()
            where T : class, new()
        {
            // The class and new() constraints allow the expected value to be built with new T().
            RedisClient target = new RedisClient();
            string key = string.Empty;
            T expected = new T();
            T actual;
            actual = target.Get<T>(key);
            // For reference types AreEqual relies on T's Equals, so this passes only when T treats
            // the fresh instance and the returned one as equal, for example when it compares field
            // values.
            Assert.AreEqual(expected, actual);
            Assert.Inconclusive("验证此测试方法的正确性。");
        }

        [TestMethod()]
        public void GetTest()
        {
            // GenericParameterHelper satisfies both the class and new() constraints of the helper.
            GetTestHelper<GenericParameterHelper>();
        }

        /// <summary>
        ///Get 的测试
        ///</summary>
        [TestMethod()]
        public void GetTest1()
        {
            RedisClient target = new RedisClient();
            string key = string.Empty;
            System.Type type = null;
            object expected = null;
            object actual;
            // Both the key and the target type are passed as empty or null, so the check expects a
            // null result for that input.
            actual = target.Get(key, type);
            Assert.AreEqual(expected, actual);
            Assert.Inconclusive("验证此测试方法的正确性。");
        }

        /// <summary>
        ///GetJson 的测试
        ///</summary>
        [TestMethod()]
        public void GetJsonTest()
        {
            RedisClient target = new RedisClient();
            string key = string.Empty;
            string expected = string.Empty;
            string actual;
            actual = target.GetJson(key);
            Assert.AreEqual(expected, actual);
            Assert.Inconclusive("验证此测试方法的正确性。");
        }

        /// <summary>
        ///List 的测试
        ///</summary>
        public void ListTestHelper<T>()
            where T : class, new()
        {
            RedisClient target = new RedisClient();
            string key = string.Empty;
            IList<T> expected = null;
            IList<T> actual;
            actual = target.List<T>(key);
            // Passes only if List<T> returns null for an empty key, because a returned empty list
            // is not equal to null.
            Assert.AreEqual(expected, actual);
            Assert.Inconclusive("验证此测试方法的正确性。");
        }

        [TestMethod()]
        public void ListTest()
        {
            ListTestHelper<GenericParameterHelper>();
        }

        /// <summary>
        ///List 的测试
        ///</summary>
        [TestMethod()]
        public void ListTest1()
        {
            RedisClient target = new RedisClient();
            string key = string.Empty;
            System.Type type = null;
            IList expected = null;
            IList actual;
            actual = target.List(key, type);
            Assert.AreEqual(expected, actual);
            Assert.Inconclusive("验证此测试方法的正确性。");
        }

        /// <summary>
        ///List 的测试
        ///</summary>
        [TestMethod()]
        public void ListTest2()
        {
            RedisClient target = new RedisClient();
            string key = string.Empty;
            int currentPage = 0;
            int pageSize = 0;
            System.Type type = null;
            IList expected = null;
            IList actual;
            // Page number 0 and page size 0 are both passed, so this checks what the paged
            // overload returns at the lower edge of both ranges, expecting null.
            actual = target.List(key, currentPage, pageSize, type);
            Assert.AreEqual(expected, actual);
            Assert.Inconclusive("验证此测试方法的正确性。");
        }

        /// <summary>
        ///List 的测试
        ///</summary>
        public void ListTest3Helper<T>()
        {
            // Unlike the other helpers this one has no constraints on T, since it never constructs
            // a T.
            RedisClient target = new RedisClient();
            string key = string.Empty;
            int currentPage = 0;
            int pageSize = 0;
            IList<T> expected = null;
            IList<T> actual;
            actual = target.List<T>(key, currentPage, pageSize);
            Assert.AreEqual(expected, actual);
            Assert.Inconclusive("验证此测试方法的正确性。");
        }

        [TestMethod()]
        public void ListTest3()
        {
            ListTest3Helper<GenericParameterHelper>();
        }

        /// <summary>
        ///ListToJson 的测试
        ///</summary>
        [TestMethod()]
        public void ListToJsonTest()
        {
            RedisClient target = new RedisClient();
            string key = string.Empty;
            int currentPage = 0;
            int pageSize = 0;
            string expected = string.Empty;
            string actual;
            // The expected value is the empty string, so any JSON text returned for the empty key,
            // even an empty array, fails the equality check.
            actual = target.ListToJson(key, currentPage, pageSize);
            Assert.AreEqual(expected, actual);
            Assert.Inconclusive("验证此测试方法的正确性。");
        }

        /// <summary>
        ///ListToJson 的测试
        ///</summary>
        [TestMethod()]
        public void ListToJsonTest1()
        {
            RedisClient target = new RedisClient();
            string key = string.Empty;
            string expected = string.Empty;
            string actual;
            actual = target.ListToJson(key);
            Assert.AreEqual(expected, actual);
            Assert.Inconclusive("验证此测试方法的正确性。");
        }

        /// <summary>
        ///ReadAction 的测试
        ///</summary>
        [TestMethod()]
        public void ReadActionTest()
        {
            RedisClient target = new RedisClient();
            System.Action<IRedisClient> act = null;
            // The delegate is null, so the check only covers whether ReadAction accepts a null
            // action without throwing.
            target.ReadAction(act);

            Assert.Inconclusive("无法验证不返回值的方法。");
        }

        /// <summary>
        ///Set 的测试
        ///</summary>
        [TestMethod()]
        public void SetTest()
        {
            RedisClient target = new RedisClient();
            string key = string.Empty;
            object obj = null;
            target.Set(key, obj);

            Assert.Inconclusive("无法验证不返回值的方法。");
        }

        /// <summary>
        ///WriteAction 的测试
        ///</summary>
        [TestMethod()]
        public void WriteActionTest()
        {
            RedisClient target = new RedisClient();
            System.Action<IRedisClient> act = null;
            // Same null-delegate input as the read test, applied to the write path.
            target.WriteAction(act);

            Assert.Inconclusive("无法验证不返回值的方法。");
        }

        /// <summary>
        ///ClientManager 的测试
        ///</summary>
        [TestMethod()]
        public void ClientManagerTest()
        {
            RedisClient target = new RedisClient();
            PooledRedisClientManager actual;
            // The property value is read but not asserted on, so only an exception from the getter
            // can fail this test.
            actual = target.ClientManager;
            Assert.Inconclusive("验证此测试方法的正确性。");
        }
    }
}
