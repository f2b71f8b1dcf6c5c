/*
 * Copies rows from a fixed list of tables, over an open SQL Server Compact connection, into a new
 * OldData object, and counts the rows read and the rows rejected. Each source row becomes one
 * typed row object. The constructor sets two inherited fields: this handler's version and a
 * DBVer_1_1_1 successor. CheckParameterService tells whether a processed database version matches
 * this one. GetDataFromDB reads the lookup tables first and then tblPratiche, whose collected IDs
 * filter the tables read after it; tblSistemi IDs in turn filter tblStatiParametri, and
 * tblArticoliInstallati IDs filter tblCollaudi.
 */
using System;
using System.Linq;
using System.Data.SqlServerCe;
using ValleTo.DataStructure;
using ValleTo.Config;

namespace ValleTo.DBVersionSourceDB
{
    /// <summary>
    /// Handler tied to database version 1.1.0. It relies on the inherited fields nextService and
    /// db_version, and overrides the version test and the data read for the table layout shown
    /// below.
    /// </summary>
    public class DBVer_1_1_0 : DBVersionSourceDBServiceBase
    {
        /// <summary>
        /// Building this handler also builds a DBVer_1_1_1 instance, because the successor is
        /// created eagerly here rather than on demand.
        /// </summary>
        public DBVer_1_1_0()
        {
            // Links this handler to the DBVer_1_1_1 handler through the inherited nextService
            // field, so whatever walks that field reaches it after this one.
            nextService = new DBVer_1_1_1();

            // The version text is handed to the SWVersion constructor, and CheckParameterService
            // compares against the resulting object.
            db_version = new SWVersion.SWVersion("1.1.0");
        }

        /// <summary>
        /// Tells whether a version already processed elsewhere is this handler's version. It reads
        /// only db_version and the argument, and changes no state.
        /// </summary>
        public override bool CheckParameterService(SWVersion.SWVersion db_version_processed)
        {
            // Only a result of exactly 0 from ConfrontaVersioni gives true. For example, comparing
            // this handler's 1.1.0 with a processed 1.1.0 is expected to yield 0 and so true. Any
            // nonzero result gives false, whatever its sign.
            return SWVersion.SWVersion.ConfrontaVersioni(db_version, db_version_processed) == 0;
        }

        /// <summary>
        /// Fills a new OldData from the database and returns it, with the two totals, through the
        /// ref parameters. A failed query and a row that fails to parse are logged through Program
        /// and counted rather than thrown, so the method moves on to the next table or row. Later
        /// queries depend on IDs gathered by earlier blocks, so the order of the regions below must
        /// be kept.
        /// </summary>
        public override void GetDataFromDB(SqlCeConnection con_db, ref OldData old_data, ref int righe_lette_totali, ref int righe_errate_totali)
        {
            // Replaces whatever object the caller passed in, so the lists filled below belong only
            // to this new instance and nothing from a previous call is carried over.
            old_data = new OldData();

            //Inizializzo contatori
            righe_lette_totali = 0;
            // Both totals start at zero because each table block below adds its own counts into
            // them. A table whose query fails adds nothing, so the totals cover only the tables
            // that were actually read.
            righe_errate_totali = 0;

            // Count of rows added to old_data for the current table. It is reset at the start of
            // each table block so that the summary log line reports one table at a time.
            int righe_lette = 0;
            // Count of rows rejected for the current table, because a required field would not
            // parse or a column lookup threw. It is reset per table, like righe_lette.
            int righe_errate = 0;
            // Position of the fetched row within the current table, counted whether the row
            // succeeds or not. This is the number quoted after ROWS: in every row error message.
            int riga = 0;

            #region TABELLA tblLOG
            // The table name serves both for the log text and for the FROM clause. All table names
            // are fixed constants in this method.
            string nometabella = "tblLOG";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            // Columns are looked up by name in the loop, so their order in the result does not
            // matter. A column name that does not exist makes the reader indexer throw inside the
            // row try block, which rejects every row of that table one by one.
            SqlCeCommand cmd = new SqlCeCommand(string.Format("SELECT * FROM {0}", nometabella), con_db);
            // Resetting to null lets the check below tell a failed query apart from one that
            // opened. Each later block repeats this reset before its own query, so a failed query
            // cannot leave the previous table's reader in the variable.
            SqlCeDataReader reader = null;
            try
            {
                // Opening the reader is the only statement guarded here. Exceptions from Read
                // inside the loop are not caught by this block.
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                // A failed query is logged and leaves reader null. The whole table is then
                // skipped, its counters are not added to the totals, and the method goes on to the
                // next table.
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                // Each iteration handles one row inside its own try block, so one bad row never
                // stops the rows after it.
                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        // For tblLOG only ID is required. IDInstallatore, IDErrore and DataIns
                        // become null when their text does not parse. A database NULL reads as
                        // DBNull, whose text is empty, so TryParse fails and the field stays null.
                        DateTime datains = DateTime.MinValue;
                        int? IDInstallatore = null;
                        DateTime? DataIns = null;
                        string Descrizione = reader["Descrizione"].ToString();
                        int? IDErrore = null;
                        // The variable i is scratch shared by both integer fields. TryParse writes
                        // 0 into it on failure, but each nullable is assigned only when TryParse
                        // returns true, so IDErrore never takes over a value left from
                        // IDInstallatore.
                        int i = 0;

                        if (int.TryParse(reader["IDInstallatore"].ToString(), out i))
                            IDInstallatore = i;

                        if (int.TryParse(reader["IDErrore"].ToString(), out i))
                            IDErrore = i;

                        // DateTime.TryParse uses the current culture, as does the ToString call on
                        // the value read. A stored date therefore parses back in the same culture,
                        // while an empty or NULL column leaves DataIns null.
                        if (DateTime.TryParse(reader["DataIns"].ToString(), out datains))
                            DataIns = datains;

                        int ID = 0;
                        // A missing or non-numeric ID rejects the row. For example, if the fourth
                        // fetched row has a NULL ID, the message is "ROWS:4 ; FIELD:ID". The catch
                        // below logs it and the row is not added.
                        if (!int.TryParse(reader["ID"].ToString(), out ID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        tblLOG row = new tblLOG();

                        row.ID = ID;
                        row.IDInstallatore = IDInstallatore;
                        row.DataIns = DataIns;
                        row.Descrizione = Descrizione;
                        row.IDErrore = IDErrore;

                        // The row is added only after every parse above has succeeded, so a
                        // rejected row never leaves a half-filled object in the list.
                        old_data.tblLOG.Add(row);

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        // Only the message is logged; the stack trace is not. The loop then moves
                        // on to the next row.
                        Program.Tracer_Trace_Error(ex1.Message);
                        // Counted as an error rather than as read, so riga always equals
                        // righe_lette plus righe_errate at the end of the loop.
                        righe_errate++;
                    }
                }

                // Per-table summary. For example, ten rows fetched with two rejected logs "Rows
                // read:8 ; Rows with errors:2".
                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                // Added only inside the reader check, so a table whose query failed contributes
                // nothing to either total.
                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion

            #region TABELLA tblLCID
            // The nometabella and cmd variables are reused, and the same query, loop and counter
            // steps repeat for each table below. Only the column handling changes.
            nometabella = "tblLCID";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            cmd = new SqlCeCommand(string.Format("SELECT * FROM {0}", nometabella), con_db);
            reader = null;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        DateTime datains = DateTime.MinValue;
                        DateTime datamod = DateTime.MinValue;
                        // Lingua, Descrizione and CultureInfo are copied as text without checks,
                        // so a NULL in any of them arrives as an empty string.
                        string Lingua = reader["Lingua"].ToString();
                        string Descrizione = reader["Descrizione"].ToString();
                        string CultureInfo = reader["CultureInfo"].ToString();
                        short LCID = 0;

                        // LCID must fit a short, from -32768 to 32767. A value such as 1040
                        // parses, while 40000 fails and rejects the row with FIELD:LCID.
                        if (!short.TryParse(reader["LCID"].ToString(), out LCID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "LCID"));

                        // Unlike tblLOG, both dates are required here. A row with an unparsable
                        // DataIns is rejected before DataMod is looked at, so only the first
                        // failing field is ever reported.
                        if (!DateTime.TryParse(reader["DataIns"].ToString(), out datains))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataIns"));

                        if (!DateTime.TryParse(reader["DataMod"].ToString(), out datamod))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataMod"));

                        tblLCID row = new tblLCID();

                        row.LCID = LCID;
                        row.Lingua = Lingua;
                        row.Descrizione = Descrizione;
                        row.CultureInfo = CultureInfo;
                        row.DataIns = datains;
                        row.DataMod = datamod;
                        old_data.tblLCID.Add(row);

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        Program.Tracer_Trace_Error(ex1.Message);
                        righe_errate++;
                    }
                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion

            #region TABELLA tblTraduzioni
            // tblTraduzioni has a text key, so no numeric parse applies to its ID. Only emptiness
            // is checked.
            nometabella = "tblTraduzioni";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            cmd = new SqlCeCommand(string.Format("SELECT * FROM {0}", nometabella), con_db);
            reader = null;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        DateTime datains = DateTime.MinValue;
                        DateTime datamod = DateTime.MinValue;
                        string ID = reader["ID"].ToString();
                        string Descrizione = reader["Descrizione"].ToString();

                        // The dates are checked before the ID. A row that has both a bad date and
                        // an empty ID therefore reports the date field.
                        if (!DateTime.TryParse(reader["DataIns"].ToString(), out datains))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataIns"));

                        if (!DateTime.TryParse(reader["DataMod"].ToString(), out datamod))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataMod"));

                        // A NULL ID reads as empty text and is rejected here. Any non-empty text,
                        // even whitespace, is accepted as it stands.
                        if (ID == string.Empty)
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        tblTraduzioni row = new tblTraduzioni();

                        row.ID = ID;
                        row.Descrizione = Descrizione;
                        row.DataIns = datains;
                        row.DataMod = datamod;
                        old_data.tblTraduzioni.Add(row);

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        Program.Tracer_Trace_Error(ex1.Message);
                        righe_errate++;
                    }
                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion

