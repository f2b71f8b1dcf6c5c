// Stand-in for SQL Server Compact 3.5's provider factory, the one Entity Framework finds under the
// invariant name System.Data.SqlServerCe.3.5 (registered in the program's config): connections and
// commands are System.Data.SQLite's, and EF's SQL generation is System.Data.SQLite.Linq's provider
// services. As with SqlCeConnection, the connection string's Password is dropped (no encryption
// here) and a missing file fails to open. Mono's System.Data.Entity lacks EF's schema XSD
// resources; they are read from EntityFramework.dll (NuGet EntityFramework 6.4.4, same names).
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Reflection;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeProviderFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        static Assembly schemi_ef;

        // DbProviderFactories reads Instance when EntityConnection is built, before any metadata
        // is loaded or any connection opens.
        static SqlCeProviderFactory()
        {
            SQLiteConnection.Changed += OnSQLiteConnectionChanged;
            AppDomain.CurrentDomain.ResourceResolve += OnResourceResolve;
        }

        public override DbConnection CreateConnection()
        {
            return new SQLiteConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new SQLiteCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new SQLiteParameter();
        }

        public object GetService(Type serviceType)
        {
            return ((IServiceProvider)System.Data.SQLite.Linq.SQLiteProviderFactory.Instance).GetService(serviceType);
        }

        static void OnSQLiteConnectionChanged(object sender, ConnectionEventArgs e)
        {
            SQLiteConnection connection = sender as SQLiteConnection;
            if (e.EventType == SQLiteConnectionEventType.Opening && connection != null)
            {
                string sqlite = SqlCeConnection.ToSQLite(connection.ConnectionString);
                if (sqlite != connection.ConnectionString)
                    connection.ConnectionString = sqlite;
            }
        }

        static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
        {
            if (!args.Name.StartsWith("System.Data.Resources.", StringComparison.Ordinal))
                return null;
            if (schemi_ef == null)
                schemi_ef = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(typeof(SqlCeProviderFactory).Assembly.Location), "EntityFramework.dll"));
            return schemi_ef;
        }
    }
}
