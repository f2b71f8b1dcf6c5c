/*
 * Copies every table of a SQL Server Compact database with the 1.1.1 layout into the typed lists
 * of one OldData object, and counts the rows it converts and the rows it rejects. GetDataFromDB
 * works through a fixed sequence of tables. For each one it runs SELECT *, skips the table if the
 * query throws, parses each row field by field, and logs and counts any row whose required field
 * fails. tblPratiche must come before its dependent tables, because the IDs it collects become
 * WHERE filters for them. tblSistemi and tblArticoliInstallati likewise collect IDs that filter
 * tblStatiParametri and tblCollaudi.
 */
using System;
using System.Data.SqlServerCe;

namespace ValleTo.DBVersionSourceDB
{
    /// <summary>
    /// Reader for one database layout. The constructor sets the inherited db_version and
    /// nextService fields. CheckParameterService compares db_version with a version passed in, and
    /// GetDataFromDB extracts the rows through an open connection.
    /// </summary>
    public class DBVer_1_1_1 : DBVersionSourceDBServiceBase
    {
        /// <summary>
        /// Fills the two inherited fields. The version text is parsed into an SWVersion, and a new
        /// DBVer_1_1_2 instance is stored in nextService. Building this object therefore also
        /// builds a DBVer_1_1_2, and with it whatever that constructor creates in turn.
        /// </summary>
        public DBVer_1_1_1()
        {
            nextService = new DBVer_1_1_2();
            db_version = new SWVersion.SWVersion("1.1.1");
        }

        /// <summary>
        /// Returns true only when SWVersion.ConfrontaVersioni returns 0 for the version set in the
        /// constructor and the processed version passed in. Any other result, positive or negative,
        /// gives false, so an older or a newer version is not handled here.
        /// </summary>
        public override bool CheckParameterService(SWVersion.SWVersion db_version_processed)
        {
            return (SWVersion.SWVersion.ConfrontaVersioni(this.db_version, db_version_processed) == 0);
        }

