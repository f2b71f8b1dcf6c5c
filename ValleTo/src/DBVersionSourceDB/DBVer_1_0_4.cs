/*
 * Reader for version 1.0.4 in a chain of per-version database readers. Its constructor links a
 * DBVer_1_1_0 as the next service. It accepts a processed version only when it compares equal to
 * its own. It returns zero read and zero bad rows, with an OldData whose lists are all empty.
 */
#region

using System.Data.SqlServerCe;
using SWVersion;
using ValleTo.DataStructure;

#endregion

namespace ValleTo.DBVersionSourceDB
{
    public class DBVer_1_0_4 : DBVersionSourceDBServiceBase
    {
        public DBVer_1_0_4()
        {
            nextService = new DBVer_1_1_0();
            db_version = new SWVersion.SWVersion("1.0.4");
        }

        public override bool CheckParameterService(SWVersion.SWVersion db_version_processed)
        {
            // A ConfrontaVersioni result of 0 accepts the version; any other result, higher or
            // lower, declines.
            if (SWVersion.SWVersion.ConfrontaVersioni(db_version, db_version_processed) == 0)
                return true;
            else
                return false;
        }

        public override void GetDataFromDB(SqlCeConnection con_db, ref OldData old_data, ref int righe_lette_totali, ref int righe_errate_totali)
        {
            righe_lette_totali = 0;
            righe_errate_totali = 0;

            // Assigning through ref swaps the caller's object for a new, empty OldData instead of
            // clearing the one passed in.
            old_data = new OldData();
        }
    }
}
