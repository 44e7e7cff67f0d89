// Stands in for ServiceStack.Redis's PooledRedisClientManager: hands each call on to a StackExchange.Redis
// connection, which already shares its sockets between callers, so the pool size and time-out are not needed.
using System.Collections.Generic;
using System.Linq;
using StackExchange.Redis;

namespace ServiceStack.Redis
{
    public class PooledRedisClientManager
    {
        private ConnectionMultiplexer mWriter;
        private ConnectionMultiplexer mReader;
        private int mDb;

        public PooledRedisClientManager(IEnumerable<string> readWriteHosts, IEnumerable<string> readOnlyHosts, object config,
                                        long? initialDb, int? poolSizeMultiplier, int? poolTimeOutSeconds)
        {
            mDb = (int)initialDb.GetValueOrDefault();
            string options = ",allowAdmin=true,abortConnect=false";
            mWriter = ConnectionMultiplexer.Connect(string.Join(",", readWriteHosts) + options);
            mReader = ConnectionMultiplexer.Connect(string.Join(",", readOnlyHosts) + options);
        }

        public IRedisClient GetClient()
        {
            return new RedisClient(mWriter.GetDatabase(mDb));
        }

        public IRedisClient GetReadOnlyClient()
        {
            return new RedisClient(mReader.GetDatabase(mDb));
        }

        class RedisClient : IRedisClient
        {
            private IDatabase mDatabase;

            public RedisClient(IDatabase database)
            {
                mDatabase = database;
            }

            public string GetValue(string key)
            {
                return mDatabase.StringGet(key);
            }

            public int GetListCount(string listId)
            {
                return (int)mDatabase.ListLength(listId);
            }

            public List<string> GetAllItemsFromList(string listId)
            {
                return GetRangeFromList(listId, 0, -1);
            }

            public List<string> GetRangeFromList(string listId, int startingFrom, int endingAt)
            {
                return mDatabase.ListRange(listId, startingFrom, endingAt).Select(v => (string)v).ToList();
            }

            public void AddItemToList(string listId, string value)
            {
                mDatabase.ListRightPush(listId, value);
            }

            public void EnqueueItemOnList(string listId, string value)
            {
                mDatabase.ListLeftPush(listId, value);
            }

            public void SetEntry(string key, string value)
            {
                mDatabase.StringSet(key, value);
            }

            public string GetItemFromList(string listId, int listIndex)
            {
                return mDatabase.ListGetByIndex(listId, listIndex);
            }

            public void Save()
            {
                mDatabase.Execute("SAVE");
            }

            /// <summary>
            /// Disposing does nothing in this stub, and the shared connection stays open, whereas a
            /// real pooled client is handed back to its pool.
            /// </summary>
            public void Dispose()
            {
            }
        }
    }
}