            #region TABELLA tblTraduzioni_LCID
            // Rows of tblTraduzioni_LCID carry an integer ID, the text key IDTraduzione and a
            // short LCID. All five checked fields must pass for the row to be kept.
            nometabella = "tblTraduzioni_LCID";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            cmd = new SqlCeCommand(string.Format("SELECT * FROM {0}", nometabella), con_db);
            reader = null;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        int ID = 0;
                        string IDTraduzione = reader["IDTraduzione"].ToString();
                        short LCID = 0;
                        string Descrizione = reader["Descrizione"].ToString();
                        DateTime datains = DateTime.MinValue;
                        DateTime datamod = DateTime.MinValue;

                        // The checks run in the order ID, IDTraduzione, LCID, DataIns, DataMod,
                        // and the first one to fail decides the FIELD reported for the row.
                        if (!int.TryParse(reader["ID"].ToString(), out ID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        if (IDTraduzione == string.Empty)
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "IDTraduzione"));

                        // Parsed with the same short range as LCID in tblLCID, so a value that
                        // table would reject is rejected here too.
                        if (!short.TryParse(reader["LCID"].ToString(), out LCID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "LCID"));

                        if (!DateTime.TryParse(reader["DataIns"].ToString(), out datains))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataIns"));

                        if (!DateTime.TryParse(reader["DataMod"].ToString(), out datamod))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataMod"));

                        tblTraduzioni_LCID row = new tblTraduzioni_LCID();

                        row.ID = ID;
                        row.IDTraduzione = IDTraduzione;
                        row.LCID = LCID;
                        row.Descrizione = Descrizione;
                        row.DataIns = datains;
                        row.DataMod = datamod;
                        old_data.tblTraduzioni_LCID.Add(row);

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        Program.Tracer_Trace_Error(ex1.Message);
                        righe_errate++;
                    }
                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion

            #region TABELLA tblTipologiePratica
            // tblTipologiePratica parses its ID as a byte, so only the values 0 to 255 are
            // accepted. For example, 256 or -1 rejects the row with FIELD:ID.
            nometabella = "tblTipologiePratica";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            cmd = new SqlCeCommand(string.Format("SELECT * FROM {0}", nometabella), con_db);
            reader = null;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        byte ID = 0;
                        // IDTraduzione is copied as text and not checked for emptiness here,
                        // unlike in tblTraduzioni_LCID.
                        string IDTraduzione = reader["IDTraduzione"].ToString();
                        string Descrizione = reader["Descrizione"].ToString();
                        DateTime datains = DateTime.MinValue;
                        DateTime datamod = DateTime.MinValue;

