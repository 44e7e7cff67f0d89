/*
 * Wraps a pooled Redis client manager, built from a configuration section's writer and reader host
 * lists, in methods that store values as JSON strings and read them back as objects, raw JSON or
 * JSON arrays. Every read method takes a read-only client from the pool and every write method
 * takes a read-write client, and each is disposed at the end of its using block. Writes serialize
 * with Json.NET and call Save on the client before returning, while reads deserialize into a
 * runtime type or a generic type. Lists are Redis lists whose items are each one JSON document,
 * read whole or by zero-based page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ServiceStack.Redis;
using System.Configuration;
using Newtonsoft.Json;
namespace ServiceStack.Redis.Extend
{
    public class RedisClient
    {
        /// <summary>
        /// Set once by Init from either constructor and used by every operation afterwards.
        /// </summary>
        private PooledRedisClientManager mClientManager;

        public RedisClient() {
            Init(PooledRedisSection.Instance);
        }

        public RedisClient(string config) {
            // The named section is cast to PooledRedisSection, so the name must refer to a section
            // of that type.
            Init((PooledRedisSection)ConfigurationManager.GetSection(config));
        }

        private void Init(PooledRedisSection section)
        {
            // Host strings are copied in configuration order, writers becoming the read-write
            // hosts and readers the read-only hosts.
            var writehost = new List<String>();

            foreach(RedisServer host in section.Writers)
                writehost.Add(host.Host);

            var readhost = new List<String>();

            foreach(RedisServer host in section.Readers)
                readhost.Add(host.Host);

            // Db, PoolSize and PoolTimeOut are passed straight from the section to the manager.
            mClientManager =new PooledRedisClientManager(writehost, readhost, null,
                                                         section.Db, section.PoolSize, section.PoolTimeOut);
        }

        public PooledRedisClientManager ClientManager
        {
            get
            {
                return mClientManager;
            }
        }

        #region 基础redis操作方法
        /// <summary>
        /// The object from Get is cast back to T, and an absent key gives null, which the class
        /// constraint on T allows.
        /// </summary>
        public T Get<T>(string id) where T : class,new() {
            return (T)Get(id, typeof(T));
        }

        public object Get(string id, Type type)
        {
            using (IRedisClient client = mClientManager.GetReadOnlyClient())
            {
                string jsonstr = client.GetValue(id);
                // A missing key and an empty stored string both yield null without calling
                // Json.NET.
                if (string.IsNullOrEmpty(jsonstr))
                    return null;
                return JsonConvert.DeserializeObject(jsonstr, type);
            }
        }

        public string GetJson(string id)
        {
            using (IRedisClient client = mClientManager.GetReadOnlyClient())
            {
                // Returns the stored text unparsed, so callers get the JSON exactly as written by
                // Set.
                return (client.GetValue(id));
            }
        }

        public int Count(string lstid)
        {
            using (IRedisClient client = mClientManager.GetReadOnlyClient())
            {
                // Counts the items in the Redis list, not the keys.
                return (client.GetListCount(lstid));
            }
        }

        /// <summary>
        /// 将列表数据序列化为json
        /// </summary>
        /// <param name="lstid"></param>
        /// <returns></returns>
        public string ListToJson(string lstid)
        {
            StringBuilder sb=new StringBuilder();
            sb.Append("[");
            using (IRedisClient client = mClientManager.GetReadOnlyClient())
            {
                List<String> lst= client.GetAllItemsFromList(lstid);
                ListToString(lst,sb);   
            }
            sb.Append("]");
            return sb.ToString();
        }

        /// <summary>
        /// Appends the items verbatim with a comma between them, since each is already JSON; items
        /// {"a":1} and {"a":2} inside the brackets become [{"a":1},{"a":2}], and an empty list
        /// gives [].
        /// </summary>
        private void ListToString(IList<String> items, StringBuilder sb)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (i > 0)
                    sb.Append(",");
                sb.Append(items[i]);
            }
        }

        /// <summary>
        /// 将列表数据序列化为json
        /// </summary>
        /// <param name="lstid"></param>
        /// <returns></returns>
        public string ListToJson(string lstid,int page,int size)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            using (IRedisClient client = mClientManager.GetReadOnlyClient())
            {
                // The page is zero-based and the range end is inclusive, so page 2 with size 10
                // reads items 20 to 29; a page past the end reads nothing and yields [].
                List<String> lst = client.GetRangeFromList(lstid, page*size, page*size+size-1);
                ListToString(lst, sb); 
            }
            sb.Append("]");
            return sb.ToString();
        }

        /// <summary>
        /// 获取泛指列表,注意如果数据过大可能导致速度缓慢
        /// </summary>
        /// <param name="lstid"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public System.Collections.IList List(string lstid,Type type)
        {
            // The list is created as List of the runtime type so the generic overloads can cast it
            // to IList<T>.
            Type listType = typeof(List<>).MakeGenericType(type);
            var list = (System.Collections.IList)Activator.CreateInstance(listType);

            using (IRedisClient client = mClientManager.GetReadOnlyClient()) {
                List<String> lst = client.GetAllItemsFromList(lstid);

                for (int i = 0; i < lst.Count; i++) { 
                    list.Add(JsonConvert.DeserializeObject(lst[i], type));
                }
            }

            return list;
        }

        public System.Collections.IList List(string lstid, int page,int size, Type type)
        {
            Type listType = typeof(List<>).MakeGenericType(type);
            var list = (System.Collections.IList)Activator.CreateInstance(listType);

            using (IRedisClient client = mClientManager.GetReadOnlyClient())
            {
                // Uses the same zero-based, inclusive paging as the paged ListToJson.
                List<String> lst = client.GetRangeFromList(lstid,page*size,page*size+size-1);

                for (int i = 0; i < lst.Count; i++)
                {
                    list.Add(JsonConvert.DeserializeObject(lst[i], type));
                }
            }

            return list;
        }

        public IList<T> List<T>(string lstid, int page, int size)
        {
           // The cast holds because the object built by List is a List<T> for the same T.
           return (IList<T>)List(lstid, page,size, typeof(T));
        }

        public IList<T> List<T>(string lstid) where T : class, new()
        {
            return (IList<T>)List(lstid, typeof(T));
        }

        public void AddToList(string lstid, Object value)
        {
            using (IRedisClient client = mClientManager.GetClient())
            {
                client.AddItemToList(lstid, JsonConvert.SerializeObject(value));
                // Save follows every write made through this class.
                client.Save();
            }
        }

        public void EnqueueToList(string lstid, Object value)
        {
            using (IRedisClient client = mClientManager.GetClient())
            {
                // Works like AddToList except that it calls EnqueueItemOnList instead of
                // AddItemToList.
                client.EnqueueItemOnList(lstid, JsonConvert.SerializeObject(value));
                client.Save();
            } 
        }

        public void WriteAction(Action<IRedisClient> action)
        {
            using (IRedisClient client = mClientManager.GetClient())
            {
                // If the action throws, Save is skipped but the using block still disposes the
                // client.
                action.Invoke(client);
                client.Save();
            } 
        }

        public void ReadAction(Action<IRedisClient> action)
        {
            using (IRedisClient client = mClientManager.GetReadOnlyClient())
            {
                // The client is read-only and no Save is issued, so the action should only read.
                action.Invoke(client);
            }

        }

        public void Set(string id, Object value)
        {
            using (IRedisClient client = mClientManager.GetClient())
            {
                // SetEntry replaces any existing value under the key.
                client.SetEntry(id, JsonConvert.SerializeObject(value));
                client.Save();
            }
        }

        public T GetItemFromList<T>(string lstid, int index)
        {
            using (IRedisClient client = mClientManager.GetReadOnlyClient())
            {
                string jsonstr = client.GetItemFromList(lstid, index);

                if (string.IsNullOrEmpty(jsonstr))
                {
                    // An absent or empty item yields default(T): null for reference types, zero
                    // for numeric types.
                    return default(T);
                }
                else
                {
                    return JsonConvert.DeserializeObject<T>(jsonstr);
                }
            }
        }

        #endregion
    }
}
