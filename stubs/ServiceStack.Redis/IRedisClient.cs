// Stands in for ServiceStack.Redis's IRedisClient: only the members ServiceStack.Redis.Extend calls.
using System;
using System.Collections.Generic;

namespace ServiceStack.Redis
{
    public interface IRedisClient : IDisposable
    {
        string GetValue(string key);
        int GetListCount(string listId);
        List<string> GetAllItemsFromList(string listId);
        List<string> GetRangeFromList(string listId, int startingFrom, int endingAt);
        void AddItemToList(string listId, string value);
        void EnqueueItemOnList(string listId, string value);
        void SetEntry(string key, string value);
        string GetItemFromList(string listId, int listIndex);
        void Save();
    }
}
