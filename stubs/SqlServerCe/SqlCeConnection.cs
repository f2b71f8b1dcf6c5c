// Stand-in for SQL Server Compact 3.5's SqlCeConnection (Windows only): the .sdf file is an SQLite
// database, opened through System.Data.SQLite. The connection string's Password is accepted and
// ignored: there is no encryption here.
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDisposable
    {
        internal readonly SQLiteConnection connection;

        public SqlCeConnection(string connectionString)
        {
            connection = new SQLiteConnection(ToSQLite(connectionString));
        }

        public ConnectionState State
        {
            get { return connection.State; }
        }

        public void Open()
        {
            connection.Open();
        }

        public void Close()
        {
            connection.Close();
        }

        public SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(null, this);
        }

        public void Dispose()
        {
            connection.Dispose();
        }

        /// <summary>
        /// SQL Server Compact connection string to SQLite's: the password is dropped and, as with
        /// SQL Server Compact, a missing file is an error rather than a new empty database.
        /// </summary>
        internal static string ToSQLite(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            builder.Remove("Password");
            builder["FailIfMissing"] = "True";
            return builder.ConnectionString;
        }
    }
}