                        if (!byte.TryParse(reader["ID"].ToString(), out ID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        if (!DateTime.TryParse(reader["DataIns"].ToString(), out datains))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataIns"));

                        if (!DateTime.TryParse(reader["DataMod"].ToString(), out datamod))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataMod"));

                        tblTipologiePratica row = new tblTipologiePratica();

                        row.ID = ID;
                        row.IDTraduzione = IDTraduzione;
                        row.Descrizione = Descrizione;
                        row.DataIns = datains;
                        row.DataMod = datamod;
                        old_data.tblTipologiePratica.Add(row);

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        Program.Tracer_Trace_Error(ex1.Message);
                        righe_errate++;
                    }
                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion

            #region TABELLA tblStatiPratica
            // tblStatiPratica has the same layout and byte-sized ID as tblTipologiePratica, so the
            // same 0 to 255 limit applies.
            nometabella = "tblStatiPratica";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            cmd = new SqlCeCommand(string.Format("SELECT * FROM {0}", nometabella), con_db);
            reader = null;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        byte ID = 0;
                        string IDTraduzione = reader["IDTraduzione"].ToString();
                        string Descrizione = reader["Descrizione"].ToString();
                        DateTime datains = DateTime.MinValue;
                        DateTime datamod = DateTime.MinValue;

                        if (!byte.TryParse(reader["ID"].ToString(), out ID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        if (!DateTime.TryParse(reader["DataIns"].ToString(), out datains))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataIns"));

                        if (!DateTime.TryParse(reader["DataMod"].ToString(), out datamod))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataMod"));

                        tblStatiPratica row = new tblStatiPratica();

                        row.ID = ID;
                        row.IDTraduzione = IDTraduzione;
                        row.Descrizione = Descrizione;
                        row.DataIns = datains;
                        row.DataMod = datamod;
                        old_data.tblStatiPratica.Add(row);

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        Program.Tracer_Trace_Error(ex1.Message);
                        righe_errate++;
                    }
                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion

            #region TABELLA tblFamiglieArticoli
            // tblFamiglieArticoli uses an int ID, so any value within the Int32 range parses. Both
            // dates are required.
            nometabella = "tblFamiglieArticoli";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            cmd = new SqlCeCommand(string.Format("SELECT * FROM {0}", nometabella), con_db);
            reader = null;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        int ID = 0;
                        string IDTraduzione = reader["IDTraduzione"].ToString();
                        string Descrizione = reader["Descrizione"].ToString();
                        DateTime datains = DateTime.MinValue;
                        DateTime datamod = DateTime.MinValue;

                        if (!int.TryParse(reader["ID"].ToString(), out ID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));
                        if (!DateTime.TryParse(reader["DataIns"].ToString(), out datains))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataIns"));
                        if (!DateTime.TryParse(reader["DataMod"].ToString(), out datamod))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataMod"));

                        tblFamiglieArticoli row = new tblFamiglieArticoli();

                        row.ID = ID;
                        row.IDTraduzione = IDTraduzione;
                        row.Descrizione = Descrizione;
                        row.DataIns = datains;
                        row.DataMod = datamod;
                        old_data.tblFamiglieArticoli.Add(row);

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        Program.Tracer_Trace_Error(ex1.Message);
                        righe_errate++;
                    }
                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion

            #region TABELLA tblArticoli
            // tblArticoli parses its ID as a short and IDFamigliaArticoli as an int, matching the
            // int ID of tblFamiglieArticoli above.
            nometabella = "tblArticoli";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            cmd = new SqlCeCommand(string.Format("SELECT * FROM {0}", nometabella), con_db);
            reader = null;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        short ID = 0;
                        string IDTraduzione = reader["IDTraduzione"].ToString();
                        string Descrizione = reader["Descrizione"].ToString();
                        // VersioneSWMinima and CodiceArticolo are copied as text, and no version
                        // parsing happens here.
                        string VersioneSWMinima = reader["VersioneSWMinima"].ToString();
                        string CodiceArticolo = reader["CodiceArticolo"].ToString();
                        int IDFamigliaArticoli = 0;
                        DateTime datains = DateTime.MinValue;
                        DateTime datamod = DateTime.MinValue;

                        if (!short.TryParse(reader["ID"].ToString(), out ID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        if (!int.TryParse(reader["IDFamigliaArticoli"].ToString(), out IDFamigliaArticoli))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        // Both dates are required, as in the other lookup tables.
                        if (!DateTime.TryParse(reader["DataIns"].ToString(), out datains))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataIns"));

                        if (!DateTime.TryParse(reader["DataMod"].ToString(), out datamod))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataMod"));

                        tblArticoli row = new tblArticoli();

                        row.ID = ID;
                        row.CodiceArticolo = CodiceArticolo;
                        row.Descrizione = Descrizione;
                        row.IDFamigliaArticoli = IDFamigliaArticoli;
                        row.IDTraduzione = IDTraduzione;
                        row.DataIns = datains;
                        row.DataMod = datamod;
                        row.VersioneSWMinima = VersioneSWMinima;
                        old_data.tblArticoli.Add(row);

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        Program.Tracer_Trace_Error(ex1.Message);
                        righe_errate++;
                    }
                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion

            #region TABELLA tblCategorieVeicoli
            // tblCategorieVeicoli has the same int-ID layout as tblFamiglieArticoli: ID,
            // IDTraduzione, Descrizione and two required dates.
            nometabella = "tblCategorieVeicoli";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            cmd = new SqlCeCommand(string.Format("SELECT * FROM {0}", nometabella), con_db);
            reader = null;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        int ID = 0;
                        string IDTraduzione = reader["IDTraduzione"].ToString();
                        string Descrizione = reader["Descrizione"].ToString();
                        DateTime datains = DateTime.MinValue;
                        DateTime datamod = DateTime.MinValue;

                        if (!int.TryParse(reader["ID"].ToString(), out ID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));
                        if (!DateTime.TryParse(reader["DataIns"].ToString(), out datains))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataIns"));
                        if (!DateTime.TryParse(reader["DataMod"].ToString(), out datamod))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataMod"));

                        tblCategorieVeicoli row = new tblCategorieVeicoli();

                        row.ID = ID;
                        row.IDTraduzione = IDTraduzione;
                        row.Descrizione = Descrizione;
                        row.DataIns = datains;
                        row.DataMod = datamod;
                        old_data.tblCategorieVeicoli.Add(row);

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        Program.Tracer_Trace_Error(ex1.Message);
                        righe_errate++;
                    }
                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion

            #region TABELLA tblVersioniSW
            // tblVersioniSW keeps a byte ID, the same width later used for IDVersioneSW in
            // tblVersioniMinimeSWArticoli and tblPratiche.
            nometabella = "tblVersioniSW";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            cmd = new SqlCeCommand(string.Format("SELECT * FROM {0}", nometabella), con_db);
            reader = null;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        byte ID = 0;
                        string Descrizione = reader["Descrizione"].ToString();
                        DateTime datains = DateTime.MinValue;
                        DateTime datamod = DateTime.MinValue;

                        if (!byte.TryParse(reader["ID"].ToString(), out ID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));
                        if (!DateTime.TryParse(reader["DataIns"].ToString(), out datains))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataIns"));
                        if (!DateTime.TryParse(reader["DataMod"].ToString(), out datamod))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataMod"));

                        tblVersioniSW row = new tblVersioniSW();

                        row.ID = ID;
                        row.Descrizione = Descrizione;
                        row.DataIns = datains;
                        row.DataMod = datamod;
                        old_data.tblVersioniSW.Add(row);

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        Program.Tracer_Trace_Error(ex1.Message);
                        righe_errate++;
                    }
                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion

