/*
 * Abstract base of the version reader chain. Each link stores its own db_version and a nextService
 * link. GetHeadOfChain starts a fresh chain at the 1.0.4 reader, whose constructor builds the link
 * that follows.
 */
#region

using System.Data.SqlServerCe;
using SWVersion;

#endregion

namespace ValleTo.DBVersionSourceDB
{
    public abstract class DBVersionSourceDBServiceBase
    {
        public DBVersionSourceDBServiceBase nextService;
        public SWVersion.SWVersion db_version;

        public abstract bool CheckParameterService(SWVersion.SWVersion db_version_processed);
        public abstract void GetDataFromDB(SqlCeConnection con_db, ref OldData old_data, ref int righe_lette_totali,
            ref int righe_errate_totali);

        /// <summary>
        /// Returns a new head on every call, so chains are never shared between callers.
        /// </summary>
        public static DBVersionSourceDBServiceBase GetHeadOfChain()
        {
            return new DBVer_1_0_4();
        }
    }
}
