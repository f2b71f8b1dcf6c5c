/*
 * Base for a chain of version-keyed handlers that copy old data into a SQL Server Compact
 * database; the chain starts at a DBVer_1_1_1 instance.
 */
using System.Data.SqlServerCe;
using SWVersion;

namespace ValleTo.DBVersionDestinationDB
{
    public abstract class DBVersionDestinationDBServiceBase
    {
        public DBVersionDestinationDBServiceBase nextService;
        public SWVersion.SWVersion db_version;

        public abstract bool CheckParameterService(SWVersion.SWVersion db_version_processed);

        /// <summary>
        /// Row totals are passed by ref so inserted and failed counts accumulate across calls.
        /// </summary>
        public abstract void SetDataToDB(SqlCeConnection con_db, OldData old_data, ref int righe_inserite_totali, ref int righe_errate_totali);

        protected DBVersionDestinationDBServiceBase()
        {
        }

        public static DBVersionDestinationDBServiceBase GetHeadOfChain()
        {
            return new DBVer_1_1_1();
        }
    }
}