            #region TABELLA tblVersioniDiagnosi
            // tblVersioniDiagnosi has an int ID and two required dates. Its Path, Url, Utente and
            // Password columns are copied as text exactly as read.
            nometabella = "tblVersioniDiagnosi";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            cmd = new SqlCeCommand(string.Format("SELECT * FROM {0}", nometabella), con_db);
            reader = null;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        int ID = 0;
                        string Descrizione = reader["Descrizione"].ToString();
                        string Path = reader["Path"].ToString();
                        string Url = reader["Url"].ToString();
                        string Utente = reader["Utente"].ToString();
                        string Password = reader["Password"].ToString();
                        DateTime datains = DateTime.MinValue;
                        DateTime datamod = DateTime.MinValue;

                        if (!int.TryParse(reader["ID"].ToString(), out ID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));
                        if (!DateTime.TryParse(reader["DataIns"].ToString(), out datains))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataIns"));
                        if (!DateTime.TryParse(reader["DataMod"].ToString(), out datamod))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataMod"));

                        tblVersioniDiagnosi row = new tblVersioniDiagnosi();

                        row.ID = ID;
                        row.Descrizione = Descrizione;
                        row.Path = Path;
                        row.Url = Url;
                        row.Utente = Utente;
                        row.Password = Password;
                        row.DataIns = datains;
                        row.DataMod = datamod;
                        old_data.tblVersioniDiagnosi.Add(row);

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        Program.Tracer_Trace_Error(ex1.Message);
                        righe_errate++;
                    }
                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion

            #region TABELLA tblVersioniMinimeSWArticoli
            // tblVersioniMinimeSWArticoli has keys of three widths: a short ID, a short IDArticolo
            // matching the ID of tblArticoli, and a byte IDVersioneSW matching the ID of
            // tblVersioniSW.
            nometabella = "tblVersioniMinimeSWArticoli";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            cmd = new SqlCeCommand(string.Format("SELECT * FROM {0}", nometabella), con_db);
            reader = null;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        short ID = 0;
                        short IDArticolo = 0;
                        byte IDVersioneSW = 0;
                        string VersioneMin = reader["VersioneMin"].ToString();
                        DateTime datains = DateTime.MinValue;
                        DateTime datamod = DateTime.MinValue;

                        if (!short.TryParse(reader["ID"].ToString(), out ID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));
                        if (!short.TryParse(reader["IDArticolo"].ToString(), out IDArticolo))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "IDArticolo"));
                        // A value above 255 fails the byte parse and rejects the row with
                        // FIELD:IDVersioneSW.
                        if (!byte.TryParse(reader["IDVersioneSW"].ToString(), out IDVersioneSW))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "IDVersioneSW"));
                        if (!DateTime.TryParse(reader["DataIns"].ToString(), out datains))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataIns"));
                        if (!DateTime.TryParse(reader["DataMod"].ToString(), out datamod))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataMod"));

                        tblVersioniMinimeSWArticoli row = new tblVersioniMinimeSWArticoli();

                        row.ID = ID;
                        row.IDArticolo = IDArticolo;
                        row.IDVersioneSW = IDVersioneSW;
                        row.VersioneMin = VersioneMin;
                        row.DataIns = datains;
                        row.DataMod = datamod;
                        old_data.tblVersioniMinimeSWArticoli.Add(row);

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        Program.Tracer_Trace_Error(ex1.Message);
                        righe_errate++;
                    }
                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion

            #region TABELLA tblInstallatori
            // tblInstallatori has no date columns. Only ID and Stato are parsed, and the text
            // columns are copied as read.
            nometabella = "tblInstallatori";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            cmd = new SqlCeCommand(string.Format("SELECT * FROM {0}", nometabella), con_db);
            reader = null;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        int ID = 0;
                        string UserName = reader["UserName"].ToString();
                        string Password = reader["Password"].ToString();
                        string Descrizione = reader["Descrizione"].ToString();
                        string EMail = reader["EMail"].ToString();
                        string Telefono = reader["Telefono"].ToString();
                        int Stato = 0;

                        if (!int.TryParse(reader["ID"].ToString(), out ID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        // Stato must parse as an int, so a NULL Stato rejects the whole row.
                        if (!int.TryParse(reader["Stato"].ToString(), out Stato))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        tblInstallatori row = new tblInstallatori();

                        row.ID = ID;
                        row.UserName = UserName;
                        row.Password = Password;
                        row.Descrizione = Descrizione;
                        row.EMail = EMail;
                        row.Telefono = Telefono;
                        row.Stato = Stato;
                        old_data.tblInstallatori.Add(row);

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        Program.Tracer_Trace_Error(ex1.Message);
                        righe_errate++;
                    }
                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion

            #region TABELLA tblPratiche
            // tblPratiche is the parent table. The IDs of the rows kept here decide which rows are
            // read from tblStoricoStatiPratica, tblSistemi, tblArticoliInstallati and
            // tblArticoliPratiche.
            nometabella = "tblPratiche";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            // Rows whose IDStatoPratica equals 3 are never fetched. Under SQL comparison rules, a
            // row with a NULL IDStatoPratica also fails NOT IN and is left out.
            cmd = new SqlCeCommand(string.Format("SELECT * FROM {0} WHERE IDStatoPratica NOT IN (3)", nometabella), con_db);
            reader = null;
            // Collects the IDs of the accepted rows as comma-separated text. It is declared before
            // the query so that it stays empty when the query fails.
            string IDListPratica = string.Empty;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        // Shared scratch targets for the optional numeric and date fields. Each
                        // nullable below is assigned only on a true TryParse, so a value left from
                        // an earlier field never leaks into a later one.
                        float f = 0;
                        byte n = 0;
                        int i = 0;
                        short s = 0;
                        DateTime d = DateTime.MinValue;

                        int ID = 0;
                        // ID, IDInstallatore, IDTipologiaPratica, IDStatoPratica, DataStato, the
                        // six vehicle IDs, the two practice dates, DataIns and DataMod are all
                        // required. Any one of them failing rejects the whole row.
                        if (!int.TryParse(reader["ID"].ToString(), out ID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        string NumeroPratica = reader["NumeroPratica"].ToString();

                        int IDInstallatore = 0;
                        if (!int.TryParse(reader["IDInstallatore"].ToString(), out IDInstallatore))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        string DescCliente = reader["DescCliente"].ToString();

                        byte IDTipologiaPratica = 0;
                        // Byte range 0 to 255, like the ID of tblTipologiePratica.
                        if (!byte.TryParse(reader["IDTipologiaPratica"].ToString(), out IDTipologiaPratica))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        // Odometro, the four position fields and CapacitaSerbatoio are optional.
                        // Unparsable or NULL text leaves them null instead of rejecting the row.
                        int? Odometro = null;
                        if (int.TryParse(reader["Odometro"].ToString(), out i))
                            Odometro = i;

                        short? PosInstX = null;
                        // The scratch variable s is reused by PosInstX, PosInstY, PosInstGPSX,
                        // PosInstGPSY and AccAsseInvalido. Each value must fit a short.
                        if (short.TryParse(reader["PosInstX"].ToString(), out s))
                            PosInstX = s;

                        short? PosInstY = null;
                        if (short.TryParse(reader["PosInstY"].ToString(), out s))
                            PosInstY = s;

                        short? PosInstGPSX = null;
                        if (short.TryParse(reader["PosInstGPSX"].ToString(), out s))
                            PosInstGPSX = s;

                        short? PosInstGPSY = null;
                        if (short.TryParse(reader["PosInstGPSY"].ToString(), out s))
                            PosInstGPSY = s;

                        int? CapacitaSerbatoio = null;
                        if (int.TryParse(reader["CapacitaSerbatoio"].ToString(), out i))
                            CapacitaSerbatoio = i;

                        // For a NULL column the indexer returns DBNull.Value, not null, and its
                        // ToString gives empty text. Targa and Telaio therefore hold empty text in
                        // that case.
                        string Targa = reader["Targa"] != null ? reader["Targa"].ToString() : null;

                        string Telaio = reader["Telaio"] != null ? reader["Telaio"].ToString() : null;

                        byte IDStatoPratica = 0;
                        // IDStatoPratica is required here even though the query has already
                        // filtered on it.
                        if (!byte.TryParse(reader["IDStatoPratica"].ToString(), out IDStatoPratica))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        DateTime DataStato = DateTime.MinValue;
                        // DataStato is required, and a row whose DataStato does not parse in the
                        // current culture is rejected.
                        if (!DateTime.TryParse(reader["DataStato"].ToString(), out DataStato))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataIns"));

                        string ColoreVeicolo = reader["ColoreVeicolo"].ToString();

                        int IDCategoria = 0;
                        // The six vehicle IDs, from IDCategoria to IDPeriodo, are each parsed as
                        // int and are required. Their Desc counterparts are copied as text without
                        // checks.
                        if (!int.TryParse(reader["IDCategoria"].ToString(), out IDCategoria))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        string DescCategoria = reader["DescCategoria"].ToString();

                        int IDMarca = 0;
                        if (!int.TryParse(reader["IDMarca"].ToString(), out IDMarca))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        string DescMarca = reader["DescMarca"].ToString();

                        int IDModello = 0;
                        if (!int.TryParse(reader["IDModello"].ToString(), out IDModello))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        string DescModello = reader["DescModello"].ToString();

                        int IDMotorizzazione = 0;
                        if (!int.TryParse(reader["IDMotorizzazione"].ToString(), out IDMotorizzazione))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        string DescMotorizzazione = reader["DescMotorizzazione"].ToString();

                        int IDCodiceVeicolo = 0;
                        if (!int.TryParse(reader["IDCodiceVeicolo"].ToString(), out IDCodiceVeicolo))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        string DescCodiceVeicolo = reader["DescCodiceVeicolo"].ToString();

                        int IDLinea = 0;
                        if (!int.TryParse(reader["IDLinea"].ToString(), out IDLinea))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        string DescLinea = reader["DescLinea"].ToString();

                        int IDPeriodo = 0;
                        if (!int.TryParse(reader["IDPeriodo"].ToString(), out IDPeriodo))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        string DescPeriodo = reader["DescPeriodo"].ToString();

                        float? AccGX = null;
                        // float.TryParse uses the current culture, as does the ToString call on
                        // the stored value. For example, a value written with a comma decimal
                        // separator parses only where the comma is the separator.
                        if (float.TryParse(reader["AccGX"].ToString(), out f))
                            AccGX = f;

                        float? AccGY = null;
                        if (float.TryParse(reader["AccGY"].ToString(), out f))
                            AccGY = f;

                        float? AccGZ = null;
                        if (float.TryParse(reader["AccGZ"].ToString(), out f))
                            AccGZ = f;

                        byte? IDAngoloInstallazione = null;
                        // IDAngoloInstallazione and, further down, IDVersioneSW share the byte
                        // scratch n. Each is null when its text is empty or outside 0 to 255.
                        if (byte.TryParse(reader["IDAngoloInstallazione"].ToString(), out n))
                            IDAngoloInstallazione = n;

                        int? IDEsito = null;
                        if (int.TryParse(reader["IDEsito"].ToString(), out i))
                            IDEsito = i;

                        string DescrizioneEsito = reader["DescrizioneEsito"].ToString();

                        string CodicePratica = reader["CodicePratica"].ToString();

                        string NoteCollaudo = reader["NoteCollaudo"].ToString();

                        string DescrizioneInstallazione = reader["DescrizioneInstallazione"].ToString();

                        string TemplateConfigurazioneCompleto = reader["TemplateConfigurazioneCompleto"].ToString();

                        string TemplateConfigurazioneParziale = reader["TemplateConfigurazioneParziale"].ToString();

                        short? AccAsseInvalido = null;
                        if (short.TryParse(reader["AccAsseInvalido"].ToString(), out s))
                            AccAsseInvalido = s;

                        DateTime DataAutorizzazionePratica = DateTime.MinValue;
                        // Both practice dates are mandatory, while DataFineCollaudo below is
                        // optional and may stay null.
                        if (!DateTime.TryParse(reader["DataAutorizzazionePratica"].ToString(), out DataAutorizzazionePratica))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataIns"));

                        DateTime DataScadenzaPratica = DateTime.MinValue;
                        if (!DateTime.TryParse(reader["DataScadenzaPratica"].ToString(), out DataScadenzaPratica))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataIns"));

                        string DocumentazioneInstallazione = reader["DocumentazioneInstallazione"].ToString();

                        string NumeroOrdine = reader["NumeroOrdine"].ToString();

                        string CodicePacchettoOrdine = reader["CodicePacchettoOrdine"].ToString();

                        DateTime? DataFineCollaudo = null;
                        // The date scratch d is used only here. A NULL column leaves
                        // DataFineCollaudo null.
                        if (DateTime.TryParse(reader["DataFineCollaudo"].ToString(), out d))
                            DataFineCollaudo = d;

                        string PDFCollaudo = reader["PDFCollaudo"].ToString();

                        string TemplateConfigurazioneTBUSInput = reader["TemplateConfigurazioneTBUSInput"].ToString();

                        string TemplateConfigurazioneTBUSOutput = reader["TemplateConfigurazioneTBUSOutput"].ToString();

                        byte? IDVersioneSW = null;
                        if (byte.TryParse(reader["IDVersioneSW"].ToString(), out n))
                            IDVersioneSW = n;

                        DateTime datains = DateTime.MinValue;
                        if (!DateTime.TryParse(reader["DataIns"].ToString(), out datains))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataIns"));

                        DateTime datamod = DateTime.MinValue;
                        if (!DateTime.TryParse(reader["DataMod"].ToString(), out datamod))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataMod"));

                        // All values are parsed before the row object exists, so a failure
                        // anywhere above discards the row entirely.
                        tblPratiche row = new tblPratiche();

                        row.ID = ID;
                        row.NumeroPratica = NumeroPratica;
                        row.IDInstallatore = IDInstallatore;
                        row.DescCliente = DescCliente;
                        row.IDTipologiaPratica = IDTipologiaPratica;
                        row.Odometro = Odometro;
                        row.PosInstX = PosInstX;
                        row.PosInstY = PosInstY;
                        row.PosInstGPSX = PosInstGPSX;
                        row.PosInstGPSY = PosInstGPSY;
                        row.CapacitaSerbatoio = CapacitaSerbatoio;
                        row.Targa = Targa;
                        row.Telaio = Telaio;
                        row.IDStatoPratica = IDStatoPratica;
                        row.DataStato = DataStato;
                        row.ColoreVeicolo = ColoreVeicolo;
                        row.IDCategoria = IDCategoria;
                        row.DescCategoria = DescCategoria;
                        row.IDMarca = IDMarca;
                        row.DescMarca = DescMarca;
                        row.IDModello = IDModello;
                        row.DescModello = DescModello;
                        row.IDMotorizzazione = IDMotorizzazione;
                        row.DescMotorizzazione = DescMotorizzazione;
                        row.IDCodiceVeicolo = IDCodiceVeicolo;
                        row.DescCodiceVeicolo = DescCodiceVeicolo;
                        row.IDLinea = IDLinea;
                        row.DescLinea = DescLinea;
                        row.IDPeriodo = IDPeriodo;
                        row.DescPeriodo = DescPeriodo;
                        row.AccGX = AccGX;
                        row.AccGY = AccGY;
                        row.AccGZ = AccGZ;
                        row.IDAngoloInstallazione = IDAngoloInstallazione;
                        row.IDEsito = IDEsito;
                        row.DescrizioneEsito = DescrizioneEsito;
                        row.CodicePratica = CodicePratica;
                        row.NoteCollaudo = NoteCollaudo;
                        row.DescrizioneInstallazione = DescrizioneInstallazione;
                        row.TemplateConfigurazioneCompleto = TemplateConfigurazioneCompleto;
                        row.TemplateConfigurazioneParziale = TemplateConfigurazioneParziale;
                        row.AccAsseInvalido = AccAsseInvalido;
                        row.DataAutorizzazionePratica = DataAutorizzazionePratica;
                        row.DataScadenzaPratica = DataScadenzaPratica;
                        row.DocumentazioneInstallazione = DocumentazioneInstallazione;
                        row.NumeroOrdine = NumeroOrdine;
                        row.CodicePacchettoOrdine = CodicePacchettoOrdine;
                        row.DataFineCollaudo = DataFineCollaudo;
                        row.PDFCollaudo = PDFCollaudo;
                        row.TemplateConfigurazioneTBUSInput = TemplateConfigurazioneTBUSInput;
                        row.TemplateConfigurazioneTBUSOutput = TemplateConfigurazioneTBUSOutput;
                        row.IDVersioneSW = IDVersioneSW;
                        row.DataIns = datains;
                        row.DataMod = datamod;

                        //OK
                        old_data.tblPratiche.Add(row);

                        // Appends the ID only after the row has been added, so rejected rows are
                        // not in the filter. For example, accepted IDs 5, 8 and 12 build "5", then
                        // "5,8", then "5,8,12".
                        IDListPratica += (IDListPratica == string.Empty ? "" : ",") + row.ID.ToString();

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        Program.Tracer_Trace_Error(ex1.Message);
                        righe_errate++;
                    }
                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion

            // With the list "5,8,12" this yields " WHERE IDPratica IN (5,8,12)". If no practice
            // row was accepted, or the query failed, it stays empty and the child tables below are
            // read in full.
            string where = (IDListPratica == string.Empty ? "" : string.Format(" WHERE IDPratica IN ({0})", IDListPratica));

            #region TABELLA tblStoricoStatiPratica
            nometabella = "tblStoricoStatiPratica";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            // The where text is joined to the format string before string.Format runs. It holds
            // only the fixed clause, digits and commas, so no braces reach the format parser.
            cmd = new SqlCeCommand(string.Format("SELECT * FROM {0}" + where, nometabella), con_db);
            reader = null;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        // ID, IDPratica, IDStatoPratica and DataIns are required. Note is copied
                        // as text, and this table has no DataMod.
                        int ID = 0;
                        int IDPratica = 0;
                        byte IDStatoPratica = 0;
                        DateTime datains = DateTime.MinValue;
                        string Note = reader["Note"].ToString();

                        if (!int.TryParse(reader["ID"].ToString(), out ID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));
                        if (!int.TryParse(reader["IDPratica"].ToString(), out IDPratica))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));
                        // Parsed as a byte, matching the byte IDStatoPratica used in tblPratiche.
                        if (!byte.TryParse(reader["IDStatoPratica"].ToString(), out IDStatoPratica))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));
                        if (!DateTime.TryParse(reader["DataIns"].ToString(), out datains))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataIns"));

                        tblStoricoStatiPratica row = new tblStoricoStatiPratica();

                        row.ID = ID;
                        row.IDPratica = IDPratica;
                        row.IDStatoPratica = IDStatoPratica;
                        row.DataIns = datains;
                        row.Note = Note;
                        old_data.tblStoricoStatiPratica.Add(row);

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        Program.Tracer_Trace_Error(ex1.Message);
                        righe_errate++;
                    }
                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion

            #region TABELLA tblSistemi
            nometabella = "tblSistemi";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            // tblSistemi is filtered by the same practice IDs. In turn it collects its own
            // accepted IDs in IDListSistemi to filter tblStatiParametri.
            cmd = new SqlCeCommand(string.Format("SELECT * FROM {0}" + where, nometabella), con_db);
            reader = null;
            string IDListSistemi = string.Empty;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        int ID = 0;
                        byte IDEsito = 0;
                        DateTime datains = DateTime.MinValue;

                        if (!int.TryParse(reader["ID"].ToString(), out ID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));

                        // The configuration columns from Sistema to CFG are copied as text exactly
                        // as read, with no parsing.
                        string Sistema = reader["Sistema"].ToString();
                        string Impianto = reader["Impianto"].ToString();
                        string Variante = reader["Variante"].ToString();
                        string CP5 = reader["CP5"].ToString();
                        string CFG_Errori = reader["CFG_Errori"].ToString();
                        string CFG_Timing = reader["CFG_Timing"].ToString();
                        string Delay = reader["Delay"].ToString();
                        string Batch = reader["Batch"].ToString();
                        string DIA_Timing = reader["DIA_Timing"].ToString();
                        string MAP = reader["MAP"].ToString();
                        string CFG = reader["CFG"].ToString();

                        int IDPratica = 0;
                        if (!int.TryParse(reader["IDPratica"].ToString(), out IDPratica))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));
                        string VersioneDiagnosi = reader["VersioneDiagnosi"].ToString();
                        int? IDVersioneDiagnosi = null;
                        int t;
                        // IDVersioneDiagnosi is optional. The local t is used only for it.
                        if (int.TryParse(reader["IDVersioneDiagnosi"].ToString(), out t))
                            IDVersioneDiagnosi = t;

                        if (!DateTime.TryParse(reader["DataIns"].ToString(), out datains))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataIns"));
                        DateTime DataMod = DateTime.MinValue;
                        if (!DateTime.TryParse(reader["DataMod"].ToString(), out DataMod))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataMod"));

                        string FLAG_INIT = reader["FLAG_INIT"].ToString();
                        byte? Esito = null;
                        // The variable IDEsito is only a byte scratch. The value that reaches the
                        // row is the nullable Esito, which stays null when the IDEsito column is
                        // empty or outside 0 to 255.
                        if (byte.TryParse(reader["IDEsito"].ToString(), out IDEsito))
                            Esito = IDEsito;

                        string DescrizioneEsito = reader["DescrizioneEsito"].ToString();
                        string CodErrore = reader["CodErrore"].ToString();

                        tblSistemi row = new tblSistemi();

                        row.ID = ID;
                        row.Sistema = Sistema;
                        row.Impianto = Impianto;
                        row.Variante = Variante;
                        row.CP5 = CP5;
                        row.CFG_Errori = CFG_Errori;
                        row.CFG_Timing = CFG_Timing;
                        row.Delay = Delay;
                        row.Batch = Batch;
                        row.DIA_Timing = DIA_Timing;
                        row.MAP = MAP;
                        row.CFG = CFG;
                        row.IDPratica = IDPratica;
                        row.VersioneDiagnosi = VersioneDiagnosi;
                        row.IDVersioneDiagnosi = IDVersioneDiagnosi;
                        row.DataIns = datains;
                        row.DataMod = DataMod;
                        row.FLAG_INIT = FLAG_INIT;
                        row.IDEsito = Esito;
                        row.DescrizioneEsito = DescrizioneEsito;
                        row.CodErrore = CodErrore;

                        old_data.tblSistemi.Add(row);

                        // Built in the same way as IDListPratica, only from rows that were
                        // actually added to old_data.tblSistemi.
                        IDListSistemi += (IDListSistemi == string.Empty ? "" : ",") + row.ID.ToString();

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        Program.Tracer_Trace_Error(ex1.Message);
                        righe_errate++;
                    }
                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion

            // For example, accepted system IDs 3 and 7 give " WHERE IDSistema IN (3,7)". No
            // accepted system rows means tblStatiParametri is read unfiltered.
            string whereSistemi = (IDListSistemi == string.Empty ? "" : string.Format(" WHERE IDSistema IN ({0})", IDListSistemi));

            #region TABELLA tblStatiParametri
            nometabella = "tblStatiParametri";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            // This is the only query that uses whereSistemi, so tblSistemi must stay above this
            // block.
            cmd = new SqlCeCommand(string.Format("SELECT * FROM {0}" + whereSistemi, nometabella), con_db);
            reader = null;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        byte n = 0;
                        int ID = 0;
                        int IDSistema = 0;
                        int IDVoce = 0;
                        byte Tipo = 0;
                        // For a NULL column the indexer returns DBNull.Value rather than null, so
                        // Low and Hi hold empty text in that case.
                        string Low = reader["Low"] != null ? reader["Low"].ToString() : null;
                        string Hi = reader["Hi"] != null ? reader["Hi"].ToString() : null;
                        byte? Mapped = null;
                        DateTime DataIns = DateTime.MinValue;
                        DateTime DataMod = DateTime.MinValue;

                        if (!int.TryParse(reader["ID"].ToString(), out ID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));
                        if (!int.TryParse(reader["IDSistema"].ToString(), out IDSistema))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "IDSistema"));
                        if (!int.TryParse(reader["IDVoce"].ToString(), out IDVoce))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "IDVoce"));
                        // Tipo must be a byte from 0 to 255 and is required, while Mapped just
                        // below is optional.
                        if (!byte.TryParse(reader["Tipo"].ToString(), out Tipo))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "Tipo"));
                        if (byte.TryParse(reader["Mapped"].ToString(), out n))
                            Mapped = n;
                        if (!DateTime.TryParse(reader["DataIns"].ToString(), out DataIns))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataIns"));
                        if (!DateTime.TryParse(reader["DataMod"].ToString(), out DataMod))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataMod"));

                        tblStatiParametri row = new tblStatiParametri();

                        row.ID = ID;
                        row.IDSistema = IDSistema;
                        row.IDVoce = IDVoce;
                        row.Tipo = Tipo;
                        row.Low = Low;
                        row.Hi = Hi;
                        row.Mapped = Mapped;
                        row.DataIns = DataIns;
                        row.DataMod = DataMod;
                        old_data.tblStatiParametri.Add(row);

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        Program.Tracer_Trace_Error(ex1.Message);
                        righe_errate++;
                    }
                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion

            #region TABELLA tblArticoliInstallati
            // Filtered by practice ID like the two tables before it. It also gathers the IDs of
            // its accepted rows, which later filter tblCollaudi.
            nometabella = "tblArticoliInstallati";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            cmd = new SqlCeCommand(string.Format("SELECT * FROM {0}" + where, nometabella), con_db);
            reader = null;
            string IDListArticoliInstallati = string.Empty;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        int ID = 0;
                        short IDArticolo = 0;
                        int IDPratica = 0;
                        string NSerie = reader["NSerie"].ToString();
                        string VersioneFW = reader["VersioneFW"].ToString();
                        DateTime datains = DateTime.MinValue;
                        DateTime DataMod = DateTime.MinValue;

                        if (!int.TryParse(reader["ID"].ToString(), out ID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));
                        // IDArticolo uses the short width of the ID of tblArticoli, and IDPratica
                        // uses the int width of the ID of tblPratiche.
                        if (!short.TryParse(reader["IDArticolo"].ToString(), out IDArticolo))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "IDArticolo"));
                        if (!int.TryParse(reader["IDPratica"].ToString(), out IDPratica))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "IDPratica"));
                        if (!DateTime.TryParse(reader["DataIns"].ToString(), out datains))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataIns"));
                        if (!DateTime.TryParse(reader["DataMod"].ToString(), out DataMod))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "DataMod"));

                        tblArticoliInstallati row = new tblArticoliInstallati();

                        row.ID = ID;
                        row.IDPratica = IDPratica;
                        row.IDArticolo = IDArticolo;
                        row.NSerie = NSerie;
                        row.VersioneFW = VersioneFW;
                        row.DataIns = datains;
                        row.DataMod = DataMod;
                        old_data.tblArticoliInstallati.Add(row);

                        // Only IDs of rows already added to old_data.tblArticoliInstallati are
                        // collected, for the IDArticoloInstallato filter built right after this
                        // region.
                        IDListArticoliInstallati += (IDListArticoliInstallati == string.Empty ? "" : ",") + row.ID.ToString();

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        Program.Tracer_Trace_Error(ex1.Message);
                        righe_errate++;
                    }
                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion

            #region TABELLA tblArticoliPratiche
            // tblArticoliPratiche has no date columns. ID, IDArticolo and IDPratica are required,
            // and the remaining fields are optional or text.
            nometabella = "tblArticoliPratiche";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            cmd = new SqlCeCommand(string.Format("SELECT * FROM {0}" + where, nometabella), con_db);
            reader = null;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        short Quantita = 0;
                        int ID = 0;
                        short IDArticolo = 0;
                        int IDPratica = 0;

                        if (!int.TryParse(reader["ID"].ToString(), out ID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));
                        if (!short.TryParse(reader["IDArticolo"].ToString(), out IDArticolo))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "IDArticolo"));
                        if (!int.TryParse(reader["IDPratica"].ToString(), out IDPratica))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "IDPratica"));

                        short? IQuantita = null;
                        // Quantita serves as the short scratch, and IQuantita carries the result.
                        // An empty or out-of-range quantity gives null rather than rejecting the
                        // row.
                        if (short.TryParse(reader["Quantita"].ToString(), out Quantita))
                            IQuantita = Quantita;

                        string NSerie = reader["NSerie"].ToString();
                        string MACAddress = reader["MACAddress"].ToString();

                        tblArticoliPratiche row = new tblArticoliPratiche();

                        row.ID = ID;
                        row.IDPratica = IDPratica;
                        row.IDArticolo = IDArticolo;
                        row.Quantita = IQuantita;
                        row.NSerie = NSerie;
                        row.MACAddress = MACAddress;
                        old_data.tblArticoliPratiche.Add(row);

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        Program.Tracer_Trace_Error(ex1.Message);
                        righe_errate++;
                    }
                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion

            where = (IDListArticoliInstallati == string.Empty ? "" : string.Format(" WHERE IDArticoloInstallato IN ({0})", IDListArticoliInstallati));

            #region TABELLA tblCollaudi
            // The where variable now holds the IDArticoloInstallato filter built from
            // IDListArticoliInstallati, not the practice filter. For example, installed-item IDs 2
            // and 9 give " WHERE IDArticoloInstallato IN (2,9)", and none gives no filter.
            nometabella = "tblCollaudi";

            Program.Tracer_Trace_Information(String.Format("Start copying data from {0}", nometabella));

            cmd = new SqlCeCommand(string.Format("SELECT * FROM {0}" + where, nometabella), con_db);
            reader = null;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (reader != null)
            {
                riga = 0;
                righe_lette = 0;
                righe_errate = 0;

                while (reader.Read())
                {
                    try
                    {
                        //Contatore righe totali
                        riga++;

                        byte Esito = 0;
                        int Durata = 0;
                        DateTime datains = DateTime.MinValue;
                        int ID = 0;
                        short IDArticoloInstallato = 0;

                        if (!int.TryParse(reader["ID"].ToString(), out ID))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "ID"));
                        // IDArticoloInstallato is parsed as a short, so a value above 32767
                        // rejects the row even though the ID of tblArticoliInstallati is an int.
                        if (!short.TryParse(reader["IDArticoloInstallato"].ToString(), out IDArticoloInstallato))
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", riga, "IDArticoloInstallato"));

                        byte? IEsito = null;
                        if (byte.TryParse(reader["Esito"].ToString(), out Esito))
                            IEsito = Esito;

                        int? IDurata = null;
                        if (int.TryParse(reader["Durata"].ToString(), out Durata))
                            IDurata = Durata;

                        string Descrizione = reader["Descrizione"].ToString();
                        byte? IOrdine = null;
                        // The byte scratch Esito is reused for Ordine. This is harmless because
                        // IEsito was already assigned from it above.
                        if (byte.TryParse(reader["Ordine"].ToString(), out Esito))
                            IOrdine = Esito;

                        // Unlike the other tables, both dates are optional here, so a row with
                        // empty dates is still kept, with null DataIns and DataMod.
                        DateTime? IDataIns = null;
                        if (DateTime.TryParse(reader["DataIns"].ToString(), out datains))
                            IDataIns = datains;

                        DateTime? IDataMod = null;
                        // The scratch datains is reused for DataMod after its value has already
                        // been copied into IDataIns.
                        if (DateTime.TryParse(reader["DataMod"].ToString(), out datains))
                            IDataMod = datains;

                        tblCollaudi row = new tblCollaudi();

                        row.ID = ID;
                        row.IDArticoloInstallato = IDArticoloInstallato;
                        row.Esito = IEsito;
                        row.Durata = IDurata;
                        row.Ordine = IOrdine;
                        row.Descrizione = Descrizione;
                        row.DataIns = IDataIns;
                        row.DataMod = IDataMod;
                        old_data.tblCollaudi.Add(row);

                        //Incremento Contaore
                        righe_lette++;
                    }
                    catch (Exception ex1)
                    {
                        Program.Tracer_Trace_Error(ex1.Message);
                        righe_errate++;
                    }
                }

                // This is the last table, so after these additions righe_lette_totali and
                // righe_errate_totali hold the totals for every table whose query opened.
                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali += righe_lette;
                righe_errate_totali += righe_errate;
            }
            #endregion
        }
    }
}
