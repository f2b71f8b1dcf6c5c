/*
 * Copies the rows of a version 1.1.2 SQL Server Compact database into a new OldData object, one
 * table at a time, and reports how many rows were read and how many were rejected. The constructor
 * sets the version this class handles and links a DBVer_1_1_3 instance as nextService.
 * CheckParameterService tells whether a given version matches 1.1.2. GetDataFromDB repeats one
 * pattern for every table: open a reader, convert each row into a DataStructure row object, add it
 * to the matching OldData list, and log and count rows that fail. Table order matters, because the
 * job, system and installed-article ID lists collected on the way become WHERE filters for the
 * tables read after them.
 */
using System;

using System.Data.SqlServerCe;

using logtracer;

using Defines = ValleTo.Defines;
using DataStructure = ValleTo.DataStructure;

namespace ValleTo.DBVersionSourceDB
{
    /// <summary>
    /// Handler for schema version 1.1.2. db_version and nextService are assigned but not declared
    /// here, so they come from DBVersionSourceDBServiceBase; the class fills them and overrides the
    /// two service methods.
    /// </summary>
    public class DBVer_1_1_2 : DBVersionSourceDBServiceBase
    {
        /// <summary>
        /// Sets the two inherited fields; nothing is read from the database until GetDataFromDB is
        /// called.
        /// </summary>
        public DBVer_1_1_2()
        {
            // Building this instance also builds a DBVer_1_1_3 and whatever that constructor
            // creates in turn, so the whole successor chain exists as soon as this object does.
            nextService = new DBVer_1_1_3();
            // CheckParameterService compares against this version object on every call; it is
            // parsed once here from the literal string.
            db_version = new SWVersion.SWVersion("1.1.2");
        }

        /// <summary>
        /// Returns true only when SWVersion.ConfrontaVersioni yields 0 for this handler's version
        /// and the version being processed. Any other result, for example for a 1.1.3 database,
        /// returns false.
        /// </summary>
        public override bool CheckParameterService(SWVersion.SWVersion db_version_processed)
        {
            return SWVersion.SWVersion.ConfrontaVersioni(db_version, db_version_processed) == 0;
        }

