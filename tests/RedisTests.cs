/*
 * Checks the RedisClient wrapper from ServiceStack.Redis.Extend against a live Redis server. It
 * covers objects stored as JSON, lists read whole, by page or by index, raw read and write
 * actions, a client built from a named config section, and the redis.ashx handler served on port
 * 8112. Every test shares one client, and each uses keys made fresh by NewKey, so tests do not
 * read each other's values.
 */
using System;
using System.Net;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using ServiceStack.Redis.Extend;

namespace Backend.Tests
{
    [TestClass]
    public class RedisTests
    {
        public class Item
        {
            public string Name { get; set; }
        }

        /// <summary>
        /// Made with no arguments and shared by every test.
        /// </summary>
        static RedisClient mClient = new RedisClient();

        static string NewKey()
        {
            // test: plus 32 hex characters, new for each call.
            return "test:" + Guid.NewGuid().ToString("N");
        }

        [TestMethod]
        public void SetThenGet()
        {
            string key = NewKey();
            mClient.Set(key, new Item { Name = "ann" });
            Assert.AreEqual("ann", mClient.Get<Item>(key).Name);
            Assert.AreEqual("ann", ((Item)mClient.Get(key, typeof(Item))).Name);
            // The value is kept as JSON with the property name.
            Assert.AreEqual("{\"Name\":\"ann\"}", mClient.GetJson(key));
            Assert.IsNull(mClient.Get<Item>(NewKey()));
        }

        [TestMethod]
        public void ListsKeepOrderAndPage()
        {
            string key = NewKey();
            mClient.AddToList(key, new Item { Name = "b" });
            mClient.AddToList(key, new Item { Name = "c" });
            // AddToList appends and EnqueueToList puts the item first, so the list reads a, b, c.
            mClient.EnqueueToList(key, new Item { Name = "a" });
            Assert.AreEqual(3, mClient.Count(key));
            Assert.AreEqual("c", mClient.List<Item>(key)[2].Name);
            Assert.AreEqual("a", ((Item)mClient.List(key, typeof(Item))[0]).Name);
            // Paging takes a page index and a size: page 1 of size 2 skips two items, leaving only
            // c.
            Assert.AreEqual("c", mClient.List<Item>(key, 1, 2)[0].Name);
            Assert.AreEqual("b", ((Item)mClient.List(key, 0, 2, typeof(Item))[1]).Name);
            Assert.AreEqual("[{\"Name\":\"a\"},{\"Name\":\"b\"},{\"Name\":\"c\"}]", mClient.ListToJson(key));
            Assert.AreEqual("[{\"Name\":\"c\"}]", mClient.ListToJson(key, 1, 2));
            Assert.AreEqual("b", mClient.GetItemFromList<Item>(key, 1).Name);
            // An index past the end gives null.
            Assert.IsNull(mClient.GetItemFromList<Item>(key, 3));
        }

        [TestMethod]
        public void WriteActionThenReadAction()
        {
            string key = NewKey(), value = null;
            mClient.WriteAction(c => c.SetEntry(key, "v"));
            mClient.ReadAction(c => value = c.GetValue(key));
            Assert.AreEqual("v", value);
        }

        [TestMethod]
        public void ClientFromNamedSection()
        {
            string key = NewKey();
            mClient.Set(key, 7);
            // The named section reaches the same data, and 7 reads back as the JSON 7.
            Assert.AreEqual("7", new RedisClient("pooledRedisSection").GetJson(key));
        }

        [TestMethod]
        public void HandlerAnswersGetAndList()
        {
            string handler = Served.Start("ServiceStack.Redis.Extend", 8112) + "/redis.ashx?", url = handler + "type=System.String&key=", key = NewKey();
            mClient.Set(key, new Item { Name = "ann" });
            mClient.AddToList(key + "l", 1);
            mClient.AddToList(key + "l", 2);
            mClient.AddToList(key + "l", 3);
            var web = new WebClient();
            Assert.AreEqual("{\"Name\":\"ann\"}", web.DownloadString(url + key + "&cmd=get"));
            Assert.AreEqual("{\"Name\":\"ann\"}", web.DownloadString(handler + "cmd=get&key=" + key));
            Assert.AreEqual("[1,2,3]", web.DownloadString(url + key + "l&cmd=list"));
            // The handler pages the same way: index 1 with size 2 gives [3].
            Assert.AreEqual("[3]", web.DownloadString(url + key + "l&cmd=list&index=1&size=2"));
        }
    }
}
