/*
 * A Redis server entry in a writers or readers list, keyed by its required host.
 */
using System.Configuration;

namespace ServiceStack.Redis.Extend
{
    public class RedisServer : ConfigurationElement
    {
        [ConfigurationProperty("host", IsKey = true, IsRequired = true)]
        public string Host
        {
            get { return (string)this["host"]; }
        }
    }
}
