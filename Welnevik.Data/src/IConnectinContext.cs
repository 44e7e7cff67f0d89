using System;
using System.Data;
using System.Data.Common;

namespace Welnevik.Data
{
    /// <summary>
    /// An open connection; whoever takes it from DBContext.Context disposes it.
    /// </summary>
    public interface IConnectinContext : IDisposable
    {
    }

    internal class ConnectinContext : IConnectinContext
    {
        private IDbConnection mConnection;

        internal ConnectinContext(DbProviderFactory factory, string connectionString)
        {
            mConnection = factory.CreateConnection();
            mConnection.ConnectionString = connectionString;
            mConnection.Open();
        }

        internal IDbConnection Connection
        {
            get { return mConnection; }
        }

        /// <summary>
        /// The query that reads back the key an insert generated on this connection.
        /// </summary>
        internal string IdentitySql
        {
            get { return mConnection.GetType().Name.StartsWith("Sqlite") ? "select last_insert_rowid()" : "SELECT @@IDENTITY"; }
        }

        public void Dispose()
        {
            mConnection.Dispose();
        }
    }
}
