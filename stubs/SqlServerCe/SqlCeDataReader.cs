// Stand-in for SQL Server Compact 3.5's SqlCeDataReader: the rows of an SQLite query.
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataReader : IDisposable
    {
        private readonly SQLiteCommand command;
        private readonly SQLiteDataReader reader;

        internal SqlCeDataReader(SQLiteCommand command, SQLiteDataReader reader)
        {
            this.command = command;
            this.reader = reader;
        }

        public object this[string name]
        {
            get { return reader[name]; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public void Dispose()
        {
            reader.Dispose();
            command.Dispose();
        }
    }
}
