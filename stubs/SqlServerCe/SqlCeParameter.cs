// Stand-in for SQL Server Compact 3.5's SqlCeParameter: a named value for an SqlCeCommand.
namespace System.Data.SqlServerCe
{
    public class SqlCeParameter
    {
        public SqlCeParameter(string parameterName, SqlDbType dbType)
        {
            ParameterName = parameterName;
            SqlDbType = dbType;
        }

        public string ParameterName { get; set; }

        public SqlDbType SqlDbType { get; set; }

        public object Value { get; set; }
    }
}