        /// <summary>
        /// Discards whatever the caller passed in the three ref parameters: old_data gets a fresh
        /// OldData and both counters restart at zero. Each table block is independent. If its
        /// reader cannot be opened, the failure is logged and the table is skipped. A row that
        /// fails conversion is logged and added to righe_errate_totali. A good row is added to the
        /// matching OldData list and to righe_lette_totali. Conversion and reader-open failures are
        /// caught inside the method, so the two counts and the log are how the caller learns about
        /// them.
        /// </summary>
        public override void GetDataFromDB(SqlCeConnection con_db, ref OldData old_data, ref int righe_lette_totali, ref int righe_errate_totali)
        {
            // A new OldData replaces the caller's object; every Add below targets a list member of
            // this new instance.
            old_data = new OldData();
            // Both totals start at zero here and only grow by the per-table sums, so they describe
            // this call alone.
            righe_lette_totali = 0;
            righe_errate_totali = 0;
            // Per-table counters. rows numbers every row the reader returns and is used in error
            // messages. num_letti counts rows added and err_rows counts rows rejected, so after a
            // table rows equals num_letti plus err_rows.
            int num_letti;
            int rows;
            int err_rows;

            num_letti = 0;
            // tblLOG is read first and depends on no other table; every later block follows its
            // template.
            string tableName = "tblLOG";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            // The table name is formatted into the command text, and each block creates a new
            // SqlCeCommand on the same connection, which must already be open for ExecuteReader to
            // return data.
            SqlCeCommand cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0}", tableName), con_db);
            SqlCeDataReader sqlrdr_start = null;
            // ExecuteReader has its own try. A failure here, for example a table absent from this
            // database file, is logged and leaves sqlrdr_start null, so the block below skips the
            // table and the totals are untouched.
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            // Only an opened reader is walked. The counters are reset inside this branch so each
            // table's summary line reports only its own rows.
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                // Read moves forward one row and returns false at the end. It sits outside the
                // per-row try, so the row catch covers the conversion code only, not the read
                // itself.
                while (sqlrdr_start.Read())
                {
                    // Each row is converted inside its own try, so one bad row is logged and
                    // skipped while the loop moves on to the next. A column name missing from this
                    // file's schema makes the indexer throw here, so every row of that table would
                    // be counted as an error.
                    try
                    {
                        // rows is incremented before any column is touched, so even a row that
                        // fails on its first field has a correct 1-based number in the error
                        // message.
                        rows++;
                        DateTime DataIns_TMP = DateTime.MinValue;
                        // In tblLOG the installer, error and insert-date fields are nullable. A
                        // value that fails to parse, including a database NULL whose
                        // DBNull.ToString gives an empty string, leaves the field null instead of
                        // rejecting the row.
                        DateTime? DataIns = null;
                        int ID_TMP = 0;
                        int ID = 0;
                        int? IDInstallatore = null;
                        int? IDErrore = null;
                        // Text columns are copied through ToString. A NULL becomes an empty string
                        // and never rejects the row.
                        string Descrizione = sqlrdr_start["Descrizione"].ToString();
                        // ID_TMP is shared by both integer parses. It is copied into the nullable
                        // field only when TryParse succeeds, so the zero left by a failed parse
                        // never reaches the row.
                        if (int.TryParse(sqlrdr_start["IDInstallatore"].ToString(), out ID_TMP)) IDInstallatore = ID_TMP;
                        if (int.TryParse(sqlrdr_start["IDErrore"].ToString(), out ID_TMP)) IDErrore = ID_TMP;
                        // The column value is turned into text with ToString and parsed back with
                        // DateTime.TryParse. Both use the current culture, so a date stored in the
                        // column round-trips through the same format.
                        if (DateTime.TryParse(sqlrdr_start["DataIns"].ToString(), out DataIns_TMP)) DataIns = DataIns_TMP;
                        // ID is the only required field in this table. Example: if the fourth row
                        // has a NULL ID, the empty string fails int.TryParse, the log shows
                        // "ROWS:4 ; FIELD:ID", err_rows grows by one and nothing is added.
                        if (!int.TryParse(sqlrdr_start["ID"].ToString(), out ID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));


                        // The row object is built only after every check above has passed, so a
                        // rejected row leaves no partial entry in old_data.tblLOG.
                        DataStructure.tblLOG tblLOG_Row_new = new DataStructure.tblLOG();
                        tblLOG_Row_new.ID = ID;
                        tblLOG_Row_new.IDInstallatore = IDInstallatore;
                        tblLOG_Row_new.DataIns = DataIns;
                        tblLOG_Row_new.Descrizione = Descrizione;
                        tblLOG_Row_new.IDErrore = IDErrore;
                        // num_letti is incremented after Add, so a row counts as read only once it
                        // is in the list.
                        old_data.tblLOG.Add(tblLOG_Row_new); num_letti++;
                    }
                    catch (Exception e)
                    {
                        // Only the exception message is logged. For the conversion failures thrown
                        // above, that message carries the row number and field label, which
                        // identify the bad row.
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                // Summary for this table. Five rows with one failure logs "Rows read:4 ; Rows with
                // errors:1".
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                // The totals grow only inside the reader branch, so a table whose reader failed to
                // open adds nothing to either total.
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }

            num_letti = 0;
            // Language table. LCID is held as a short, so a value outside -32768 to 32767 fails
            // the parse and rejects the row. Both dates are required here, unlike the optional
            // DataIns in tblLOG.
            tableName = "tblLCID";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0}", tableName), con_db);
            // Resetting to null before each ExecuteReader keeps a failed open from leaving the
            // previous table's reader in place to be walked a second time.
            sqlrdr_start = null;
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                while (sqlrdr_start.Read())
                {
                    try
                    {
                        rows++;
                        DateTime DataIns = DateTime.MinValue;
                        DateTime DataMod = DateTime.MinValue;
                        short LCID = 0;
                        string Lingua = sqlrdr_start["Lingua"].ToString();
                        string Descrizione = sqlrdr_start["Descrizione"].ToString();
                        string CultureInfo = sqlrdr_start["CultureInfo"].ToString();
                        // Checks run in the order LCID, DataIns, DataMod. When several fields are
                        // bad, the message names the first one in that order.
                        if (!short.TryParse(sqlrdr_start["LCID"].ToString(), out LCID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "LCID"));
                        if (!DateTime.TryParse(sqlrdr_start["DataIns"].ToString(), out DataIns)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataIns"));
                        if (!DateTime.TryParse(sqlrdr_start["DataMod"].ToString(), out DataMod)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataMod"));

                        DataStructure.tblLCID tblLCID_Row_new = new DataStructure.tblLCID();
                        tblLCID_Row_new.LCID = LCID;
                        tblLCID_Row_new.Lingua = Lingua;
                        tblLCID_Row_new.Descrizione = Descrizione;
                        tblLCID_Row_new.CultureInfo = CultureInfo;
                        tblLCID_Row_new.DataIns = DataIns;
                        tblLCID_Row_new.DataMod = DataMod;
                        old_data.tblLCID.Add(tblLCID_Row_new); num_letti++;
                    }
                    catch (Exception e)
                    {
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }

            num_letti = 0;
            // Translation keys. Unlike most tables, ID here is text rather than a number.
            tableName = "tblTraduzioni";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0}", tableName), con_db);
            sqlrdr_start = null;
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                while (sqlrdr_start.Read())
                {
                    try
                    {
                        rows++;
                        DateTime DataIns = DateTime.MinValue;
                        DateTime DataMod = DateTime.MinValue;
                        // ID is read as raw text. A NULL ID gives an empty string, which the check
                        // below rejects.
                        string ID = sqlrdr_start["ID"].ToString();
                        string Descrizione = sqlrdr_start["Descrizione"].ToString();

                        if (!DateTime.TryParse(sqlrdr_start["DataIns"].ToString(), out DataIns)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataIns"));
                        if (!DateTime.TryParse(sqlrdr_start["DataMod"].ToString(), out DataMod)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataMod"));
                        // The emptiness check on ID runs after both date checks. A row with a NULL
                        // ID and a bad DataIns is therefore reported as a DataIns failure.
                        if (ID == string.Empty) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));

                        DataStructure.tblTraduzioni tblTraduzioni_Row_new = new DataStructure.tblTraduzioni();
                        tblTraduzioni_Row_new.ID = ID;
                        tblTraduzioni_Row_new.Descrizione = Descrizione;
                        tblTraduzioni_Row_new.DataIns = DataIns;
                        tblTraduzioni_Row_new.DataMod = DataMod;
                        old_data.tblTraduzioni.Add(tblTraduzioni_Row_new); num_letti++;
                    }
                    catch (Exception e)
                    {
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }


            num_letti = 0;
            // Links translation keys to languages. The numeric ID must parse as int, IDTraduzione
            // must be non-empty text, and LCID must fit a short, the same type used for
            // tblLCID.LCID.
            tableName = "tblTraduzioni_LCID";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0}", tableName), con_db);
            sqlrdr_start = null;
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                while (sqlrdr_start.Read())
                {
                    try
                    {
                        rows++;
                        DateTime DataIns = DateTime.MinValue;
                        DateTime DataMod = DateTime.MinValue;
                        int ID = 0;
                        string IDTraduzione = sqlrdr_start["IDTraduzione"].ToString();
                        short LCID = 0;
                        string Descrizione = sqlrdr_start["Descrizione"].ToString();


                        if (!int.TryParse(sqlrdr_start["ID"].ToString(), out ID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        // Runs after the ID parse, so a row where both ID and IDTraduzione are bad
                        // reports ID.
                        if (IDTraduzione == string.Empty) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "IDTraduzione"));
                        if (!short.TryParse(sqlrdr_start["LCID"].ToString(), out LCID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "LCID"));
                        if (!DateTime.TryParse(sqlrdr_start["DataIns"].ToString(), out DataIns)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataIns"));
                        if (!DateTime.TryParse(sqlrdr_start["DataMod"].ToString(), out DataMod)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataMod"));

                        DataStructure.tblTraduzioni_LCID tblTraduzioni_LCID_Row_new = new DataStructure.tblTraduzioni_LCID();
                        tblTraduzioni_LCID_Row_new.ID = ID;
                        tblTraduzioni_LCID_Row_new.IDTraduzione = IDTraduzione;
                        tblTraduzioni_LCID_Row_new.LCID = LCID;
                        tblTraduzioni_LCID_Row_new.Descrizione = Descrizione;
                        tblTraduzioni_LCID_Row_new.DataIns = DataIns;
                        tblTraduzioni_LCID_Row_new.DataMod = DataMod;
                        old_data.tblTraduzioni_LCID.Add(tblTraduzioni_LCID_Row_new); num_letti++;
                    }
                    catch (Exception e)
                    {
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }



            num_letti = 0;
            // Job type lookup whose ID is a byte. IDs from 0 to 255 parse, while 256 or a negative
            // value rejects the row. IDTraduzione and Descrizione are copied as text without
            // checks.
            tableName = "tblTipologiePratica";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0}", tableName), con_db);
            sqlrdr_start = null;
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                while (sqlrdr_start.Read())
                {
                    try
                    {
                        rows++;
                        DateTime DataIns = DateTime.MinValue;
                        DateTime DataMod = DateTime.MinValue;
                        byte ID = 0;
                        string IDTraduzione = sqlrdr_start["IDTraduzione"].ToString();
                        string Descrizione = sqlrdr_start["Descrizione"].ToString();

                        if (!byte.TryParse(sqlrdr_start["ID"].ToString(), out ID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        if (!DateTime.TryParse(sqlrdr_start["DataIns"].ToString(), out DataIns)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataIns"));
                        if (!DateTime.TryParse(sqlrdr_start["DataMod"].ToString(), out DataMod)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataMod"));

                        DataStructure.tblTipologiePratica tblTipologiePratica_Row_new = new DataStructure.tblTipologiePratica();
                        tblTipologiePratica_Row_new.ID = ID;
                        tblTipologiePratica_Row_new.IDTraduzione = IDTraduzione;
                        tblTipologiePratica_Row_new.Descrizione = Descrizione;
                        tblTipologiePratica_Row_new.DataIns = DataIns;
                        tblTipologiePratica_Row_new.DataMod = DataMod;
                        old_data.tblTipologiePratica.Add(tblTipologiePratica_Row_new); num_letti++;
                    }
                    catch (Exception e)
                    {
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }


            num_letti = 0;
            // Job state lookup with the same shape as tblTipologiePratica: byte ID, text
            // IDTraduzione and Descrizione, and both dates required.
            tableName = "tblStatiPratica";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0}", tableName), con_db);
            sqlrdr_start = null;
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                while (sqlrdr_start.Read())
                {
                    try
                    {
                        rows++;
                        DateTime DataIns = DateTime.MinValue;
                        DateTime DataMod = DateTime.MinValue;
                        byte ID = 0;
                        string IDTraduzione = sqlrdr_start["IDTraduzione"].ToString();
                        string Descrizione = sqlrdr_start["Descrizione"].ToString();

                        if (!byte.TryParse(sqlrdr_start["ID"].ToString(), out ID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        if (!DateTime.TryParse(sqlrdr_start["DataIns"].ToString(), out DataIns)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataIns"));
                        if (!DateTime.TryParse(sqlrdr_start["DataMod"].ToString(), out DataMod)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataMod"));

                        DataStructure.tblStatiPratica tblStatiPratica_Row_new = new DataStructure.tblStatiPratica();
                        tblStatiPratica_Row_new.ID = ID;
                        tblStatiPratica_Row_new.IDTraduzione = IDTraduzione;
                        tblStatiPratica_Row_new.Descrizione = Descrizione;
                        tblStatiPratica_Row_new.DataIns = DataIns;
                        tblStatiPratica_Row_new.DataMod = DataMod;
                        old_data.tblStatiPratica.Add(tblStatiPratica_Row_new); num_letti++;
                    }
                    catch (Exception e)
                    {
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }


            num_letti = 0;
            // Article family lookup. Unlike the two state and type tables above, its ID is an int,
            // so any 32-bit value parses.
            tableName = "tblFamiglieArticoli";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0}", tableName), con_db);
            sqlrdr_start = null;
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                while (sqlrdr_start.Read())
                {
                    try
                    {
                        rows++;
                        DateTime DataIns = DateTime.MinValue;
                        DateTime DataMod = DateTime.MinValue;
                        int ID = 0;
                        string IDTraduzione = sqlrdr_start["IDTraduzione"].ToString();
                        string Descrizione = sqlrdr_start["Descrizione"].ToString();

                        if (!int.TryParse(sqlrdr_start["ID"].ToString(), out ID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        if (!DateTime.TryParse(sqlrdr_start["DataIns"].ToString(), out DataIns)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataIns"));
                        if (!DateTime.TryParse(sqlrdr_start["DataMod"].ToString(), out DataMod)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataMod"));

                        DataStructure.tblFamiglieArticoli tblFamiglieArticoli_Row_new = new DataStructure.tblFamiglieArticoli();
                        tblFamiglieArticoli_Row_new.ID = ID;
                        tblFamiglieArticoli_Row_new.IDTraduzione = IDTraduzione;
                        tblFamiglieArticoli_Row_new.Descrizione = Descrizione;
                        tblFamiglieArticoli_Row_new.DataIns = DataIns;
                        tblFamiglieArticoli_Row_new.DataMod = DataMod;
                        old_data.tblFamiglieArticoli.Add(tblFamiglieArticoli_Row_new); num_letti++;
                    }
                    catch (Exception e)
                    {
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }



            num_letti = 0;
            // Articles have a short ID and an int family ID, and both must parse. CodiceArticolo,
            // Descrizione, IDTraduzione and VersioneSWMinima are copied as text.
            tableName = "tblArticoli";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0}", tableName), con_db);
            sqlrdr_start = null;
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                while (sqlrdr_start.Read())
                {
                    try
                    {
                        rows++;
                        DateTime DataIns = DateTime.MinValue;
                        DateTime DataMod = DateTime.MinValue;
                        int IDFamigliaArticoli = 0;
                        short ID = 0;
                        string IDTraduzione = sqlrdr_start["IDTraduzione"].ToString();
                        string Descrizione = sqlrdr_start["Descrizione"].ToString();
                        string VersioneSWMinima = sqlrdr_start["VersioneSWMinima"].ToString();
                        string CodiceArticolo = sqlrdr_start["CodiceArticolo"].ToString();

                        if (!short.TryParse(sqlrdr_start["ID"].ToString(), out ID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        if (!int.TryParse(sqlrdr_start["IDFamigliaArticoli"].ToString(), out IDFamigliaArticoli)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        if (!DateTime.TryParse(sqlrdr_start["DataIns"].ToString(), out DataIns)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataIns"));
                        if (!DateTime.TryParse(sqlrdr_start["DataMod"].ToString(), out DataMod)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataMod"));

                        // VersioneSWMinima is stored as the raw column text; no version parsing
                        // happens in this block.
                        DataStructure.tblArticoli tblArticoli_Row_new = new DataStructure.tblArticoli();
                        tblArticoli_Row_new.ID = ID;
                        tblArticoli_Row_new.CodiceArticolo = CodiceArticolo;
                        tblArticoli_Row_new.Descrizione = Descrizione;
                        tblArticoli_Row_new.IDFamigliaArticoli = IDFamigliaArticoli;
                        tblArticoli_Row_new.IDTraduzione = IDTraduzione;
                        tblArticoli_Row_new.DataIns = DataIns;
                        tblArticoli_Row_new.DataMod = DataMod;
                        tblArticoli_Row_new.VersioneSWMinima = VersioneSWMinima;

                        old_data.tblArticoli.Add(tblArticoli_Row_new); num_letti++;
                    }
                    catch (Exception e)
                    {
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }


            num_letti = 0;
            // Vehicle category lookup with an int ID and the usual text translation key,
            // description and required dates.
            tableName = "tblCategorieVeicoli";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0}", tableName), con_db);
            sqlrdr_start = null;
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                while (sqlrdr_start.Read())
                {
                    try
                    {
                        rows++;
                        DateTime DataIns = DateTime.MinValue; DateTime DataMod = DateTime.MinValue;
                        int ID = 0;
                        string IDTraduzione = sqlrdr_start["IDTraduzione"].ToString();
                        string Descrizione = sqlrdr_start["Descrizione"].ToString();

                        if (!int.TryParse(sqlrdr_start["ID"].ToString(), out ID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        if (!DateTime.TryParse(sqlrdr_start["DataIns"].ToString(), out DataIns)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataIns"));
                        if (!DateTime.TryParse(sqlrdr_start["DataMod"].ToString(), out DataMod)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataMod"));

                        DataStructure.tblCategorieVeicoli tblCategorieVeicoli_Row_new = new DataStructure.tblCategorieVeicoli();
                        tblCategorieVeicoli_Row_new.ID = ID;
                        tblCategorieVeicoli_Row_new.IDTraduzione = IDTraduzione;
                        tblCategorieVeicoli_Row_new.Descrizione = Descrizione;
                        tblCategorieVeicoli_Row_new.DataIns = DataIns;
                        tblCategorieVeicoli_Row_new.DataMod = DataMod;
                        old_data.tblCategorieVeicoli.Add(tblCategorieVeicoli_Row_new); num_letti++;
                    }
                    catch (Exception e)
                    {
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }


            num_letti = 0;
            // Software version lookup with a byte ID and only a description besides the dates. Its
            // byte ID matches the IDVersioneSW type used later in tblVersioniMinimeSWArticoli and
            // tblPratiche.
            tableName = "tblVersioniSW";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0}", tableName), con_db);
            sqlrdr_start = null;
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                while (sqlrdr_start.Read())
                {
                    try
                    {
                        rows++;
                        DateTime DataIns = DateTime.MinValue;
                        DateTime DataMod = DateTime.MinValue;
                        byte ID = 0;
                        string Descrizione = sqlrdr_start["Descrizione"].ToString();

                        if (!byte.TryParse(sqlrdr_start["ID"].ToString(), out ID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        if (!DateTime.TryParse(sqlrdr_start["DataIns"].ToString(), out DataIns)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataIns"));
                        if (!DateTime.TryParse(sqlrdr_start["DataMod"].ToString(), out DataMod)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataMod"));

                        DataStructure.tblVersioniSW tblVersioniSW_Row_new = new DataStructure.tblVersioniSW();
                        tblVersioniSW_Row_new.ID = ID;
                        tblVersioniSW_Row_new.Descrizione = Descrizione;
                        tblVersioniSW_Row_new.DataIns = DataIns;
                        tblVersioniSW_Row_new.DataMod = DataMod;
                        old_data.tblVersioniSW.Add(tblVersioniSW_Row_new); num_letti++;
                    }
                    catch (Exception e)
                    {
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }


            num_letti = 0;
            // Path, Url, Utente and Password are copied as plain column text with no checks. Only
            // ID and the two dates can reject a row.
            tableName = "tblVersioniDiagnosi";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0}", tableName), con_db);
            sqlrdr_start = null;
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                while (sqlrdr_start.Read())
                {
                    try
                    {
                        rows++;
                        DateTime DataIns = DateTime.MinValue;
                        DateTime DataMod = DateTime.MinValue;
                        int ID = 0;
                        string Descrizione = sqlrdr_start["Descrizione"].ToString();
                        string Path = sqlrdr_start["Path"].ToString();
                        string Url = sqlrdr_start["Url"].ToString();
                        string Utente = sqlrdr_start["Utente"].ToString();
                        string Password = sqlrdr_start["Password"].ToString();

                        if (!int.TryParse(sqlrdr_start["ID"].ToString(), out ID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        if (!DateTime.TryParse(sqlrdr_start["DataIns"].ToString(), out DataIns)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataIns"));
                        if (!DateTime.TryParse(sqlrdr_start["DataMod"].ToString(), out DataMod)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataMod"));

                        DataStructure.tblVersioniDiagnosi tblVersioniDiagnosi_Row_new = new DataStructure.tblVersioniDiagnosi();
                        tblVersioniDiagnosi_Row_new.ID = ID;
                        tblVersioniDiagnosi_Row_new.Descrizione = Descrizione;
                        tblVersioniDiagnosi_Row_new.Path = Path;
                        tblVersioniDiagnosi_Row_new.Url = Url;
                        tblVersioniDiagnosi_Row_new.Utente = Utente;
                        tblVersioniDiagnosi_Row_new.Password = Password;
                        tblVersioniDiagnosi_Row_new.DataIns = DataIns;
                        tblVersioniDiagnosi_Row_new.DataMod = DataMod;
                        old_data.tblVersioniDiagnosi.Add(tblVersioniDiagnosi_Row_new); num_letti++;
                    }
                    catch (Exception e)
                    {
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }


            num_letti = 0;
            // Links articles to software versions. IDArticolo is a short and IDVersioneSW a byte,
            // the same types as tblArticoli.ID and tblVersioniSW.ID above. VersioneMin stays text.
            tableName = "tblVersioniMinimeSWArticoli";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0}", tableName), con_db);
            sqlrdr_start = null;
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                while (sqlrdr_start.Read())
                {
                    try
                    {
                        rows++;
                        DateTime DataIns = DateTime.MinValue;
                        DateTime DataMod = DateTime.MinValue;
                        short ID = 0;
                        short IDArticolo = 0;
                        byte IDVersioneSW = 0;
                        string VersioneMin = sqlrdr_start["VersioneMin"].ToString();

                        // Checks run as ID, IDArticolo, IDVersioneSW, then the dates, and the
                        // first failure ends the row.
                        if (!short.TryParse(sqlrdr_start["ID"].ToString(), out ID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        if (!short.TryParse(sqlrdr_start["IDArticolo"].ToString(), out IDArticolo)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "IDArticolo"));
                        if (!byte.TryParse(sqlrdr_start["IDVersioneSW"].ToString(), out IDVersioneSW)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "IDVersioneSW"));
                        if (!DateTime.TryParse(sqlrdr_start["DataIns"].ToString(), out DataIns)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataIns"));
                        if (!DateTime.TryParse(sqlrdr_start["DataMod"].ToString(), out DataMod)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataMod"));

                        DataStructure.tblVersioniMinimeSWArticoli tblVersioniMinimeSWArticoli_Row_new = new DataStructure.tblVersioniMinimeSWArticoli();
                        tblVersioniMinimeSWArticoli_Row_new.ID = ID;
                        tblVersioniMinimeSWArticoli_Row_new.IDArticolo = IDArticolo;
                        tblVersioniMinimeSWArticoli_Row_new.IDVersioneSW = IDVersioneSW;
                        tblVersioniMinimeSWArticoli_Row_new.VersioneMin = VersioneMin;
                        tblVersioniMinimeSWArticoli_Row_new.DataIns = DataIns;
                        tblVersioniMinimeSWArticoli_Row_new.DataMod = DataMod;
                        old_data.tblVersioniMinimeSWArticoli.Add(tblVersioniMinimeSWArticoli_Row_new); num_letti++;
                    }
                    catch (Exception e)
                    {
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }


            num_letti = 0;
            // Installer rows have no date columns. ID and Stato must both parse as int, while
            // UserName, Password, Descrizione, EMail and Telefono are copied as text.
            tableName = "tblInstallatori";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0}", tableName), con_db);
            sqlrdr_start = null;
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                while (sqlrdr_start.Read())
                {
                    try
                    {
                        rows++;
                        int ID = 0;
                        string UserName = sqlrdr_start["UserName"].ToString();
                        string Password = sqlrdr_start["Password"].ToString();
                        string Descrizione = sqlrdr_start["Descrizione"].ToString();
                        string EMail = sqlrdr_start["EMail"].ToString();
                        string Telefono = sqlrdr_start["Telefono"].ToString();
                        int Stato = 0;

                        if (!int.TryParse(sqlrdr_start["ID"].ToString(), out ID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        if (!int.TryParse(sqlrdr_start["Stato"].ToString(), out Stato)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));

                        DataStructure.tblInstallatori tblInstallatori_Row_new = new DataStructure.tblInstallatori();
                        tblInstallatori_Row_new.ID = ID;
                        tblInstallatori_Row_new.UserName = UserName;
                        tblInstallatori_Row_new.Password = Password;
                        tblInstallatori_Row_new.Descrizione = Descrizione;
                        tblInstallatori_Row_new.EMail = EMail;
                        tblInstallatori_Row_new.Telefono = Telefono;
                        tblInstallatori_Row_new.Stato = Stato;
                        old_data.tblInstallatori.Add(tblInstallatori_Row_new); num_letti++;
                    }
                    catch (Exception e)
                    {
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }


            num_letti = 0;
            // Jobs are the root of the dependent tables that follow. Besides filling
            // old_data.tblPratiche, this block collects the IDs of the jobs actually added, so
            // later tables can be limited to them.
            tableName = "tblPratiche";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            // Unlike the lookup tables, this query leaves out rows whose IDStatoPratica is 3.
            // Those jobs are not copied, and when the job filter below is built their dependent
            // rows are not copied either.
            cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0} WHERE IDStatoPratica NOT IN (3)", tableName), con_db);
            sqlrdr_start = null;
            // Comma-separated list of added job IDs, built row by row. It is declared before the
            // try, so it stays empty if the reader cannot be opened.
            string strIDPratiche = string.Empty;
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                while (sqlrdr_start.Read())
                {
                    try
                    {
                        rows++;
                        // Scratch values shared by the optional parses below. Each TryParse
                        // overwrites them and they reach a field only on success, so a value from
                        // one column never carries over into another.
                        float valFloat = 0;
                        byte valByte = 0;
                        int valInt = 0;
                        short valShort = 0;
                        DateTime valDateTime = DateTime.MinValue;

                        /*1*/ int ID = 0;
                        /*2*/ string NumeroPratica = "";
                        /*3*/ int IDInstallatore = 0;
                        /*4*/ string DescCliente = "";
                        /*5*/ byte IDTipologiaPratica = 0;
                        /*6*/ int? Odometro = null;
                        /*7*/ short? PosInstX = null;
                        /*8*/ short? PosInstY = null;
                        /*9*/ short? PosInstGPSX = null;
                        /*10*/short? PosInstGPSY = null;
                        /*11*/int? CapacitaSerbatoio = null;
                        /*12*/string Targa = null;
                        /*13*/string Telaio = null;
                        /*14*/byte IDStatoPratica = 0;
                        /*15*/DateTime DataStato = DateTime.MinValue;
                        /*16*/string ColoreVeicolo = "";
                        /*17*/int IDCategoria = 0;
                        /*18*/string DescCategoria = "";
                        /*19*/int IDMarca = 0;
                        /*20*/string DescMarca = "";
                        /*21*/int IDModello = 0;
                        /*22*/string DescModello = "";
                        /*23*/int IDMotorizzazione = 0;
                        /*24*/string DescMotorizzazione = "";
                        /*25*/int IDCodiceVeicolo = 0;
                        /*26*/string DescCodiceVeicolo = "";
                        /*27*/int IDLinea = 0;
                        /*28*/string DescLinea = "";
                        /*29*/int IDPeriodo = 0;
                        /*30*/string DescPeriodo = "";
                        /*31*/float? AccGX = null;
                        /*32*/float? AccGY = null;
                        /*33*/float? AccGZ = null;
                        /*34*/byte? IDAngoloInstallazione = null;
                        /*35*/int? IDEsito = null;
                        /*36*/string DescrizioneEsito = "";
                        /*37*/string CodicePratica = "";
                        /*38*/string NoteCollaudo = "";
                        /*39*/string DescrizioneInstallazione = "";
                        /*40*/string TemplateConfigurazioneCompleto = "";
                        /*41*/string TemplateConfigurazioneParziale = "";
                        /*42*/short? AccAsseInvalido = null;
                        /*43*/DateTime DataAutorizzazionePratica = DateTime.MinValue;
                        /*44*/DateTime DataScadenzaPratica = DateTime.MinValue;
                        /*45*/string DocumentazioneInstallazione = "";
                        /*46*/string NumeroOrdine = "";
                        /*47*/string CodicePacchettoOrdine = "";
                        /*48*/DateTime? DataFineCollaudo = null;
                        /*49*/string PDFCollaudo = "";
                        /*50*/string TemplateConfigurazioneTBUSInput = "";
                        /*51*/string TemplateConfigurazioneTBUSOutput = "";
                        /*52*/byte? IDVersioneSW = null;
                        /*53*/float? ConsumoUrbano = null;
                        /*54*/float? ConsumoExtraurbano = null;
                        /*55*/float? ConsumoMisto = null;
                        /*56*/byte? IDTipoCarburante = null;
                        /*57*/DateTime DataIns = DateTime.MinValue;
                        /*58*/DateTime DataMod = DateTime.MinValue;
                        /*1*/if (!int.TryParse(sqlrdr_start["ID"].ToString(), out ID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        /*2*/NumeroPratica = sqlrdr_start["NumeroPratica"].ToString();
                        /*3*/if (!int.TryParse(sqlrdr_start["IDInstallatore"].ToString(), out IDInstallatore)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        /*4*/DescCliente = sqlrdr_start["DescCliente"].ToString();
                        /*5*/if (!byte.TryParse(sqlrdr_start["IDTipologiaPratica"].ToString(), out IDTipologiaPratica)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        /*6*/if (int.TryParse(sqlrdr_start["Odometro"].ToString(), out valInt)) Odometro = valInt;
                        /*7*/if (short.TryParse(sqlrdr_start["PosInstX"].ToString(), out valShort)) PosInstX = valShort;
                        /*8*/if (short.TryParse(sqlrdr_start["PosInstY"].ToString(), out valShort)) PosInstY = valShort;
                        /*9*/if (short.TryParse(sqlrdr_start["PosInstGPSX"].ToString(), out valShort)) PosInstGPSX = valShort;
                        /*10*/if (short.TryParse(sqlrdr_start["PosInstGPSY"].ToString(), out valShort)) PosInstGPSY = valShort;
                        /*11*/if (int.TryParse(sqlrdr_start["CapacitaSerbatoio"].ToString(), out valInt)) CapacitaSerbatoio = valInt;
                        /*12*/Targa = sqlrdr_start["Targa"] != null ? sqlrdr_start["Targa"].ToString() : null;
                        /*13*/Telaio = sqlrdr_start["Telaio"] != null ? sqlrdr_start["Telaio"].ToString() : null;
                        /*14*/if (!byte.TryParse(sqlrdr_start["IDStatoPratica"].ToString(), out IDStatoPratica)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        /*15*/if (!DateTime.TryParse(sqlrdr_start["DataStato"].ToString(), out DataStato)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataIns"));
                        /*16*/ColoreVeicolo = sqlrdr_start["ColoreVeicolo"].ToString();
                        /*17*/if (!int.TryParse(sqlrdr_start["IDCategoria"].ToString(), out IDCategoria)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        /*18*/DescCategoria = sqlrdr_start["DescCategoria"].ToString();
                        /*19*/if (!int.TryParse(sqlrdr_start["IDMarca"].ToString(), out IDMarca)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        /*20*/DescMarca = sqlrdr_start["DescMarca"].ToString();
                        /*21*/if (!int.TryParse(sqlrdr_start["IDModello"].ToString(), out IDModello)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        /*22*/DescModello = sqlrdr_start["DescModello"].ToString();
                        /*23*/if (!int.TryParse(sqlrdr_start["IDMotorizzazione"].ToString(), out IDMotorizzazione)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        /*24*/DescMotorizzazione = sqlrdr_start["DescMotorizzazione"].ToString();
                        /*25*/if (!int.TryParse(sqlrdr_start["IDCodiceVeicolo"].ToString(), out IDCodiceVeicolo)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        /*26*/DescCodiceVeicolo = sqlrdr_start["DescCodiceVeicolo"].ToString();
                        /*27*/if (!int.TryParse(sqlrdr_start["IDLinea"].ToString(), out IDLinea)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        /*28*/DescLinea = sqlrdr_start["DescLinea"].ToString();
                        /*29*/if (!int.TryParse(sqlrdr_start["IDPeriodo"].ToString(), out IDPeriodo)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        /*30*/DescPeriodo = sqlrdr_start["DescPeriodo"].ToString();
                        /*31*/if (float.TryParse(sqlrdr_start["AccGX"].ToString(), out valFloat)) AccGX = valFloat;
                        /*32*/if (float.TryParse(sqlrdr_start["AccGY"].ToString(), out valFloat)) AccGY = valFloat;
                        /*33*/if (float.TryParse(sqlrdr_start["AccGZ"].ToString(), out valFloat)) AccGZ = valFloat;
                        /*34*/if (byte.TryParse(sqlrdr_start["IDAngoloInstallazione"].ToString(), out valByte)) IDAngoloInstallazione = valByte;
                        /*35*/if (int.TryParse(sqlrdr_start["IDEsito"].ToString(), out valInt)) IDEsito = valInt;
                        /*36*/DescrizioneEsito = sqlrdr_start["DescrizioneEsito"].ToString();
                        /*37*/CodicePratica = sqlrdr_start["CodicePratica"].ToString();
                        /*38*/NoteCollaudo = sqlrdr_start["NoteCollaudo"].ToString();
                        /*39*/DescrizioneInstallazione = sqlrdr_start["DescrizioneInstallazione"].ToString(); ;
                        /*40*/TemplateConfigurazioneCompleto = sqlrdr_start["TemplateConfigurazioneCompleto"].ToString();
                        /*41*/TemplateConfigurazioneParziale = sqlrdr_start["TemplateConfigurazioneParziale"].ToString();
                        /*42*/if (short.TryParse(sqlrdr_start["AccAsseInvalido"].ToString(), out valShort)) AccAsseInvalido = valShort;
                        /*43*/if (!DateTime.TryParse(sqlrdr_start["DataAutorizzazionePratica"].ToString(), out DataAutorizzazionePratica)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataIns"));
                        /*44*/if (!DateTime.TryParse(sqlrdr_start["DataScadenzaPratica"].ToString(), out DataScadenzaPratica)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataIns"));
                        /*45*/DocumentazioneInstallazione = sqlrdr_start["DocumentazioneInstallazione"].ToString();
                        /*46*/NumeroOrdine = sqlrdr_start["NumeroOrdine"].ToString();
                        /*47*/CodicePacchettoOrdine = sqlrdr_start["CodicePacchettoOrdine"].ToString();
                        /*48*/if (DateTime.TryParse(sqlrdr_start["DataFineCollaudo"].ToString(), out valDateTime)) DataFineCollaudo = valDateTime;
                        /*49*/PDFCollaudo = sqlrdr_start["PDFCollaudo"].ToString();
                        /*50*/TemplateConfigurazioneTBUSInput = sqlrdr_start["TemplateConfigurazioneTBUSInput"].ToString();
                        /*51*/TemplateConfigurazioneTBUSOutput = sqlrdr_start["TemplateConfigurazioneTBUSOutput"].ToString();
                        /*52*/if (byte.TryParse(sqlrdr_start["IDVersioneSW"].ToString(), out valByte)) IDVersioneSW = valByte;
                        /*53*/if (float.TryParse(sqlrdr_start["ConsumoUrbano"].ToString(), out valFloat)) ConsumoUrbano = valFloat;
                        /*54*/if (float.TryParse(sqlrdr_start["ConsumoExtraurbano"].ToString(), out valFloat)) ConsumoExtraurbano = valFloat;
                        /*55*/if (float.TryParse(sqlrdr_start["ConsumoMisto"].ToString(), out valFloat)) ConsumoMisto = valFloat;
                        /*56*/if (byte.TryParse(sqlrdr_start["IDTipoCarburante"].ToString(), out valByte)) IDTipoCarburante = valByte;
                        /*57*/if (!DateTime.TryParse(sqlrdr_start["DataIns"].ToString(), out DataIns)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataIns"));
                        /*58*/if (!DateTime.TryParse(sqlrdr_start["DataMod"].ToString(), out DataMod)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataMod"));

                        // Some fields reject the row when they do not parse: ID, IDInstallatore,
                        // IDTipologiaPratica, IDStatoPratica, DataStato, the vehicle IDs from
                        // IDCategoria to IDPeriodo, DataAutorizzazionePratica,
                        // DataScadenzaPratica, DataIns and DataMod. Odometro, the four position
                        // fields, CapacitaSerbatoio, the acceleration fields,
                        // IDAngoloInstallazione, IDEsito, AccAsseInvalido, DataFineCollaudo,
                        // IDVersioneSW, the consumption fields and IDTipoCarburante stay null
                        // instead.
                        DataStructure.tblPratiche tblPratiche_Row_new = new DataStructure.tblPratiche();
                        tblPratiche_Row_new.ID = ID;
                        tblPratiche_Row_new.NumeroPratica = NumeroPratica;
                        tblPratiche_Row_new.IDInstallatore = IDInstallatore;
                        tblPratiche_Row_new.DescCliente = DescCliente;
                        tblPratiche_Row_new.IDTipologiaPratica = IDTipologiaPratica;
                        tblPratiche_Row_new.Odometro = Odometro;
                        tblPratiche_Row_new.PosInstX = PosInstX;
                        tblPratiche_Row_new.PosInstY = PosInstY;
                        tblPratiche_Row_new.PosInstGPSX = PosInstGPSX;
                        tblPratiche_Row_new.PosInstGPSY = PosInstGPSY;
                        tblPratiche_Row_new.CapacitaSerbatoio = CapacitaSerbatoio;
                        // Targa and Telaio were read behind a null check on the column value. A
                        // database NULL comes back as DBNull, not null, so it is stored as an
                        // empty string like the other text columns.
                        tblPratiche_Row_new.Targa = Targa;
                        tblPratiche_Row_new.Telaio = Telaio;
                        tblPratiche_Row_new.IDStatoPratica = IDStatoPratica;
                        tblPratiche_Row_new.DataStato = DataStato;
                        tblPratiche_Row_new.ColoreVeicolo = ColoreVeicolo;
                        tblPratiche_Row_new.IDCategoria = IDCategoria;
                        tblPratiche_Row_new.DescCategoria = DescCategoria;
                        tblPratiche_Row_new.IDMarca = IDMarca;
                        tblPratiche_Row_new.DescMarca = DescMarca;
                        tblPratiche_Row_new.IDModello = IDModello;
                        tblPratiche_Row_new.DescModello = DescModello;
                        tblPratiche_Row_new.IDMotorizzazione = IDMotorizzazione;
                        tblPratiche_Row_new.DescMotorizzazione = DescMotorizzazione;
                        tblPratiche_Row_new.IDCodiceVeicolo = IDCodiceVeicolo;
                        tblPratiche_Row_new.DescCodiceVeicolo = DescCodiceVeicolo;
                        tblPratiche_Row_new.IDLinea = IDLinea;
                        tblPratiche_Row_new.DescLinea = DescLinea;
                        tblPratiche_Row_new.IDPeriodo = IDPeriodo;
                        tblPratiche_Row_new.DescPeriodo = DescPeriodo;
                        // The acceleration values are parsed by float.TryParse under the current
                        // culture, the same culture ToString used, so the decimal separator
                        // matches. A NULL leaves them null.
                        tblPratiche_Row_new.AccGX = AccGX;
                        tblPratiche_Row_new.AccGY = AccGY;
                        tblPratiche_Row_new.AccGZ = AccGZ;
                        tblPratiche_Row_new.IDAngoloInstallazione = IDAngoloInstallazione;
                        tblPratiche_Row_new.IDEsito = IDEsito;
                        tblPratiche_Row_new.DescrizioneEsito = DescrizioneEsito;
                        tblPratiche_Row_new.CodicePratica = CodicePratica;
                        tblPratiche_Row_new.NoteCollaudo = NoteCollaudo;
                        tblPratiche_Row_new.DescrizioneInstallazione = DescrizioneInstallazione;
                        tblPratiche_Row_new.TemplateConfigurazioneCompleto = TemplateConfigurazioneCompleto;
                        tblPratiche_Row_new.TemplateConfigurazioneParziale = TemplateConfigurazioneParziale;
                        tblPratiche_Row_new.AccAsseInvalido = AccAsseInvalido;
                        tblPratiche_Row_new.DataAutorizzazionePratica = DataAutorizzazionePratica;
                        tblPratiche_Row_new.DataScadenzaPratica = DataScadenzaPratica;
                        tblPratiche_Row_new.DocumentazioneInstallazione = DocumentazioneInstallazione;
                        tblPratiche_Row_new.NumeroOrdine = NumeroOrdine;
                        tblPratiche_Row_new.CodicePacchettoOrdine = CodicePacchettoOrdine;
                        // DataFineCollaudo is the only optional date in this table. It is null
                        // when the column is NULL or unparseable, while every other date here
                        // rejects the row.
                        tblPratiche_Row_new.DataFineCollaudo = DataFineCollaudo;
                        tblPratiche_Row_new.PDFCollaudo = PDFCollaudo;
                        tblPratiche_Row_new.TemplateConfigurazioneTBUSInput = TemplateConfigurazioneTBUSInput;
                        tblPratiche_Row_new.TemplateConfigurazioneTBUSOutput = TemplateConfigurazioneTBUSOutput;
                        tblPratiche_Row_new.IDVersioneSW = IDVersioneSW;
                        tblPratiche_Row_new.ConsumoUrbano = ConsumoUrbano;
                        tblPratiche_Row_new.ConsumoExtraurbano = ConsumoExtraurbano;
                        tblPratiche_Row_new.ConsumoMisto = ConsumoMisto;
                        tblPratiche_Row_new.IDTipoCarburante = IDTipoCarburante;
                        tblPratiche_Row_new.DataIns = DataIns;
                        tblPratiche_Row_new.DataMod = DataMod;
                        // old_data.tblPratiche receives only rows that passed every required
                        // check. The same rows drive the ID list built next.
                        old_data.tblPratiche.Add(tblPratiche_Row_new); num_letti++;
                        
                        // The ID is appended after Add, so only jobs that reached the list appear
                        // in the filter. Example: jobs 5, 8 and 12 added in that order give
                        // "5,8,12"; the first ID gets no leading comma because the string is still
                        // empty.
                        strIDPratiche += (strIDPratiche == string.Empty ? "" : ",") + tblPratiche_Row_new.ID.ToString();
                    }
                    catch (Exception e)
                    {
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }
            // Filter for the job-dependent tables. With "5,8,12" it becomes " WHERE IDPratica IN
            // (5,8,12)". With an empty list, because no job was added or the job query failed, it
            // is an empty string and those tables are read in full.
            string where_IDPratica = strIDPratiche == string.Empty ? "" : String.Format(" WHERE IDPratica IN ({0})", strIDPratiche);



            num_letti = 0;
            // Job state history. Each row needs ID, IDPratica, a byte IDStatoPratica and DataIns,
            // while Note is copied as text. There is no DataMod column here.
            tableName = "tblStoricoStatiPratica";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            // Job state history is limited to the jobs read above through where_IDPratica.
            cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0}" + where_IDPratica, tableName), con_db);
            sqlrdr_start = null;
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                while (sqlrdr_start.Read())
                {
                    try
                    {
                        rows++;
                        DateTime DataIns = DateTime.MinValue;
                        int ID = 0;
                        int IDPratica = 0;
                        byte IDStatoPratica = 0;
                        string Note = sqlrdr_start["Note"].ToString();

                        if (!int.TryParse(sqlrdr_start["ID"].ToString(), out ID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        if (!int.TryParse(sqlrdr_start["IDPratica"].ToString(), out IDPratica)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        if (!byte.TryParse(sqlrdr_start["IDStatoPratica"].ToString(), out IDStatoPratica)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        if (!DateTime.TryParse(sqlrdr_start["DataIns"].ToString(), out DataIns)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataIns"));

                        DataStructure.tblStoricoStatiPratica tblStoricoStatiPratica_Row_new = new DataStructure.tblStoricoStatiPratica();
                        tblStoricoStatiPratica_Row_new.ID = ID;
                        tblStoricoStatiPratica_Row_new.IDPratica = IDPratica;
                        tblStoricoStatiPratica_Row_new.IDStatoPratica = IDStatoPratica;
                        tblStoricoStatiPratica_Row_new.DataIns = DataIns;
                        tblStoricoStatiPratica_Row_new.Note = Note;
                        old_data.tblStoricoStatiPratica.Add(tblStoricoStatiPratica_Row_new); num_letti++;
                    }
                    catch (Exception e)
                    {
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }


            num_letti = 0;
            // Systems belong to jobs and are read through the same job filter. Their IDs are
            // collected in turn to filter tblStatiParametri.
            tableName = "tblSistemi";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            // where_IDPratica is joined to the format string before String.Format runs. It holds
            // only letters, digits, commas, spaces and parentheses, with no braces, so Format
            // leaves it unchanged.
            cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0}" + where_IDPratica, tableName), con_db);
            sqlrdr_start = null;
            // Declared before the try, so it stays empty, and where_IDSistema becomes empty, when
            // this reader cannot be opened.
            string strIDSistemi = string.Empty;
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                while (sqlrdr_start.Read())
                {
                    try
                    {
                        rows++;
                        // valInt and valByte serve the two optional numeric fields,
                        // IDVersioneDiagnosi and IDEsito; the other fields are either required or
                        // plain text.
                        int valInt = 0;
                        byte valByte = 0;

                        /*1*/DateTime DataIns = DateTime.MinValue;
                        /*2*/int ID = 0;
                        /*3*/string Sistema = "";
                        /*4*/string Impianto = "";
                        /*5*/string Variante = "";
                        /*6*/string CP5 = "";
                        /*7*/string CFG_Errori = "";
                        /*8*/string CFG_Timing = "";
                        /*9*/string Delay = "";
                        /*10*/string Batch = "";
                        /*11*/string DIA_Timing = "";
                        /*12*/string MAP = "";
                        /*13*/string CFG = "";
                        /*14*/int IDPratica = 0;
                        /*15*/string VersioneDiagnosi = "";
                        /*16*/int? IDVersioneDiagnosi = null;
                        /*17*/DateTime DataMod = DateTime.MinValue;
                        /*18*/string FLAG_INIT = "";
                        /*19*/byte? IDEsito = null;
                        /*20*/string DescrizioneEsito = "";
                        /*21*/string CodErrore = "";
                        
                        /*2*/if (!int.TryParse(sqlrdr_start["ID"].ToString(), out ID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        /*3*/Sistema = sqlrdr_start["Sistema"].ToString();
                        /*4*/Impianto = sqlrdr_start["Impianto"].ToString();
                        /*5*/Variante = sqlrdr_start["Variante"].ToString();
                        /*6*/CP5 = sqlrdr_start["CP5"].ToString();
                        /*7*/CFG_Errori = sqlrdr_start["CFG_Errori"].ToString();
                        /*8*/CFG_Timing = sqlrdr_start["CFG_Timing"].ToString();
                        /*9*/Delay = sqlrdr_start["Delay"].ToString();
                        /*10*/Batch = sqlrdr_start["Batch"].ToString();
                        /*11*/DIA_Timing = sqlrdr_start["DIA_Timing"].ToString();
                        /*12*/MAP = sqlrdr_start["MAP"].ToString();
                        /*13*/CFG = sqlrdr_start["CFG"].ToString();
                        /*14*/if (!int.TryParse(sqlrdr_start["IDPratica"].ToString(), out IDPratica)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        /*15*/VersioneDiagnosi = sqlrdr_start["VersioneDiagnosi"].ToString();
                        /*16*/if (int.TryParse(sqlrdr_start["IDVersioneDiagnosi"].ToString(), out valInt)) IDVersioneDiagnosi = valInt;
                        /*17*/if (!DateTime.TryParse(sqlrdr_start["DataIns"].ToString(), out DataIns)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataIns"));
                        /*18*/if (!DateTime.TryParse(sqlrdr_start["DataMod"].ToString(), out DataMod)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataMod"));
                        /*19*/FLAG_INIT = sqlrdr_start["FLAG_INIT"].ToString();
                        /*20*/if (byte.TryParse(sqlrdr_start["IDEsito"].ToString(), out valByte)) IDEsito = valByte;
                        /*21*/DescrizioneEsito = sqlrdr_start["DescrizioneEsito"].ToString();
                        /*22*/CodErrore = sqlrdr_start["CodErrore"].ToString();


                        // Only ID, IDPratica, DataIns and DataMod can reject a system row. The
                        // configuration text columns such as CP5, CFG, MAP, Delay and FLAG_INIT
                        // are copied as they are, with NULL becoming an empty string.
                        DataStructure.tblSistemi tblSistemi_Row_new = new DataStructure.tblSistemi();
                        tblSistemi_Row_new.ID = ID;
                        tblSistemi_Row_new.Sistema = Sistema;
                        tblSistemi_Row_new.Impianto = Impianto;
                        tblSistemi_Row_new.Variante = Variante;
                        tblSistemi_Row_new.CP5 = CP5;
                        tblSistemi_Row_new.CFG_Errori = CFG_Errori;
                        tblSistemi_Row_new.CFG_Timing = CFG_Timing;
                        tblSistemi_Row_new.Delay = Delay;
                        tblSistemi_Row_new.Batch = Batch;
                        tblSistemi_Row_new.DIA_Timing = DIA_Timing;
                        tblSistemi_Row_new.MAP = MAP;
                        tblSistemi_Row_new.CFG = CFG;
                        tblSistemi_Row_new.IDPratica = IDPratica;
                        tblSistemi_Row_new.VersioneDiagnosi = VersioneDiagnosi;
                        tblSistemi_Row_new.IDVersioneDiagnosi = IDVersioneDiagnosi;
                        tblSistemi_Row_new.DataIns = DataIns;
                        tblSistemi_Row_new.DataMod = DataMod;
                        tblSistemi_Row_new.FLAG_INIT = FLAG_INIT;
                        tblSistemi_Row_new.IDEsito = IDEsito;
                        tblSistemi_Row_new.DescrizioneEsito = DescrizioneEsito;
                        tblSistemi_Row_new.CodErrore = CodErrore;
                        tblSistemi_Row_new.FLAG_INIT = FLAG_INIT;
                        tblSistemi_Row_new.IDEsito = IDEsito;
                        tblSistemi_Row_new.DescrizioneEsito = DescrizioneEsito;
                        tblSistemi_Row_new.CodErrore = CodErrore;

                        old_data.tblSistemi.Add(tblSistemi_Row_new); num_letti++;
                        // As with jobs, only systems that were added contribute. Example: systems
                        // 40 and 41 give "40,41".
                        strIDSistemi += (strIDSistemi == string.Empty ? "" : ",") + tblSistemi_Row_new.ID.ToString();
                    }
                    catch (Exception e)
                    {
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }
            // Filter for tblStatiParametri, for example " WHERE IDSistema IN (40,41)". tblSistemi
            // was itself limited to the selected jobs, so parameter states follow those jobs too.
            // An empty list drops the filter and reads the whole table.
            string where_IDSistema = strIDSistemi == string.Empty ? "" : String.Format(" WHERE IDSistema IN ({0})", strIDSistemi);



            num_letti = 0;
            // Parameter states per system. ID, IDSistema and IDVoce are ints and Tipo is a byte,
            // all required along with both dates. Low and Hi are text and Mapped is an optional
            // byte.
            tableName = "tblStatiParametri";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0}" + where_IDSistema, tableName), con_db);
            sqlrdr_start = null;
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                while (sqlrdr_start.Read())
                {
                    try
                    {
                        rows++;
                        // valByte is used only for Mapped, the single optional numeric field in
                        // this table.
                        byte valByte = 0;

                        DateTime DataIns = DateTime.MinValue;
                        DateTime DataMod = DateTime.MinValue;
                        int ID = 0;
                        int IDSistema = 0;
                        int IDVoce = 0;
                        byte Tipo = 0;
                        // As with Targa, Low and Hi start as null but become empty strings for a
                        // database NULL, because DBNull passes the null check.
                        string Low = null;
                        string Hi = null;
                        byte? Mapped = null;
                        /*1*/if (!int.TryParse(sqlrdr_start["ID"].ToString(), out ID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        /*2*/if (!int.TryParse(sqlrdr_start["IDSistema"].ToString(), out IDSistema)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "IDSistema"));
                        /*3*/if (!int.TryParse(sqlrdr_start["IDVoce"].ToString(), out IDVoce)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "IDVoce"));
                        /*5*/if (!byte.TryParse(sqlrdr_start["Tipo"].ToString(), out Tipo)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "Tipo"));
                        /*7*/Low = sqlrdr_start["Low"] != null ? sqlrdr_start["Low"].ToString() : null;
                        /*8*/Hi = sqlrdr_start["Hi"] != null ? sqlrdr_start["Hi"].ToString() : null;
                        /*12*/if (byte.TryParse(sqlrdr_start["Mapped"].ToString(), out valByte)) Mapped = valByte;
                        /*13*/if (!DateTime.TryParse(sqlrdr_start["DataIns"].ToString(), out DataIns)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataIns"));
                        /*14*/if (!DateTime.TryParse(sqlrdr_start["DataMod"].ToString(), out DataMod)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataMod"));

                        DataStructure.tblStatiParametri tblStatiParametri_Row_new = new DataStructure.tblStatiParametri();
                        tblStatiParametri_Row_new.ID = ID;
                        tblStatiParametri_Row_new.IDSistema = IDSistema;
                        tblStatiParametri_Row_new.IDVoce = IDVoce;
                        tblStatiParametri_Row_new.Tipo = Tipo;
                        tblStatiParametri_Row_new.Low = Low;
                        tblStatiParametri_Row_new.Hi = Hi;
                        tblStatiParametri_Row_new.Mapped = Mapped;
                        tblStatiParametri_Row_new.DataIns = DataIns;
                        tblStatiParametri_Row_new.DataMod = DataMod;
                        old_data.tblStatiParametri.Add(tblStatiParametri_Row_new); num_letti++;
                    }
                    catch (Exception e)
                    {
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }

            num_letti = 0;
            // Installed articles per job, read through the job filter. IDArticolo is a short,
            // matching tblArticoli.ID, while ID and IDPratica are ints. Both dates are required.
            tableName = "tblArticoliInstallati";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0}" + where_IDPratica, tableName), con_db);
            sqlrdr_start = null;
            // Declared before the try, so the list stays empty when the reader cannot be opened,
            // and where_IDArticoloInstallato is then empty too.
            string strIDArticoliInstallati = string.Empty;
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                while (sqlrdr_start.Read())
                {
                    try
                    {
                        rows++;

                        /*1*/int ID = 0;
                        /*2*/int IDPratica = 0;
                        /*3*/short IDArticolo = 0;
                        /*4*/string NSerie = "";
                        /*5*/string VersioneFW = "";
                        /*6*/DateTime DataIns = DateTime.MinValue;
                        /*7*/DateTime DataMod = DateTime.MinValue;
                        /*1*/if (!int.TryParse(sqlrdr_start["ID"].ToString(), out ID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        /*2*/if (!short.TryParse(sqlrdr_start["IDArticolo"].ToString(), out IDArticolo)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "IDArticolo"));
                        /*3*/if (!int.TryParse(sqlrdr_start["IDPratica"].ToString(), out IDPratica)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "IDPratica"));
                        /*4*/NSerie = sqlrdr_start["NSerie"].ToString();
                        /*5*/VersioneFW = sqlrdr_start["VersioneFW"].ToString();
                        /*6*/if (!DateTime.TryParse(sqlrdr_start["DataIns"].ToString(), out DataIns)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataIns"));
                        /*7*/if (!DateTime.TryParse(sqlrdr_start["DataMod"].ToString(), out DataMod)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "DataMod"));

                        DataStructure.tblArticoliInstallati tblArticoliInstallati_Row_new = new DataStructure.tblArticoliInstallati();
                        tblArticoliInstallati_Row_new.ID = ID;
                        tblArticoliInstallati_Row_new.IDPratica = IDPratica;
                        tblArticoliInstallati_Row_new.IDArticolo = IDArticolo;
                        tblArticoliInstallati_Row_new.NSerie = NSerie;
                        tblArticoliInstallati_Row_new.VersioneFW = VersioneFW;
                        tblArticoliInstallati_Row_new.DataIns = DataIns;
                        tblArticoliInstallati_Row_new.DataMod = DataMod;
                        old_data.tblArticoliInstallati.Add(tblArticoliInstallati_Row_new); num_letti++;

                        // Collects the installed article IDs for where_IDArticoloInstallato. Only rows that
                        // were added contribute.
                        strIDArticoliInstallati += (strIDArticoliInstallati == string.Empty ? "" : ",") + tblArticoliInstallati_Row_new.ID.ToString();
                    }
                    catch (Exception e)
                    {
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }
            // Filter for tblCollaudi. Installed articles 7 and 9 give " WHERE IDArticoloInstallato
            // IN (7,9)", and an empty list reads every test row.
            string where_IDArticoloInstallato = strIDArticoliInstallati == string.Empty ? "" : String.Format(" WHERE IDArticoloInstallato IN ({0})", strIDArticoliInstallati);



            num_letti = 0;
            // Articles attached to a job, read through the job filter; this table has no date
            // columns. ID, IDArticolo and IDPratica are required, and NSerie and MACAddress are
            // text.
            tableName = "tblArticoliPratiche";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0}" + where_IDPratica, tableName), con_db);
            sqlrdr_start = null;
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                while (sqlrdr_start.Read())
                {
                    try
                    {
                        rows++;
                        // valShort is used only for Quantita. A NULL or out-of-range quantity
                        // stays null instead of rejecting the row.
                        short valShort = 0;

                        /*1*/int ID = 0;
                        /*2*/int IDPratica = 0;
                        /*3*/short IDArticolo = 0;
                        /*4*/short? Quantita = null;
                        /*5*/string NSerie = "";
                        /*6*/string MACAddress = "";
                        /*1*/if (!int.TryParse(sqlrdr_start["ID"].ToString(), out ID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        /*2*/if (!short.TryParse(sqlrdr_start["IDArticolo"].ToString(), out IDArticolo)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "IDArticolo"));
                        /*3*/if (!int.TryParse(sqlrdr_start["IDPratica"].ToString(), out IDPratica)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "IDPratica"));
                        /*4*/if (short.TryParse(sqlrdr_start["Quantita"].ToString(), out valShort)) Quantita = valShort;
                        /*5*/NSerie = sqlrdr_start["NSerie"].ToString();
                        /*6*/MACAddress = sqlrdr_start["MACAddress"].ToString();

                        DataStructure.tblArticoliPratiche tblArticoliPratiche_Row_new = new DataStructure.tblArticoliPratiche();
                        tblArticoliPratiche_Row_new.ID = ID;
                        tblArticoliPratiche_Row_new.IDPratica = IDPratica;
                        tblArticoliPratiche_Row_new.IDArticolo = IDArticolo;
                        tblArticoliPratiche_Row_new.Quantita = Quantita;
                        tblArticoliPratiche_Row_new.NSerie = NSerie;
                        tblArticoliPratiche_Row_new.MACAddress = MACAddress;
                        old_data.tblArticoliPratiche.Add(tblArticoliPratiche_Row_new); num_letti++;
                    }
                    catch (Exception e)
                    {
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }


            num_letti = 0;
            // Test rows are the last table read. The method returns after this block, with the
            // totals summed over every table whose reader opened.
            tableName = "tblCollaudi";
            Program.Tracer_Trace_Information("Start copying data from " + tableName);
            // Tests are limited through installed articles rather than by job, so they depend on
            // where_IDArticoloInstallato.
            cmd_start = new SqlCeCommand(String.Format("SELECT * FROM {0}" + where_IDArticoloInstallato, tableName), con_db);
            sqlrdr_start = null;
            try
            {
                sqlrdr_start = cmd_start.ExecuteReader();
            }
            catch (Exception e)
            {
                Program.Tracer_Trace_Error(e.Message);
            }
            if (sqlrdr_start != null)
            {
                rows = 0;
                num_letti = 0;
                err_rows = 0;
                while (sqlrdr_start.Read())
                {
                    try
                    {
                        rows++;
                        byte valByte = 0;
                        int valInt = 0;
                        // Unlike the other tables with dates, both dates here are optional. A
                        // missing or unparseable DataIns or DataMod leaves the field null instead
                        // of rejecting the row.
                        DateTime valDateTime = DateTime.MinValue;

                        /*1*/int ID = 0;
                        /*2*/short IDArticoloInstallato = 0;
                        /*3*/byte? Esito = null;
                        /*4*/int? Durata = null;
                        /*5*/string Descrizione = "";
                        /*6*/byte? Ordine = null;
                        /*7*/DateTime? DataIns = null;
                        /*8*/DateTime? DataMod = null;
                        /*1*/if (!int.TryParse(sqlrdr_start["ID"].ToString(), out ID)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "ID"));
                        /*2*/if (!short.TryParse(sqlrdr_start["IDArticoloInstallato"].ToString(), out IDArticoloInstallato)) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", rows, "IDArticoloInstallato"));
                        /*3*/if (byte.TryParse(sqlrdr_start["Esito"].ToString(), out valByte)) Esito = valByte;
                        /*4*/if (int.TryParse(sqlrdr_start["Durata"].ToString(), out valInt)) Durata = valInt;
                        /*5*/Descrizione = sqlrdr_start["Descrizione"].ToString();
                        /*6*/if (byte.TryParse(sqlrdr_start["Ordine"].ToString(), out valByte)) Ordine = valByte;
                        /*7*/if (DateTime.TryParse(sqlrdr_start["DataIns"].ToString(), out valDateTime)) DataIns = valDateTime;
                        /*8*/if (DateTime.TryParse(sqlrdr_start["DataMod"].ToString(), out valDateTime)) DataMod = valDateTime;

                        // IDArticoloInstallato is parsed as a short, so a value above 32767 fails
                        // the parse and the row is counted as an error. Esito and Ordine are
                        // optional bytes and Durata is an optional int.
                        DataStructure.tblCollaudi tblCollaudi_Row_new = new DataStructure.tblCollaudi();
                        tblCollaudi_Row_new.ID = ID;
                        tblCollaudi_Row_new.IDArticoloInstallato = IDArticoloInstallato;
                        tblCollaudi_Row_new.Esito = Esito;
                        tblCollaudi_Row_new.Durata = Durata;
                        tblCollaudi_Row_new.Ordine = Ordine;
                        tblCollaudi_Row_new.Descrizione = Descrizione;
                        tblCollaudi_Row_new.DataIns = DataIns;
                        tblCollaudi_Row_new.DataMod = DataMod;
                        old_data.tblCollaudi.Add(tblCollaudi_Row_new); num_letti++;
                    }
                    catch (Exception e)
                    {
                        Program.Tracer_Trace_Error(e.Message); err_rows++;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", num_letti, err_rows));
                // After this last addition, righe_lette_totali and righe_errate_totali hold the
                // sums over every table whose reader opened during this call.
                righe_lette_totali += num_letti; righe_errate_totali += err_rows;
            }

        }
    }
}
