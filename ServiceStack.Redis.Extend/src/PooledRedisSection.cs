/*
 * Reads Redis pool settings from the config section named pooledRedisSection. These are the writer
 * and reader server lists, the database number, the pool size and the pool timeout, with defaults
 * for attributes that are left out.
 */
using System.Configuration;

namespace ServiceStack.Redis.Extend
{
    public class PooledRedisSection : ConfigurationSection
    {
        /// <summary>
        /// Looks the section up on each call. It returns null if the config declares no such
        /// section, and then the property getters fail.
        /// </summary>
        public static PooledRedisSection Instance
        {
            get
            {
                return (PooledRedisSection)ConfigurationManager.GetSection("pooledRedisSection");
            }
        }

        [ConfigurationProperty("writers")]
        public RedisServerCollection Writers
        {
            get { return (RedisServerCollection)this["writers"]; }
        }

        [ConfigurationProperty("readers")]
        public RedisServerCollection Readers
        {
            get { return (RedisServerCollection)this["readers"]; }
        }

        /// <summary>
        /// The default is 0L because the getter casts to long; a boxed int would fail that cast.
        /// </summary>
        [ConfigurationProperty("db", DefaultValue = 0L)]
        public long Db
        {
            get { return (long)this["db"]; }
        }

        [ConfigurationProperty("poolSize", DefaultValue = 10)]
        public int PoolSize
        {
            get { return (int)this["poolSize"]; }
        }

        [ConfigurationProperty("poolTimeOut", DefaultValue = 5)]
        public int PoolTimeOut
        {
            get { return (int)this["poolTimeOut"]; }
        }
    }
}
