// Stand-in for SQL Server Compact 3.5's SqlCeConnection (Windows only): the .sdf file is an SQLite
// database, opened through System.Data.SQLite. The connection string's Password is accepted and
// ignored: there is no encryption here.
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDisposable
    {
        internal readonly SQLiteConnection connection;
        // The readers opened on this connection, ended when it closes.
        internal readonly List<SqlCeDataReader> readers = new List<SqlCeDataReader>();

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

        /// <summary>
        /// Ends the readers opened on it, disposed or not, so the file is released at once.
        /// </summary>
        public void Close()
        {
            foreach (SqlCeDataReader reader in readers)
                reader.Dispose();
            readers.Clear();
            connection.Close();
        }

        public SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(null, this);
        }

        public void Dispose()
        {
            Close();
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