        /// <summary>
        /// Returns its results only through the ref parameters. righe_lette_totali ends as the sum
        /// of converted rows over all tables, and righe_errate_totali as the sum of rejected rows.
        /// A table whose query throws adds to neither. ExecuteReader and each row conversion are
        /// wrapped in catch blocks that only log, so those failures never reach the caller. con_db
        /// must already be open. On a closed connection every ExecuteReader throws, each table is
        /// logged and skipped, and old_data comes back with empty lists.
        /// </summary>
        public override void GetDataFromDB(SqlCeConnection con_db, ref OldData old_data, ref int righe_lette_totali, ref int righe_errate_totali)
        {
            // The caller's reference is replaced by a fresh object, so nothing the caller held
            // before is kept or merged. Every Add further down relies on OldData's lists already
            // existing when it is constructed.
            old_data = new OldData();
            // Both totals start at zero on every call, whatever values the caller passed in.
            righe_lette_totali = 0;
            righe_errate_totali = 0;
            // Per-table counters. righe_lette counts converted rows and righe_errate counts
            // rejected ones. cont numbers every row the reader returns, starting at 1, so after a
            // table's loop cont equals righe_lette plus righe_errate.
            int righe_lette = 0;
            int righe_errate = 0;
            int cont = 0;

            // Every table block from here on repeats one pattern. It sets tabella, logs the start,
            // builds the query, runs it, converts rows only if a reader was obtained, then logs
            // and accumulates the counts.
            string tabella = "tblLOG";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            // The table name is a fixed literal assigned just above, so the SQL text is fully
            // determined by this method.
            SqlCeCommand command = new SqlCeCommand(string.Format("SELECT * FROM {0}", tabella), con_db);
            SqlCeDataReader datareader = null;
            // If ExecuteReader throws, for example because the table does not exist in this
            // database, the message is logged and datareader stays null. The whole table is then
            // skipped and the method continues with the next one instead of stopping.
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                // The counters are reset per table so that the summary line reports only this
                // table, while the ref totals keep the running sum.
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                // Read returns false after the last row. An empty table therefore produces zero
                // counts and only the summary log line.
                while (datareader.Read())
                {
                    // The try block sits inside the loop, so one bad row is logged and counted in
                    // righe_errate while the loop goes on to the next row.
                    try
                    {
                        ++cont;
                        DateTime v_DataIns = DateTime.MinValue;
                        // Nullable holders stay null unless their TryParse succeeds. A database
                        // NULL, whose ToString is an empty string, or any text that does not parse
                        // leaves the field null instead of rejecting the row.
                        DateTime? v_DataIns_i = new DateTime?();
                        Int32 v_ID = 0;
                        Int32 v_temp = 0;
                        Int32? v_IDInstallatore = new Int32?();
                        Int32? v_IDErrore = new Int32?();
                        // The reader's indexer throws when a column name is not in the result.
                        // That throw lands inside this try, so a missing column makes every row of
                        // the table count as an error, not the table being skipped.
                        string v_Descrizione = datareader["Descrizione"].ToString();
                        // IDInstallatore and IDErrore are optional for this table, so a failed
                        // parse is silently ignored. v_temp is reused for both, which works
                        // because each nullable is assigned immediately after its own successful
                        // parse.
                        if (Int32.TryParse(datareader["IDInstallatore"].ToString(), out v_temp) == true) v_IDInstallatore = v_temp;
                        if (Int32.TryParse(datareader["IDErrore"].ToString(), out v_temp) == true) v_IDErrore = v_temp;
                        // Both the ToString of a stored date and DateTime.TryParse use the current
                        // culture. A NULL or unrecognised DataIns leaves v_DataIns_i null.
                        if (DateTime.TryParse(datareader["DataIns"].ToString(), out v_DataIns) == true) v_DataIns_i = v_DataIns;
                        // ID is the only required field in tblLOG. The thrown message names the
                        // 1-based row position and the field: a non-numeric ID on the third row
                        // logs "ROWS:3 ; FIELD:ID". All parsing happens before newRow is built, so
                        // a rejected row never reaches the list.
                        if (Int32.TryParse(datareader["ID"].ToString(), out v_ID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        DataStructure.tblLOG newRow = new DataStructure.tblLOG();
                        newRow.ID = v_ID;
                        newRow.IDInstallatore = v_IDInstallatore;
                        newRow.DataIns = v_DataIns_i;
                        newRow.Descrizione = v_Descrizione;
                        newRow.IDErrore = v_IDErrore;
                        old_data.tblLOG.Add(newRow);
                        // The counter is incremented only after Add succeeds, so righe_lette
                        // matches the number of rows appended to old_data.tblLOG in this call.
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        // Only the exception message is logged. A parse failure shows the
                        // ROWS/FIELD text, and any other error shows its own message without the
                        // row number.
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                // Per-table summary, then this table's counts are added to the ref totals. For
                // example, a table of 10 rows with 2 failures logs "Rows read:8 ; Rows with
                // errors:2" and adds 8 and 2 to the totals.
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }

            // tblLCID: LCID is parsed as Int16, so only -32768 to 32767 are accepted. Both dates
            // are required. The checks run LCID, DataIns, DataMod, so the message names the first
            // field that fails.
            tabella = "tblLCID";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            command = new SqlCeCommand(string.Format("SELECT * FROM {0}", tabella), con_db);
            // datareader must be reset before the next ExecuteReader. If that call throws, the
            // assignment does not happen, and without the reset the previous table's reader would
            // still be non-null and would be processed again.
            datareader = null;
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (datareader.Read())
                {
                    try
                    {
                        ++cont;
                        DateTime v_DataIns = DateTime.MinValue;
                        DateTime v_DataMod = DateTime.MinValue;
                        Int16 v_LCID = 0;
                        // Text columns are copied as their ToString form. A NULL becomes an empty
                        // string and is accepted without complaint.
                        string v_Lingua = datareader["Lingua"].ToString();
                        string v_Descrizione = datareader["Descrizione"].ToString();
                        string v_CultureInfo = datareader["CultureInfo"].ToString();
                        if (Int16.TryParse(datareader["LCID"].ToString(), out v_LCID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "LCID"));
                        if (DateTime.TryParse(datareader["DataIns"].ToString(), out v_DataIns) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataIns"));
                        if (DateTime.TryParse(datareader["DataMod"].ToString(), out v_DataMod) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataMod"));

                        DataStructure.tblLCID newRow = new DataStructure.tblLCID();
                        newRow.LCID = v_LCID;
                        newRow.Lingua = v_Lingua;
                        newRow.Descrizione = v_Descrizione;
                        newRow.CultureInfo = v_CultureInfo;
                        newRow.DataIns = v_DataIns;
                        newRow.DataMod = v_DataMod;
                        old_data.tblLCID.Add(newRow);
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }

            // tblTraduzioni: ID is text here rather than a number, so it is checked only for being
            // non-empty.
            tabella = "tblTraduzioni";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            command = new SqlCeCommand(string.Format("SELECT * FROM {0}", tabella), con_db);
            datareader = null;
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (datareader.Read())
                {
                    try
                    {
                        ++cont;
                        DateTime v_DataIns = DateTime.MinValue;
                        DateTime v_DataMod = DateTime.MinValue;
                        string v_ID = datareader["ID"].ToString();
                        string v_Descrizione = datareader["Descrizione"].ToString();
                        // The dates are validated before the ID. A row with both a bad date and an
                        // empty ID therefore reports the date field.
                        if (DateTime.TryParse(datareader["DataIns"].ToString(), out v_DataIns) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataIns"));
                        if (DateTime.TryParse(datareader["DataMod"].ToString(), out v_DataMod) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataMod"));
                        // An empty ID rejects the row. This includes a database NULL, because
                        // DBNull converts to an empty string.
                        if (v_ID == string.Empty) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        DataStructure.tblTraduzioni newRow = new DataStructure.tblTraduzioni();
                        newRow.ID = v_ID;
                        newRow.Descrizione = v_Descrizione;
                        newRow.DataIns = v_DataIns;
                        newRow.DataMod = v_DataMod;
                        old_data.tblTraduzioni.Add(newRow);
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }

            // tblTraduzioni_LCID: each row has a numeric ID and a textual IDTraduzione. The checks
            // run in the order ID, IDTraduzione, LCID, DataIns, DataMod, and the first failure
            // names its field in the message.
            tabella = "tblTraduzioni_LCID";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            command = new SqlCeCommand(string.Format("SELECT * FROM {0}", tabella), con_db);
            datareader = null;
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (datareader.Read())
                {
                    try
                    {
                        ++cont;
                        Int32 v_ID = 0;
                        string v_IDTraduzione = datareader["IDTraduzione"].ToString();
                        Int16 v_LCID = 0;
                        string v_Descrizione = datareader["Descrizione"].ToString();
                        DateTime v_DataIns = DateTime.MinValue;
                        DateTime v_DataMod = DateTime.MinValue;

                        if (Int32.TryParse(datareader["ID"].ToString(), out v_ID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        // IDTraduzione must be non-empty here, so a NULL value rejects the row.
                        // Other tables in this method copy IDTraduzione without this check.
                        if (v_IDTraduzione == string.Empty) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "IDTraduzione"));
                        if (Int16.TryParse(datareader["LCID"].ToString(), out v_LCID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "LCID"));
                        if (DateTime.TryParse(datareader["DataIns"].ToString(), out v_DataIns) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataIns"));
                        if (DateTime.TryParse(datareader["DataMod"].ToString(), out v_DataMod) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataMod"));

                        DataStructure.tblTraduzioni_LCID newRow = new DataStructure.tblTraduzioni_LCID();
                        newRow.ID = v_ID;
                        newRow.IDTraduzione = v_IDTraduzione;
                        newRow.LCID = v_LCID;
                        newRow.Descrizione = v_Descrizione;
                        newRow.DataIns = v_DataIns;
                        newRow.DataMod = v_DataMod;
                        old_data.tblTraduzioni_LCID.Add(newRow);
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }

            // tblTipologiePratica: ID is parsed as Byte, so only 0 to 255 are accepted. A stored
            // 300 or -1 fails TryParse and rejects the row. IDTraduzione and Descrizione are
            // copied as text with no check.
            tabella = "tblTipologiePratica";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            command = new SqlCeCommand(string.Format("SELECT * FROM {0}", tabella), con_db);
            datareader = null;
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (datareader.Read())
                {
                    try
                    {
                        ++cont;
                        Byte v_ID = 0;
                        string v_IDTraduzione = datareader["IDTraduzione"].ToString();
                        string v_Descrizione = datareader["Descrizione"].ToString();
                        DateTime v_DataIns = DateTime.MinValue;
                        DateTime v_DataMod = DateTime.MinValue;

                        if (Byte.TryParse(datareader["ID"].ToString(), out v_ID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        if (DateTime.TryParse(datareader["DataIns"].ToString(), out v_DataIns) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataIns"));
                        if (DateTime.TryParse(datareader["DataMod"].ToString(), out v_DataMod) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataMod"));

                        DataStructure.tblTipologiePratica newRow = new DataStructure.tblTipologiePratica();
                        newRow.ID = v_ID;
                        newRow.IDTraduzione = v_IDTraduzione;
                        newRow.Descrizione = v_Descrizione;
                        newRow.DataIns = v_DataIns;
                        newRow.DataMod = v_DataMod;
                        old_data.tblTipologiePratica.Add(newRow);
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }

            // tblStatiPratica: same shape as the previous table. ID is a Byte, the same width used
            // for IDStatoPratica in tblPratiche and tblStoricoStatiPratica further down.
            tabella = "tblStatiPratica";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            command = new SqlCeCommand(string.Format("SELECT * FROM {0}", tabella), con_db);
            datareader = null;
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (datareader.Read())
                {
                    try
                    {
                        ++cont;
                        Byte v_ID = 0;
                        string v_IDTraduzione = datareader["IDTraduzione"].ToString();
                        string v_Descrizione = datareader["Descrizione"].ToString();
                        DateTime v_DataIns = DateTime.MinValue;
                        DateTime v_DataMod = DateTime.MinValue;

                        if (Byte.TryParse(datareader["ID"].ToString(), out v_ID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        if (DateTime.TryParse(datareader["DataIns"].ToString(), out v_DataIns) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataIns"));
                        if (DateTime.TryParse(datareader["DataMod"].ToString(), out v_DataMod) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataMod"));

                        DataStructure.tblStatiPratica newRow = new DataStructure.tblStatiPratica();
                        newRow.ID = v_ID;
                        newRow.IDTraduzione = v_IDTraduzione;
                        newRow.Descrizione = v_Descrizione;
                        newRow.DataIns = v_DataIns;
                        newRow.DataMod = v_DataMod;
                        old_data.tblStatiPratica.Add(newRow);
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }

            // tblFamiglieArticoli: ID is an Int32, the same type tblArticoli uses for
            // IDFamigliaArticoli.
            tabella = "tblFamiglieArticoli";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            command = new SqlCeCommand(string.Format("SELECT * FROM {0}", tabella), con_db);
            datareader = null;
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (datareader.Read())
                {
                    try
                    {
                        ++cont;
                        Int32 v_ID = 0;
                        string v_IDTraduzione = datareader["IDTraduzione"].ToString();
                        string v_Descrizione = datareader["Descrizione"].ToString();
                        DateTime v_DataIns = DateTime.MinValue;
                        DateTime v_DataMod = DateTime.MinValue;

                        if (Int32.TryParse(datareader["ID"].ToString(), out v_ID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        if (DateTime.TryParse(datareader["DataIns"].ToString(), out v_DataIns) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataIns"));
                        if (DateTime.TryParse(datareader["DataMod"].ToString(), out v_DataMod) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataMod"));

                        DataStructure.tblFamiglieArticoli newRow = new DataStructure.tblFamiglieArticoli();
                        newRow.ID = v_ID;
                        newRow.IDTraduzione = v_IDTraduzione;
                        newRow.Descrizione = v_Descrizione;
                        newRow.DataIns = v_DataIns;
                        newRow.DataMod = v_DataMod;
                        old_data.tblFamiglieArticoli.Add(newRow);
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }

            // tblArticoli: ID is an Int16, the same width used for IDArticolo in
            // tblVersioniMinimeSWArticoli, tblArticoliInstallati and tblArticoliPratiche.
            // VersioneSWMinima and CodiceArticolo are kept as raw text with no format check.
            tabella = "tblArticoli";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            command = new SqlCeCommand(string.Format("SELECT * FROM {0}", tabella), con_db);
            datareader = null;
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (datareader.Read())
                {
                    try
                    {
                        ++cont;
                        Int16 v_ID = 0;
                        string v_IDTraduzione = datareader["IDTraduzione"].ToString();
                        string v_Descrizione = datareader["Descrizione"].ToString();
                        string v_VersioneSWMinima = datareader["VersioneSWMinima"].ToString();
                        string v_CodiceArticolo = datareader["CodiceArticolo"].ToString();
                        Int32 v_IDFamigliaArticoli = 0;
                        DateTime v_DataIns = DateTime.MinValue;
                        DateTime v_DataMod = DateTime.MinValue;

                        // ID and IDFamigliaArticoli must both parse, and both dates are required.
                        // A NULL family key therefore rejects the article row instead of leaving
                        // it unlinked.
                        if (Int16.TryParse(datareader["ID"].ToString(), out v_ID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        if (Int32.TryParse(datareader["IDFamigliaArticoli"].ToString(), out v_IDFamigliaArticoli) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        if (DateTime.TryParse(datareader["DataIns"].ToString(), out v_DataIns) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataIns"));
                        if (DateTime.TryParse(datareader["DataMod"].ToString(), out v_DataMod) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataMod"));
                        DataStructure.tblArticoli newRow = new DataStructure.tblArticoli();
                        newRow.ID = v_ID;
                        newRow.CodiceArticolo = v_CodiceArticolo;
                        newRow.Descrizione = v_Descrizione;
                        newRow.IDFamigliaArticoli = v_IDFamigliaArticoli; 
                        newRow.IDTraduzione = v_IDTraduzione;
                        newRow.DataIns = v_DataIns;
                        newRow.DataMod = v_DataMod;
                        newRow.VersioneSWMinima = v_VersioneSWMinima;
                        old_data.tblArticoli.Add(newRow);
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }

            // tblCategorieVeicoli: ID is an Int32. Text fields are copied as they are, and both
            // dates are required.
            tabella = "tblCategorieVeicoli";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            command = new SqlCeCommand(string.Format("SELECT * FROM {0}", tabella), con_db);
            datareader = null;
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (datareader.Read())
                {
                    try
                    {
                        ++cont;
                        Int32 v_ID = 0;
                        string v_IDTraduzione = datareader["IDTraduzione"].ToString();
                        string v_Descrizione = datareader["Descrizione"].ToString();
                        DateTime v_DataIns = DateTime.MinValue;
                        DateTime v_DataMod = DateTime.MinValue;

                        if (Int32.TryParse(datareader["ID"].ToString(), out v_ID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        if (DateTime.TryParse(datareader["DataIns"].ToString(), out v_DataIns) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataIns"));
                        if (DateTime.TryParse(datareader["DataMod"].ToString(), out v_DataMod) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataMod"));

                        DataStructure.tblCategorieVeicoli newRow = new DataStructure.tblCategorieVeicoli();
                        newRow.ID = v_ID;
                        newRow.IDTraduzione = v_IDTraduzione;
                        newRow.Descrizione = v_Descrizione;
                        newRow.DataIns = v_DataIns;
                        newRow.DataMod = v_DataMod;
                        old_data.tblCategorieVeicoli.Add(newRow);
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }

            // tblVersioniSW: ID is a Byte, matching IDVersioneSW in tblVersioniMinimeSWArticoli
            // and the nullable IDVersioneSW in tblPratiche.
            tabella = "tblVersioniSW";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            command = new SqlCeCommand(string.Format("SELECT * FROM {0}", tabella), con_db);
            datareader = null;
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (datareader.Read())
                {
                    try
                    {
                        ++cont;
                        Byte v_ID = 0;
                        string v_Descrizione = datareader["Descrizione"].ToString();
                        DateTime v_DataIns = DateTime.MinValue;
                        DateTime v_DataMod = DateTime.MinValue;

                        if (Byte.TryParse(datareader["ID"].ToString(), out v_ID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        if (DateTime.TryParse(datareader["DataIns"].ToString(), out v_DataIns) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataIns"));
                        if (DateTime.TryParse(datareader["DataMod"].ToString(), out v_DataMod) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataMod"));

                        DataStructure.tblVersioniSW newRow = new DataStructure.tblVersioniSW();
                        newRow.ID = v_ID;
                        newRow.Descrizione = v_Descrizione;
                        newRow.DataIns = v_DataIns;
                        newRow.DataMod = v_DataMod;
                        old_data.tblVersioniSW.Add(newRow);
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }

            // tblVersioniDiagnosi: ID is an Int32, matching the nullable IDVersioneDiagnosi read
            // from tblSistemi. Path, Url, Utente and Password are copied as plain text, and a NULL
            // in any of them becomes an empty string.
            tabella = "tblVersioniDiagnosi";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            command = new SqlCeCommand(string.Format("SELECT * FROM {0}", tabella), con_db);
            datareader = null;
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (datareader.Read())
                {
                    try
                    {
                        ++cont;
                        Int32 v_ID = 0;
                        string v_Descrizione = datareader["Descrizione"].ToString();
                        string v_Path = datareader["Path"].ToString();
                        string v_Url = datareader["Url"].ToString();
                        string v_Utente = datareader["Utente"].ToString();
                        string v_Password = datareader["Password"].ToString();
                        DateTime v_DataIns = DateTime.MinValue;
                        DateTime v_DataMod = DateTime.MinValue;

                        if (Int32.TryParse(datareader["ID"].ToString(), out v_ID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        if (DateTime.TryParse(datareader["DataIns"].ToString(), out v_DataIns) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataIns"));
                        if (DateTime.TryParse(datareader["DataMod"].ToString(), out v_DataMod) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataMod"));

                        DataStructure.tblVersioniDiagnosi newRow = new DataStructure.tblVersioniDiagnosi();
                        newRow.ID = v_ID;
                        newRow.Descrizione = v_Descrizione;
                        newRow.Path = v_Path;
                        newRow.Url = v_Url;
                        newRow.Utente = v_Utente;
                        newRow.Password = v_Password;
                        newRow.DataIns = v_DataIns;
                        newRow.DataMod = v_DataMod;
                        old_data.tblVersioniDiagnosi.Add(newRow);
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }

            // tblVersioniMinimeSWArticoli: three keys of different widths must all parse. ID and
            // IDArticolo are Int16, and IDVersioneSW is a Byte, so a version key above 255 rejects
            // the row. VersioneMin stays text.
            tabella = "tblVersioniMinimeSWArticoli";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            command = new SqlCeCommand(string.Format("SELECT * FROM {0}", tabella), con_db);
            datareader = null;
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (datareader.Read())
                {
                    try
                    {
                        ++cont;
                        Int16 v_ID = 0;
                        Int16 v_IDArticolo = 0;
                        Byte v_IDVersioneSW = 0;
                        string v_VersioneMin = datareader["VersioneMin"].ToString();
                        DateTime v_DataIns = DateTime.MinValue;
                        DateTime v_DataMod = DateTime.MinValue;

                        if (Int16.TryParse(datareader["ID"].ToString(), out v_ID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        if (Int16.TryParse(datareader["IDArticolo"].ToString(), out v_IDArticolo) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "IDArticolo"));
                        if (Byte.TryParse(datareader["IDVersioneSW"].ToString(), out v_IDVersioneSW) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "IDVersioneSW"));
                        if (DateTime.TryParse(datareader["DataIns"].ToString(), out v_DataIns) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataIns"));
                        if (DateTime.TryParse(datareader["DataMod"].ToString(), out v_DataMod) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataMod"));

                        DataStructure.tblVersioniMinimeSWArticoli newRow = new DataStructure.tblVersioniMinimeSWArticoli();
                        newRow.ID = v_ID;
                        newRow.IDArticolo = v_IDArticolo;
                        newRow.IDVersioneSW = v_IDVersioneSW;
                        newRow.VersioneMin = v_VersioneMin;
                        newRow.DataIns = v_DataIns;
                        newRow.DataMod = v_DataMod;
                        old_data.tblVersioniMinimeSWArticoli.Add(newRow);
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }

            // tblInstallatori: this table has no date columns here. Only ID and Stato must parse
            // as integers, and the remaining fields are free text.
            tabella = "tblInstallatori";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            command = new SqlCeCommand(string.Format("SELECT * FROM {0}", tabella), con_db);
            datareader = null;
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (datareader.Read())
                {
                    try
                    {
                        ++cont;
                        Int32 v_ID = 0;
                        string v_UserName = datareader["UserName"].ToString();
                        string v_Password = datareader["Password"].ToString();
                        string v_Descrizione = datareader["Descrizione"].ToString();
                        string v_EMail = datareader["EMail"].ToString();
                        string v_Telefono = datareader["Telefono"].ToString();
                        int v_Stato = 0;

                        if (Int32.TryParse(datareader["ID"].ToString(), out v_ID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        if (Int32.TryParse(datareader["Stato"].ToString(), out v_Stato) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        DataStructure.tblInstallatori newRow = new DataStructure.tblInstallatori();
                        newRow.ID = v_ID;
                        newRow.UserName = v_UserName;
                        newRow.Password = v_Password;
                        newRow.Descrizione = v_Descrizione;
                        newRow.EMail = v_EMail;
                        newRow.Telefono = v_Telefono;
                        newRow.Stato = v_Stato;
                        old_data.tblInstallatori.Add(newRow);
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }

            // tblPratiche: unlike the tables above, this query is filtered. The IDs of the rows
            // that convert are collected in IDPratiche and later limit which rows of the dependent
            // tables are read.
            tabella = "tblPratiche";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            // Rows whose IDStatoPratica is 3 are left out by the SQL itself. Under SQL's NOT IN
            // semantics, a row with a NULL IDStatoPratica is also excluded, because the comparison
            // evaluates to unknown.
            command = new SqlCeCommand(string.Format("SELECT * FROM {0} WHERE IDStatoPratica NOT IN (3)", tabella), con_db);
            datareader = null;
            // IDPratiche is declared outside the reader test. It stays empty when the query fails
            // or no row converts, and that empty value later produces no filter at all.
            string IDPratiche = string.Empty;
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (datareader.Read())
                {
                    try
                    {
                        ++cont;
                        // Shared scratch variables for the optional fields. Each one is
                        // overwritten by its TryParse and copied into a nullable only when that
                        // parse succeeds, so a value from an earlier field never carries into a
                        // later one.
                        float f_temp = 0;
                        Byte byte_temp = 0;
                        Int32 int_temp = 0;
                        Int16 int16_temp = 0;
                        DateTime dt_temp = DateTime.MinValue;

                        // Defaults for every column. Non-nullable values are either overwritten or
                        // the row is rejected. Nullable values stay null unless parsed. Strings
                        // are replaced by the column's text.
                        Int32 v_ID = 0;
                        string v_NumeroPratica = string.Empty;
                        Int32 v_IDInstallatore = 0;
                        string v_DescCliente = string.Empty;
                        Byte v_IDTipologiaPratica = 0;
                        Int32 ? v_Odometro = null;
                        Int16 ? v_PosInstX = null;
                        Int16 ? v_PosInstY = null;
                        Int16 ? v_PosInstGPSX = null;
                        Int16 ? v_PosInstGPSY = null;
                        Int32? v_CapacitaSerbatoio = null;
                        string v_Targa = null;
                        string v_Telaio = null;
                        Byte v_IDStatoPratica = 0;
                        DateTime v_DataStato = DateTime.MinValue;
                        string v_ColoreVeicolo = string.Empty;
                        Int32 v_IDCategoria = 0;
                        string v_DescCategoria = string.Empty;
                        Int32 v_IDMarca = 0;
                        string v_DescMarca = string.Empty;
                        Int32 v_IDModello = 0;
                        string v_DescModello = string.Empty;
                        Int32 v_IDMotorizzazione = 0;
                        string v_DescMotorizzazione = string.Empty;
                        Int32 v_IDCodiceVeicolo = 0;
                        string v_DescCodiceVeicolo = string.Empty;
                        Int32 v_IDLinea = 0;
                        string v_DescLinea = string.Empty;
                        Int32 v_IDPeriodo = 0;
                        string v_DescPeriodo = string.Empty;
                        float ? v_AccGX = null;
                        float ? v_AccGY = null;
                        float ? v_AccGZ = null;
                        Byte ? v_IDAngoloInstallazione = null;
                        Int32 ? v_IDEsito = null;
                        string v_DescrizioneEsito = string.Empty;
                        string v_CodicePratica = string.Empty;
                        string v_NoteCollaudo = string.Empty;
                        string v_DescrizioneInstallazione = string.Empty;
                        string v_TemplateConfigurazioneCompleto = string.Empty;
                        string v_TemplateConfigurazioneParziale = string.Empty;
                        Int16 ? v_AccAsseInvalido = null;
                        DateTime v_DataAutorizzazionePratica = DateTime.MinValue;
                        DateTime v_DataScadenzaPratica = DateTime.MinValue;
                        string v_DocumentazioneInstallazione = string.Empty;
                        string v_NumeroOrdine = string.Empty;
                        string v_CodicePacchettoOrdine = string.Empty;
                        DateTime? v_DataFineCollaudo = null;
                        string v_PDFCollaudo = string.Empty;
                        string v_TemplateConfigurazioneTBUSInput = string.Empty;
                        string v_TemplateConfigurazioneTBUSOutput = string.Empty;
                        Byte? v_IDVersioneSW = null;
                        DateTime v_DataIns = DateTime.MinValue;
                        DateTime v_DataMod = DateTime.MinValue;

                        // Fields that throw and reject the row: ID, IDInstallatore,
                        // IDTipologiaPratica, IDStatoPratica, DataStato, the keys from IDCategoria
                        // through IDPeriodo, DataAutorizzazionePratica, DataScadenzaPratica,
                        // DataIns and DataMod. All other fields are optional numbers or free text.
                        if (Int32.TryParse(datareader["ID"].ToString(), out v_ID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        v_NumeroPratica = datareader["NumeroPratica"].ToString();
                        if (Int32.TryParse(datareader["IDInstallatore"].ToString(), out v_IDInstallatore) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        v_DescCliente = datareader["DescCliente"].ToString();
                        if (Byte.TryParse(datareader["IDTipologiaPratica"].ToString(), out v_IDTipologiaPratica) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        // Odometro and CapacitaSerbatoio share int_temp. A NULL or non-numeric
                        // value leaves them null instead of rejecting the practice.
                        if (Int32.TryParse(datareader["Odometro"].ToString(), out int_temp) == true) v_Odometro = int_temp;
                        // The four position values are Int16. A value outside -32768..32767 is
                        // treated as missing rather than rejecting the row: a stored 40000 leaves
                        // the field null.
                        if (Int16.TryParse(datareader["PosInstX"].ToString(), out int16_temp) == true) v_PosInstX = int16_temp;
                        if (Int16.TryParse(datareader["PosInstY"].ToString(), out int16_temp) == true) v_PosInstY = int16_temp;
                        if (Int16.TryParse(datareader["PosInstGPSX"].ToString(), out int16_temp) == true) v_PosInstGPSX = int16_temp;
                        if (Int16.TryParse(datareader["PosInstGPSY"].ToString(), out int16_temp) == true) v_PosInstGPSY = int16_temp;
                        if (Int32.TryParse(datareader["CapacitaSerbatoio"].ToString(), out int_temp) == true) v_CapacitaSerbatoio = int_temp;
                        // For a NULL column the indexer returns DBNull.Value, which is not a null
                        // reference. The first branch therefore runs and Targa or Telaio becomes
                        // an empty string.
                        v_Targa = datareader["Targa"] != null ? datareader["Targa"].ToString() : null;
                        v_Telaio = datareader["Telaio"] != null ? datareader["Telaio"].ToString() : null;
                        // IDStatoPratica is required and must fit a Byte. Because the query
                        // already excluded value 3 and NULLs, every row reaching this line has a
                        // non-null state.
                        if (Byte.TryParse(datareader["IDStatoPratica"].ToString(), out v_IDStatoPratica) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        if (DateTime.TryParse(datareader["DataStato"].ToString(), out v_DataStato) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataIns"));
                        v_ColoreVeicolo = datareader["ColoreVeicolo"].ToString();
                        if (Int32.TryParse(datareader["IDCategoria"].ToString(), out v_IDCategoria) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        v_DescCategoria = datareader["DescCategoria"].ToString();
                        if (Int32.TryParse(datareader["IDMarca"].ToString(), out v_IDMarca) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        v_DescMarca = datareader["DescMarca"].ToString();
                        if (Int32.TryParse(datareader["IDModello"].ToString(), out v_IDModello) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        v_DescModello = datareader["DescModello"].ToString();
                        if (Int32.TryParse(datareader["IDMotorizzazione"].ToString(), out v_IDMotorizzazione) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        v_DescMotorizzazione = datareader["DescMotorizzazione"].ToString();
                        if (Int32.TryParse(datareader["IDCodiceVeicolo"].ToString(), out v_IDCodiceVeicolo) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        v_DescCodiceVeicolo = datareader["DescCodiceVeicolo"].ToString();
                        if (Int32.TryParse(datareader["IDLinea"].ToString(), out v_IDLinea) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        v_DescLinea = datareader["DescLinea"].ToString();
                        if (Int32.TryParse(datareader["IDPeriodo"].ToString(), out v_IDPeriodo) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        v_DescPeriodo = datareader["DescPeriodo"].ToString();
                        // The acceleration components accept fractional text through
                        // float.TryParse, which uses current-culture number formatting. A NULL
                        // leaves each component null.
                        if (float.TryParse(datareader["AccGX"].ToString(), out f_temp) == true) v_AccGX = f_temp;
                        if (float.TryParse(datareader["AccGY"].ToString(), out f_temp) == true) v_AccGY = f_temp;
                        if (float.TryParse(datareader["AccGZ"].ToString(), out f_temp) == true) v_AccGZ = f_temp;
                        // IDAngoloInstallazione is kept only if it fits a Byte. A larger value is
                        // silently turned into null, not reported.
                        if (Byte.TryParse(datareader["IDAngoloInstallazione"].ToString(), out byte_temp) == true) v_IDAngoloInstallazione = byte_temp;
                        if (Int32.TryParse(datareader["IDEsito"].ToString(), out int_temp) == true) v_IDEsito = int_temp;
                        v_DescrizioneEsito = datareader["DescrizioneEsito"].ToString();
                        v_CodicePratica = datareader["CodicePratica"].ToString();
                        v_NoteCollaudo = datareader["NoteCollaudo"].ToString();
                        v_DescrizioneInstallazione = datareader["DescrizioneInstallazione"].ToString();
                        v_TemplateConfigurazioneCompleto = datareader["TemplateConfigurazioneCompleto"].ToString();
                        v_TemplateConfigurazioneParziale = datareader["TemplateConfigurazioneParziale"].ToString();
                        if (Int16.TryParse(datareader["AccAsseInvalido"].ToString(), out int16_temp) == true) v_AccAsseInvalido = int16_temp;
                        // DataAutorizzazionePratica and DataScadenzaPratica are both required. A
                        // NULL in either rejects the whole practice, which also keeps its ID out
                        // of IDPratiche and so hides its dependent rows below.
                        if (DateTime.TryParse(datareader["DataAutorizzazionePratica"].ToString(), out v_DataAutorizzazionePratica) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataIns"));
                        if (DateTime.TryParse(datareader["DataScadenzaPratica"].ToString(), out v_DataScadenzaPratica) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataIns"));
                        v_DocumentazioneInstallazione = datareader["DocumentazioneInstallazione"].ToString();
                        v_NumeroOrdine = datareader["NumeroOrdine"].ToString();
                        v_CodicePacchettoOrdine = datareader["CodicePacchettoOrdine"].ToString();
                        // DataFineCollaudo is optional. dt_temp receives the parse, and the
                        // nullable is set only on success.
                        if (DateTime.TryParse(datareader["DataFineCollaudo"].ToString(), out dt_temp) == true) v_DataFineCollaudo = dt_temp;
                        v_PDFCollaudo = datareader["PDFCollaudo"].ToString();
                        v_TemplateConfigurazioneTBUSInput =  datareader["TemplateConfigurazioneTBUSInput"].ToString();
                        v_TemplateConfigurazioneTBUSOutput = datareader["TemplateConfigurazioneTBUSOutput"].ToString();
                        // IDVersioneSW is optional and reuses byte_temp, which was last written
                        // for IDAngoloInstallazione. That earlier value is never used here,
                        // because the assignment depends on this parse's own result.
                        if (Byte.TryParse(datareader["IDVersioneSW"].ToString(), out byte_temp) == true) v_IDVersioneSW = byte_temp;
                        if (DateTime.TryParse(datareader["DataIns"].ToString(), out v_DataIns) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataIns"));
                        if (DateTime.TryParse(datareader["DataMod"].ToString(), out v_DataMod) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataMod"));
                        // The row object is built only after every field has parsed, so a rejected
                        // practice never appears partly filled in the list.
                        DataStructure.tblPratiche newRow = new DataStructure.tblPratiche();
                        newRow.ID = v_ID;
                        newRow.NumeroPratica = v_NumeroPratica;
                        newRow.IDInstallatore = v_IDInstallatore;
                        newRow.DescCliente = v_DescCliente;
                        newRow.IDTipologiaPratica = v_IDTipologiaPratica;
                        newRow.Odometro = v_Odometro;
                        newRow.PosInstX = v_PosInstX;
                        newRow.PosInstY = v_PosInstY;
                        newRow.PosInstGPSX = v_PosInstGPSX;
                        newRow.PosInstGPSY = v_PosInstGPSY;
                        newRow.CapacitaSerbatoio = v_CapacitaSerbatoio;
                        newRow.Targa = v_Targa;
                        newRow.Telaio = v_Telaio;
                        newRow.IDStatoPratica = v_IDStatoPratica;
                        newRow.DataStato = v_DataStato;
                        newRow.ColoreVeicolo = v_ColoreVeicolo;
                        newRow.IDCategoria = v_IDCategoria;
                        newRow.DescCategoria = v_DescCategoria;
                        newRow.IDMarca = v_IDMarca;
                        newRow.DescMarca = v_DescMarca;
                        newRow.IDModello = v_IDModello;
                        newRow.DescModello = v_DescModello;
                        newRow.IDMotorizzazione = v_IDMotorizzazione;
                        newRow.DescMotorizzazione = v_DescMotorizzazione;
                        newRow.IDCodiceVeicolo = v_IDCodiceVeicolo;
                        newRow.DescCodiceVeicolo = v_DescCodiceVeicolo;
                        newRow.IDLinea = v_IDLinea;
                        newRow.DescLinea = v_DescLinea;
                        newRow.IDPeriodo = v_IDPeriodo;
                        newRow.DescPeriodo = v_DescPeriodo;
                        newRow.AccGX = v_AccGX;
                        newRow.AccGY = v_AccGY;
                        newRow.AccGZ = v_AccGZ;
                        newRow.IDAngoloInstallazione = v_IDAngoloInstallazione;
                        newRow.IDEsito = v_IDEsito;
                        newRow.DescrizioneEsito = v_DescrizioneEsito;
                        newRow.CodicePratica = v_CodicePratica;
                        newRow.NoteCollaudo = v_NoteCollaudo;
                        newRow.DescrizioneInstallazione = v_DescrizioneInstallazione;
                        newRow.TemplateConfigurazioneCompleto = v_TemplateConfigurazioneCompleto;
                        newRow.TemplateConfigurazioneParziale = v_TemplateConfigurazioneParziale;
                        newRow.AccAsseInvalido = v_AccAsseInvalido;
                        newRow.DataAutorizzazionePratica = v_DataAutorizzazionePratica;
                        newRow.DataScadenzaPratica = v_DataScadenzaPratica;
                        newRow.DocumentazioneInstallazione = v_DocumentazioneInstallazione;
                        newRow.NumeroOrdine = v_NumeroOrdine;
                        newRow.CodicePacchettoOrdine = v_CodicePacchettoOrdine;
                        newRow.DataFineCollaudo = v_DataFineCollaudo;
                        newRow.PDFCollaudo = v_PDFCollaudo;
                        newRow.TemplateConfigurazioneTBUSInput = v_TemplateConfigurazioneTBUSInput;
                        newRow.TemplateConfigurazioneTBUSOutput = v_TemplateConfigurazioneTBUSOutput;
                        newRow.IDVersioneSW = v_IDVersioneSW;
                        newRow.DataIns = v_DataIns;
                        newRow.DataMod = v_DataMod;
                        // The row is added before its ID is appended, and a rejected row reaches
                        // neither step. IDPratiche therefore lists exactly the IDs in
                        // old_data.tblPratiche from this call.
                        old_data.tblPratiche.Add(newRow);
                        // memorizzo gli ID delle pratiche per i test successivi
                        IDPratiche = IDPratiche == string.Empty ? newRow.ID.ToString() : IDPratiche + "," + newRow.ID.ToString();
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            // An empty ID list produces no WHERE clause. When no practice converts, the dependent
            // tables below are read in full, not filtered down to nothing. With IDs "12,15" the
            // clause is " WHERE IDPratica IN (12,15)". Its leading space lets it follow the table
            // name directly.
            string condizione = IDPratiche == string.Empty ? string.Empty : string.Format(" WHERE IDPratica IN ({0})", IDPratiche);

            // tblStoricoStatiPratica is limited to the converted practices through condizione. ID,
            // IDPratica, IDStatoPratica and DataIns are required, and Note is free text. This
            // table has no DataMod.
            tabella = "tblStoricoStatiPratica";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            // The clause is concatenated onto the format string instead of passed as an argument.
            // It contains only fixed text, digits, minus signs, commas and parentheses, with no
            // braces that string.Format would treat as placeholders.
            command = new SqlCeCommand(string.Format("SELECT * FROM {0}" + condizione, tabella), con_db);
            datareader = null;
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (datareader.Read())
                {
                    try
                    {
                        ++cont;
                        Int32 v_ID = 0;
                        Int32 v_IDPratica = 0;
                        Byte v_IDStatoPratica = 0;
                        DateTime v_DataIns = DateTime.MinValue;
                        string v_Note = string.Empty;

                        if (Int32.TryParse(datareader["ID"].ToString(), out v_ID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        if (Int32.TryParse(datareader["IDPratica"].ToString(), out v_IDPratica) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        if (Byte.TryParse(datareader["IDStatoPratica"].ToString(), out v_IDStatoPratica) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        if (DateTime.TryParse(datareader["DataIns"].ToString(), out v_DataIns) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataIns"));
                        v_Note = datareader["Note"].ToString();

                        DataStructure.tblStoricoStatiPratica newRow = new DataStructure.tblStoricoStatiPratica();
                        newRow.ID = v_ID;
                        newRow.IDPratica = v_IDPratica;
                        newRow.IDStatoPratica = v_IDStatoPratica;
                        newRow.DataIns = v_DataIns;
                        newRow.Note = v_Note;
                        old_data.tblStoricoStatiPratica.Add(newRow);
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }

            // tblSistemi reuses the practice filter, so this table must have an IDPratica column
            // for the WHERE clause to run. The IDs of its converted rows are collected for
            // tblStatiParametri.
            tabella = "tblSistemi";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            command = new SqlCeCommand(string.Format("SELECT * FROM {0}" + condizione, tabella), con_db);
            datareader = null;
            // IDSistema is declared outside the reader test, so it stays empty if this query fails
            // and then yields no filter for tblStatiParametri.
            string IDSistema = string.Empty;
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (datareader.Read())
                {
                    try
                    {
                        ++cont;
                        Int32 v_ID = 0;
                        Int32 v_temp = 0;
                        Byte v_temp1 = 0;
                        DateTime v_DataIns = DateTime.MinValue;

                        string v_Sistema = string.Empty;
                        string v_Impianto = string.Empty;
                        string v_Variante = string.Empty;
                        string v_CP5 = string.Empty;
                        string v_CFG_Errori = string.Empty;
                        string v_CFG_Timing = string.Empty;
                        string v_Delay = string.Empty;
                        string v_Batch = string.Empty;
                        string v_DIA_Timing = string.Empty;
                        string v_MAP = string.Empty;
                        string v_CFG = string.Empty;
                        Int32 v_IDPratica = 0;
                        string v_VersioneDiagnosi = string.Empty;
                        Int32? v_IDVersioneDiagnosi = null;
                        DateTime v_DataMod = DateTime.MinValue;
                        string v_FLAG_INIT = string.Empty;
                        Byte? v_IDEsito = null;
                        string v_DescrizioneEsito = string.Empty;
                        string v_CodErrore = string.Empty;

                        // ID, IDPratica, DataIns and DataMod are required. IDVersioneDiagnosi and
                        // IDEsito are optional, and every other column is kept as text.
                        if (Int32.TryParse(datareader["ID"].ToString(), out v_ID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        v_Sistema = datareader["Sistema"].ToString();
                        v_Impianto = datareader["Impianto"].ToString();
                        v_Variante = datareader["Variante"].ToString();
                        v_CP5 = datareader["CP5"].ToString();
                        v_CFG_Errori = datareader["CFG_Errori"].ToString();
                        v_CFG_Timing = datareader["CFG_Timing"].ToString();
                        v_Delay = datareader["Delay"].ToString();
                        v_Batch = datareader["Batch"].ToString();
                        v_DIA_Timing = datareader["DIA_Timing"].ToString();
                        v_MAP = datareader["MAP"].ToString();
                        v_CFG = datareader["CFG"].ToString();
                        if (Int32.TryParse(datareader["IDPratica"].ToString(), out v_IDPratica) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        v_VersioneDiagnosi = datareader["VersioneDiagnosi"].ToString();
                        // v_temp holds the Int32 parse result for the optional diagnosis key. The
                        // nullable is set only when the parse succeeds.
                        if (Int32.TryParse(datareader["IDVersioneDiagnosi"].ToString(), out v_temp) == true) v_IDVersioneDiagnosi = v_temp;
                        if (DateTime.TryParse(datareader["DataIns"].ToString(), out v_DataIns) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataIns"));
                        if (DateTime.TryParse(datareader["DataMod"].ToString(), out v_DataMod) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataMod"));
                        v_FLAG_INIT = datareader["FLAG_INIT"].ToString();
                        // IDEsito is read as a Byte here, so a NULL or any value outside 0..255
                        // leaves it null.
                        if (Byte.TryParse(datareader["IDEsito"].ToString(), out v_temp1) == true) v_IDEsito = v_temp1;
                        v_DescrizioneEsito = datareader["DescrizioneEsito"].ToString();
                        v_CodErrore = datareader["CodErrore"].ToString();
                        DataStructure.tblSistemi newRow = new DataStructure.tblSistemi();
                        newRow.ID = v_ID;
                        newRow.Sistema = v_Sistema;
                        newRow.Impianto = v_Impianto;
                        newRow.Variante = v_Variante;
                        newRow.CP5 = v_CP5;
                        newRow.CFG_Errori = v_CFG_Errori;
                        newRow.CFG_Timing = v_CFG_Timing;
                        newRow.Delay = v_Delay;
                        newRow.Batch = v_Batch;
                        newRow.DIA_Timing = v_DIA_Timing;
                        newRow.MAP = v_MAP;
                        newRow.CFG = v_CFG;
                        newRow.IDPratica = v_IDPratica;
                        newRow.VersioneDiagnosi = v_VersioneDiagnosi;
                        newRow.IDVersioneDiagnosi = v_IDVersioneDiagnosi;
                        newRow.DataIns = v_DataIns;
                        newRow.DataMod = v_DataMod;
                        newRow.FLAG_INIT = v_FLAG_INIT;
                        newRow.IDEsito = v_IDEsito;
                        newRow.DescrizioneEsito = v_DescrizioneEsito;
                        newRow.CodErrore = v_CodErrore;
                        newRow.FLAG_INIT = v_FLAG_INIT;
                        newRow.IDEsito = v_IDEsito;
                        newRow.DescrizioneEsito = v_DescrizioneEsito;
                        newRow.CodErrore = v_CodErrore;
                        // The row is stored before its ID joins IDSistema. IDSistema therefore
                        // holds exactly the IDs of the system rows converted in this call.
                        old_data.tblSistemi.Add(newRow);
                        IDSistema = IDSistema == string.Empty ? newRow.ID.ToString() : IDSistema + "," + newRow.ID.ToString();
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            // Built the same way as the practice filter. For system IDs 4 and 9 it gives " WHERE
            // IDSistema IN (4,9)". With no converted systems it is empty, and tblStatiParametri is
            // read in full.
            string condizioneSistemi = IDSistema == string.Empty ? string.Empty : string.Format(" WHERE IDSistema IN ({0})", IDSistema);

            // tblStatiParametri is filtered by system ID, not by practice directly. Its rows
            // depend on which tblSistemi rows converted, so this block must stay after tblSistemi.
            tabella = "tblStatiParametri";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            command = new SqlCeCommand(string.Format("SELECT * FROM {0}" + condizioneSistemi, tabella), con_db);
            datareader = null;
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (datareader.Read())
                {
                    try
                    {
                        ++cont;
                        Byte v_temp = 0;
                        Int32 v_ID = 0;
                        Int32 v_IDSistema = 0;
                        Int32 v_IDVoce = 0;
                        Byte v_Tipo = 0;
                        string v_Low = null;
                        string v_Hi = null;
                        Byte? v_Mapped = null;
                        DateTime v_DataIns = DateTime.MinValue;
                        DateTime v_DataMod = DateTime.MinValue;

                        // ID, IDSistema, IDVoce, Tipo, DataIns and DataMod are required. Tipo must
                        // fit a Byte, and Mapped is an optional Byte.
                        if (Int32.TryParse(datareader["ID"].ToString(), out v_ID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        if (Int32.TryParse(datareader["IDSistema"].ToString(), out v_IDSistema) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "IDSistema"));
                        if (Int32.TryParse(datareader["IDVoce"].ToString(), out v_IDVoce) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "IDVoce"));
                        if (Byte.TryParse(datareader["Tipo"].ToString(), out v_Tipo) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "Tipo"));
                        // As with Targa, a NULL Low or Hi arrives as DBNull and is stored as an
                        // empty string.
                        v_Low = datareader["Low"] != null ? datareader["Low"].ToString() : null;
                        v_Hi = datareader["Hi"] != null ? datareader["Hi"].ToString() : null;
                        if (Byte.TryParse(datareader["Mapped"].ToString(), out v_temp) == true) v_Mapped = v_temp;
                        if (DateTime.TryParse(datareader["DataIns"].ToString(), out v_DataIns) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataIns"));
                        if (DateTime.TryParse(datareader["DataMod"].ToString(), out v_DataMod) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataMod"));
                        DataStructure.tblStatiParametri newRow = new DataStructure.tblStatiParametri();
                        newRow.ID = v_ID;
                        newRow.IDSistema = v_IDSistema;
                        newRow.IDVoce = v_IDVoce;
                        newRow.Tipo = v_Tipo;
                        newRow.Low = v_Low;
                        newRow.Hi = v_Hi;
                        newRow.Mapped = v_Mapped;
                        newRow.DataIns = v_DataIns;
                        newRow.DataMod = v_DataMod;
                        old_data.tblStatiParametri.Add(newRow);
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }

            // tblArticoliInstallati is limited by the practice filter. The IDs of its converted
            // rows are gathered in IDArticoloInstallato, which tblCollaudi depends on, so this
            // block must come before that one.
            tabella = "tblArticoliInstallati";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            command = new SqlCeCommand(string.Format("SELECT * FROM {0}" + condizione, tabella), con_db);
            datareader = null;
            string IDArticoloInstallato = string.Empty;
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (datareader.Read())
                {
                    try
                    {
                        ++cont;
                        Int32 v_ID = 0;
                        Int16 v_IDArticolo = 0;
                        Int32 v_IDPratica = 0;
                        string v_NSerie = string.Empty;
                        string v_VersioneFW = string.Empty;
                        DateTime v_DataIns = DateTime.MinValue;
                        DateTime v_DataMod = DateTime.MinValue;

                        // ID, IDArticolo and IDPratica are required. IDArticolo must fit an Int16.
                        // NSerie and VersioneFW are free text, and both dates are required.
                        if (Int32.TryParse(datareader["ID"].ToString(), out v_ID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        if (Int16.TryParse(datareader["IDArticolo"].ToString(), out v_IDArticolo) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "IDArticolo"));
                        if (Int32.TryParse(datareader["IDPratica"].ToString(), out v_IDPratica) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "IDPratica"));
                        v_NSerie = datareader["NSerie"].ToString();
                        v_VersioneFW = datareader["VersioneFW"].ToString();
                        if (DateTime.TryParse(datareader["DataIns"].ToString(), out v_DataIns) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataIns"));
                        if (DateTime.TryParse(datareader["DataMod"].ToString(), out v_DataMod) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "DataMod"));
                        DataStructure.tblArticoliInstallati newRow = new DataStructure.tblArticoliInstallati();
                        newRow.ID = v_ID;
                        newRow.IDPratica = v_IDPratica;
                        newRow.IDArticolo = v_IDArticolo;
                        newRow.NSerie = v_NSerie;
                        newRow.VersioneFW = v_VersioneFW;
                        newRow.DataIns = v_DataIns;
                        newRow.DataMod = v_DataMod;
                        old_data.tblArticoliInstallati.Add(newRow);
                        // Appended after Add, with the same comma rule as the other ID lists, so
                        // the list matches the rows stored in old_data.tblArticoliInstallati.
                        IDArticoloInstallato = IDArticoloInstallato == string.Empty ? newRow.ID.ToString() : IDArticoloInstallato + "," + newRow.ID.ToString();
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            // Filter for tblCollaudi. For installed items 30 and 31 it reads " WHERE
            // IDArticoloInstallato IN (30,31)". An empty list removes the filter entirely.
            string condizioneArticoliInstallati = IDArticoloInstallato == string.Empty ? string.Empty : string.Format(" WHERE IDArticoloInstallato IN ({0})", IDArticoloInstallato);

            // tblArticoliPratiche uses the practice filter. It reads no dates and collects no IDs,
            // because no later table depends on it.
            tabella = "tblArticoliPratiche";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            command = new SqlCeCommand(string.Format("SELECT * FROM {0}" + condizione, tabella), con_db);
            datareader = null;
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (datareader.Read())
                {
                    try
                    {
                        ++cont;
                        Int16 v_temp = 0;
                        Int32 v_ID = 0;
                        Int16 v_IDArticolo = 0;
                        Int32 v_IDPratica = 0;
                        Int16? v_Quantita = null;
                        string v_NSerie = string.Empty;
                        string v_MACAddress = string.Empty;

                        if (Int32.TryParse(datareader["ID"].ToString(), out v_ID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        if (Int16.TryParse(datareader["IDArticolo"].ToString(), out v_IDArticolo) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "IDArticolo"));
                        if (Int32.TryParse(datareader["IDPratica"].ToString(), out v_IDPratica) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "IDPratica"));
                        // Quantita is optional. A NULL or a value outside the Int16 range leaves
                        // it null rather than rejecting the row.
                        if (Int16.TryParse(datareader["Quantita"].ToString(), out v_temp) == true) v_Quantita = v_temp;
                        v_NSerie = datareader["NSerie"].ToString();
                        v_MACAddress = datareader["MACAddress"].ToString();
                        DataStructure.tblArticoliPratiche newRow = new DataStructure.tblArticoliPratiche();
                        newRow.ID = v_ID;
                        newRow.IDPratica = v_IDPratica;
                        newRow.IDArticolo = v_IDArticolo;
                        newRow.Quantita = v_Quantita;
                        newRow.NSerie = v_NSerie;
                        newRow.MACAddress = v_MACAddress;
                        old_data.tblArticoliPratiche.Add(newRow);
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }

            // tblCollaudi is the last table and is limited by the installed-item IDs collected
            // above. It is the only table here filtered by a list that is itself gathered from a
            // filtered table.
            tabella = "tblCollaudi";
            Program.Tracer_Trace_Information("Start copying data from " + tabella);
            command = new SqlCeCommand(string.Format("SELECT * FROM {0}" + condizioneArticoliInstallati, tabella), con_db);
            datareader = null;
            try
            {
                datareader = command.ExecuteReader();
            }
            catch (Exception except)
            {
                Program.Tracer_Trace_Error(except.Message);
            }
            if (datareader != null)
            {
                cont = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (datareader.Read())
                {
                    try
                    {
                        ++cont;
                        Byte v_temp = 0;
                        Int32 v_temp1 = 0;
                        DateTime v_temp2 = DateTime.MinValue;

                        Int32 v_ID = 0;
                        Int16 v_IDArticoloInstallato = 0;
                        Byte? v_Esito = null;
                        Int32? v_Durata = null;
                        string v_Descrizione = string.Empty;
                        Byte? v_Ordine = null;
                        DateTime? v_DataIns = null;
                        DateTime? v_DataMod = null;

                        // Only ID and IDArticoloInstallato are required here. Unlike every earlier
                        // table, DataIns and DataMod are nullable and optional, so a missing date
                        // does not reject the row.
                        if (Int32.TryParse(datareader["ID"].ToString(), out v_ID) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "ID"));
                        if (Int16.TryParse(datareader["IDArticoloInstallato"].ToString(), out v_IDArticoloInstallato) == false) throw new Exception(string.Format("ROWS:{0} ; FIELD:{1}", cont, "IDArticoloInstallato"));
                        // v_temp is reused for Esito and Ordine, and v_temp2 for both dates. Each
                        // nullable is assigned only right after its own successful parse.
                        if (Byte.TryParse(datareader["Esito"].ToString(), out v_temp) == true) v_Esito = v_temp;
                        if (Int32.TryParse(datareader["Durata"].ToString(), out v_temp1) == true) v_Durata = v_temp1;
                        v_Descrizione = datareader["Descrizione"].ToString();
                        if (Byte.TryParse(datareader["Ordine"].ToString(), out v_temp) == true) v_Ordine = v_temp;
                        if (DateTime.TryParse(datareader["DataIns"].ToString(), out v_temp2) == true) v_DataIns = v_temp2;
                        if (DateTime.TryParse(datareader["DataMod"].ToString(), out v_temp2) == true) v_DataMod = v_temp2;
                        DataStructure.tblCollaudi newRow = new DataStructure.tblCollaudi();
                        newRow.ID = v_ID;
                        newRow.IDArticoloInstallato = v_IDArticoloInstallato;
                        newRow.Esito = v_Esito;
                        newRow.Durata = v_Durata;
                        newRow.Ordine = v_Ordine;
                        newRow.Descrizione = v_Descrizione;
                        newRow.DataIns = v_DataIns;
                        newRow.DataMod = v_DataMod;
                        old_data.tblCollaudi.Add(newRow);
                        ++righe_lette;
                    }
                    catch (Exception e1)
                    {
                        Program.Tracer_Trace_Error(e1.Message);
                        ++righe_errate;
                    }
                }
                // Final per-table summary. After this, the method returns with old_data filled and
                // the totals holding the sums over all tables that could be queried.
                Program.Tracer_Trace_Information(string.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
        }
    }
}
