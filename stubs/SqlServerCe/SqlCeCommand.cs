// Stand-in for SQL Server Compact 3.5's SqlCeCommand: runs the text on the SQLite file of its
// SqlCeConnection.
using System.Collections.Generic;
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    public class SqlCeCommand : IDisposable
    {
        private readonly SQLiteCommand command;
        private readonly List<SqlCeParameter> parameters = new List<SqlCeParameter>();

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            command = new SQLiteCommand(commandText, connection.connection);
        }

        public string CommandText
        {
            get { return command.CommandText; }
            set { command.CommandText = value; }
        }

        public List<SqlCeParameter> Parameters
        {
            get { return parameters; }
        }

        public int ExecuteNonQuery()
        {
            BindParameters();
            return command.ExecuteNonQuery();
        }

        public SqlCeDataReader ExecuteReader()
        {
            BindParameters();
            return new SqlCeDataReader(command.ExecuteReader());
        }

        public void Dispose()
        {
            command.Dispose();
        }

        // SQLite takes the type from each value; a null value is stored as NULL.
        private void BindParameters()
        {
            command.Parameters.Clear();
            foreach (SqlCeParameter p in parameters)
                command.Parameters.AddWithValue(p.ParameterName, p.Value ?? DBNull.Value);
        }
    }
}
