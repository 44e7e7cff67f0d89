using System.Configuration;
using System.Data.Common;
using Welnevik.Data.Mappings;

namespace Welnevik.Data
{
    /// <summary>
    /// Keeps one connection string per ConnectionType; the provider of each comes from the
    /// program's .config connectionStrings entry named after it (System.Data.OleDb without one).
    /// </summary>
    public static class DBContext
    {
        // The .config entries, read once (Mono's System.Web can later hide a test host's .config).
        private static ConnectionStringSettingsCollection mSettings = ConfigurationManager.ConnectionStrings;

        // The strings set by the program; null leaves the .config entry's string.
        private static string[] mConnectionStrings = new string[2];

        private static ConnectionType mType = ConnectionType.Default;

        /// <summary>
        /// A new context on the connection last set; the caller disposes it.
        /// </summary>
        public static IConnectinContext Context
        {
            get
            {
                ConnectionStringSettings setting = mSettings[mType.ToString()];
                string provider = setting == null ? "System.Data.OleDb" : setting.ProviderName;
                return new ConnectinContext(DbProviderFactories.GetFactory(provider), mConnectionStrings[(int)mType] ?? setting.ConnectionString);
            }
        }

        public static string DB
        {
            get { return mConnectionStrings[(int)ConnectionType.Default]; }
            set { SetConnectionString(ConnectionType.Default, value); }
        }

        public static void SetConnectionString(ConnectionType type, string connectionString)
        {
            mConnectionStrings[(int)type] = connectionString;
            mType = type;
        }

        /// <summary>
        /// The object whose [ID] column equals id, or null when there is none.
        /// </summary>
        public static T Load<T>(object id) where T : DataObject, new()
        {
            return ObjectMapper.Get(typeof(T)).Load<T>(id);
        }

        public static void Save(DataObject entity)
        {
            entity.Save();
        }
    }
}
