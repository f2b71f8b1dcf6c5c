// Stand-in for SQL Server Compact 3.5's SqlCeCommand: runs its text on the SQLite file of its
// SqlCeConnection.
using System.Collections.Generic;
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    public class SqlCeCommand : IDisposable
    {
        private readonly SqlCeConnection connection;
        private readonly List<SqlCeParameter> parameters = new List<SqlCeParameter>();

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            this.connection = connection;
        }

        public string CommandText { get; set; }

        public List<SqlCeParameter> Parameters
        {
            get { return parameters; }
        }

        public int ExecuteNonQuery()
        {
            using (SQLiteCommand command = Prepare())
                return command.ExecuteNonQuery();
        }

        /// <summary>
        /// The reader keeps the SQLite statement until it is disposed or its connection closes.
        /// </summary>
        public SqlCeDataReader ExecuteReader()
        {
            SQLiteCommand command = Prepare();
            SqlCeDataReader reader = new SqlCeDataReader(command, command.ExecuteReader());
            connection.readers.Add(reader);
            return reader;
        }

        /// <summary>
        /// Nothing to free: each run prepares its own SQLite statement.
        /// </summary>
        public void Dispose()
        {
        }

        // SQLite takes the type from each value; a null value is stored as NULL.
        private SQLiteCommand Prepare()
        {
            SQLiteCommand command = new SQLiteCommand(CommandText, connection.connection);
            foreach (SqlCeParameter p in parameters)
                command.Parameters.AddWithValue(p.ParameterName, p.Value ?? DBNull.Value);
            return command;
        }
    }
}
