/*
 * Copies the tables of one SQL Server Compact database into a new OldData, counting copied and
 * rejected rows. CheckParameterService accepts a processed version only when ConfrontaVersioni
 * returns 0 against 1.1.3. GetDataFromDB runs one block per table: query, parse each row into a
 * typed record, add it to OldData and add the table's counts to the totals. Reference tables are
 * read whole. The IDs of the copied claims filter four tables read after tblPratiche, and the
 * copied systems and installed articles filter tblStatiParametri and tblCollaudi. A failed query
 * skips its table, and a bad row is traced and counted.
 */
using System;
using System.Linq;
using System.Data.SqlServerCe;
using ValleTo.DBVersionSourceDB;
using ValleTo.DataStructure;
using SWVersion;

namespace ValleTo.DBVersionSourceDB
{
    // ----------------------------------------------
    // Versione di DB  : 1.1.3
    // Data modifica   : 23/02/2020
    // Numero cliente  : Questo oggetto contiene la definizione del SERVICE del driver di lettura
    //                   dati dal file sdf di 1.1.3.
    //
    //                   Copia i dati anche da tutte le tabelle non presenti nel DB KO V.1.1.3
    // ----------------------------------------------
    public class DBVer_1_1_3 : DBVersionSourceDBServiceBase
    {
        //----------------------------------------------------------------
        public DBVer_1_1_3()
        {
            // There is no further service in the chain after this one.
            this.nextService = null;

            // Versione DB----------
            this.db_version = new SWVersion.SWVersion("1.1.3");
            //----------------------
        }
        //----------------------------------------------------------------
        public override Boolean CheckParameterService(SWVersion.SWVersion db_version_processed)
        {
            // Confronta la Versione di DB di processo dell'oggetto con la versione di DB passata
            return SWVersion.SWVersion.ConfrontaVersioni(this.db_version,db_version_processed) == 0;
        }

        //----------------------------------------------------------------
        // Recupera tutti i dati del DB sdf
        public override void GetDataFromDB(SqlCeConnection con_db, ref OldData old_data, ref Int32 righe_lette_totali, ref Int32 righe_errate_totali)
        {
            // Replaces any OldData the caller passed in. Every table below adds to this new
            // instance only.
            old_data = new OldData();

            // The totals are set to zero here, not added to, so the counts returned cover this
            // call only.
            righe_lette_totali = 0;
            // The error total is reset along with the read total. After the last block each total
            // holds the sum over every table whose query ran, while each table's own share is
            // traced separately as it finishes.
            righe_errate_totali = 0;

            // These per-table counters are reset at the start of each table block. For a table
            // whose query ran, righe ends equal to righe_lette plus righe_errate, because every
            // row first increments righe and then either reaches the end of the try or lands in
            // the catch.
            Int32 righe_lette = 0;
            Int32 righe_errate = 0;
            // righe is the 1-based position of the row in the order the reader returns it, and it
            // is used only in the error text. For the filtered queries further down it counts
            // returned rows, so "ROWS:5" means the fifth row the query gave back, not the row
            // whose ID is 5.
            Int32 righe = 0;

            // TABELLA holds the current table name and is reassigned at the start of each block.
            // It feeds both the trace text and the query, so the name in the log always matches
            // the table being read.
            String TABELLA = "tblLOG";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            // SELECT * means every column is looked up by name inside the loop. A column absent
            // from the file does not make this query fail: the lookup by name throws inside the
            // row try instead, so every row of that table is counted as an error rather than the
            // table being skipped.
            SqlCeCommand com = new SqlCeCommand(String.Format("SELECT * FROM {0}" , TABELLA), con_db);
            // r is shared by all the blocks below, and a null value is the only signal that the
            // current table's query did not run.
            SqlCeDataReader r = null;
            // A failed query, for example on a missing or damaged table, leaves r null. The table
            // is then skipped, and its counts are not added to the totals.
            try
            {
                // ExecuteReader runs the query immediately, so a table absent from the file throws
                // here rather than on the first Read, and the catch below turns that into a null
                // reader.
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                // Only the message is traced, and no error counter changes. A table that cannot be
                // queried therefore adds nothing to righe_errate_totali, and from the totals alone
                // it cannot be told apart from a table with no rows.
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                // The counters are reset inside the if, so when a query fails they keep the
                // previous table's values. Those values are never used, because the trace and the
                // totals that read them sit inside the same if.
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                // Each row is parsed inside its own try, so one malformed row costs only that row
                // and the loop moves on to the next.
                while (r.Read())
                {
                    // r.Read() sits outside this try, so an exception thrown by Read itself is not
                    // handled per row. It ends GetDataFromDB, and old_data and the ref totals keep
                    // whatever earlier tables had already added.
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        DateTime tmp_DataModifyRecord = DateTime.MinValue;
                        // In this table DataIns, IDInstallatore and IDErrore are optional: if they
                        // don't parse they stay null, and the row is kept.
                        DateTime? tmp_DataIns = null;
                        // tmp_ID starts at 0 but is used only after its parse succeeds, because a
                        // failed parse throws before the record is built.
                        Int32 tmp_ID = 0;
                        // tmp_int is a parse buffer shared by the two optional IDs. TryParse sets
                        // it to 0 on failure, which is why each nullable is assigned only inside
                        // its own if and a failed parse leaves null, not 0.
                        Int32 tmp_int = 0;
                        Int32? tmp_IDInstallatore = null;
                        Int32? tmp_IDErrore = null;
                        // A DBNull column gives an empty string through ToString, so text fields
                        // are never null here.
                        String tmp_Descrizione = r["Descrizione"].ToString();

                        // Int32.TryParse accepts a leading sign and surrounding spaces, so " 42"
                        // gives 42. A DBNull column gives "" and "4.2" is not an integer, so both
                        // fail and IDInstallatore stays null.
                        if (Int32.TryParse(r["IDInstallatore"].ToString(),out tmp_int))
                        {
                            tmp_IDInstallatore = tmp_int;
                        }
                        // The second parse reuses tmp_int. The first field's value cannot carry
                        // over, because IDErrore is set only when its own parse succeeds.
                        if (Int32.TryParse(r["IDErrore"].ToString(), out tmp_int))
                        {
                            tmp_IDErrore = tmp_int;
                        }


                        // DataIns is parsed into tmp_DataModifyRecord, a plain DateTime, because
                        // TryParse needs a non-nullable out target. The value moves into the
                        // nullable only on success, so an empty column leaves DataIns null.
                        if (DateTime.TryParse(r["DataIns"].ToString(), out tmp_DataModifyRecord))
                        {
                            tmp_DataIns = tmp_DataModifyRecord;
                        }
                        // ID is the only required field of a log row. Without it the row is
                        // counted as an error.
                        if (Int32.TryParse(r["ID"].ToString(), out tmp_ID) == false)
                        {
                            // Throwing here jumps straight to the catch, so nothing from this row
                            // reaches old_data.tblLOG and righe_lette is not incremented for it.
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        //----------------------------------------------------

                        DataStructure.tblLOG tmp_tblLOG = new DataStructure.tblLOG();

                        // Dati da copiare
                        tmp_tblLOG.ID = tmp_ID;
                        // The optional values are copied as nullables, so a row with only an ID
                        // and a description is still kept, with IDInstallatore, DataIns and
                        // IDErrore null.
                        tmp_tblLOG.IDInstallatore = tmp_IDInstallatore;
                        tmp_tblLOG.DataIns = tmp_DataIns;
                        tmp_tblLOG.Descrizione = tmp_Descrizione;
                        tmp_tblLOG.IDErrore = tmp_IDErrore;

                        // Salva il record nell'array locale
                        old_data.tblLOG.Add(tmp_tblLOG);

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // The message holds the row number and the name of the field, e.g.
                        // "ROWS:12 ; FIELD:ID", which is enough to find the bad row.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                // This trace is written only when the query ran. A table that exists but has no
                // rows traces "Rows read:0 ; Rows with errors:0".
                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                // These lines are reached only when the query ran, so a skipped table adds nothing
                // to the totals.
                righe_lette_totali = righe_lette_totali + righe_lette;
                // Adding instead of assigning lets every later block use the same two lines: after
                // each table the totals grow by that table's counts.
                righe_errate_totali = righe_errate_totali + righe_errate;
            }
    
            // From here on, each table repeats the tblLOG pattern: set the name, build the query,
            // try to open a reader, and parse rows only when the reader is not null. What changes
            // is the set of columns, their types and which of them must parse.
            TABELLA = "tblLCID";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            // The table name comes from the literal just above, so the SQL text of each block is
            // fixed and takes no outside input.
            com = new SqlCeCommand(String.Format("SELECT * FROM {0}" , TABELLA), con_db);
            // Resetting r before the try is required. Without it, a failed query here would leave
            // the tblLOG reader in r, and the null check below would pass and read that reader
            // again as if it were tblLCID.
            r = null;
            try
            {
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                // The failure is traced and tblLCID is skipped. The tables after it are still
                // attempted, because no block depends on an earlier one succeeding except through
                // the ID lists built for the claim tables.
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                // The counters start again from zero so that the trace line and the amounts added
                // to the totals below cover tblLCID only.
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (r.Read())
                {
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        DateTime tmp_DataIns = DateTime.MinValue;
                        DateTime tmp_DataMod = DateTime.MinValue;
                        Int16 tmp_LCID = 0;
                        // Lingua, Descrizione and CultureInfo are taken as text with no check. An
                        // empty or DBNull column is kept as an empty string and does not reject
                        // the row.
                        String tmp_Lingua = r["Lingua"].ToString();
                        String tmp_Descrizione = r["Descrizione"].ToString();
                        String tmp_CultureInfo = r["CultureInfo"].ToString();

                        // LCID is stored as Int16, so a value above 32767 fails to parse and the
                        // row is rejected.
                        if (Int16.TryParse(r["LCID"].ToString(), out tmp_LCID) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "LCID"));
                        }
                        // Both dates are required here. A null date gives an empty string, which
                        // DateTime.TryParse rejects. DateTime.TryParse uses the current culture,
                        // so the text a column gives back must parse under that culture.
                        if (DateTime.TryParse(r["DataIns"].ToString(), out tmp_DataIns) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataIns"));
                        }
                        // A date column converted with ToString() uses the current culture's
                        // general format, which carries whole seconds. A stored 10:15:30.250
                        // therefore comes back as 10:15:30, because the fraction is not in the
                        // text that gets parsed.
                        if (DateTime.TryParse(r["DataMod"].ToString(), out tmp_DataMod) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataMod"));
                        }
                        //----------------------------------------------------

                        DataStructure.tblLCID tmp_tblLCID = new DataStructure.tblLCID();

                        // Dati
                        tmp_tblLCID.LCID = tmp_LCID;
                        // A row reaches these assignments only when LCID and both dates have
                        // parsed. The three text fields are copied exactly as ToString gave them.
                        tmp_tblLCID.Lingua = tmp_Lingua;
                        tmp_tblLCID.Descrizione = tmp_Descrizione;
                        tmp_tblLCID.CultureInfo = tmp_CultureInfo;
                        tmp_tblLCID.DataIns = tmp_DataIns;
                        tmp_tblLCID.DataMod = tmp_DataMod;

                        // Salva il record nell'array locale
                        old_data.tblLCID.Add(tmp_tblLCID);

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // A rejected LCID row is traced and counted here, and the loop goes on
                        // with the next row of the same reader.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                // The counts traced here are the ones added to the totals two lines below. Both
                // happen only when the tblLCID query ran.
                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali = righe_lette_totali + righe_lette;
                righe_errate_totali = righe_errate_totali + righe_errate;
            }
            
            // Translations are read whole, with no filter. Their text keys are what IDTraduzione
            // in several later tables holds, but no later block checks a key against these rows.
            TABELLA = "tblTraduzioni";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            com = new SqlCeCommand(String.Format("SELECT * FROM {0}" , TABELLA), con_db);
            r = null;
            try
            {
                // A failed query on tblTraduzioni only skips this table. The later tables that
                // carry IDTraduzione still copy it as text.
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (r.Read())
                {
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        DateTime tmp_DataIns = DateTime.MinValue;
                        DateTime tmp_DataMod = DateTime.MinValue;
                        // The key is read with ToString before any check. A DBNull key becomes ""
                        // and is rejected by the empty-string test further down, after the two
                        // date checks.
                        String tmp_ID = r["ID"].ToString();
                        String tmp_Descrizione = r["Descrizione"].ToString();

                        // The dates are checked before the key. A row with a bad DataIns and an
                        // empty ID is therefore reported as FIELD:DataIns, the first check that
                        // fails.
                        if (DateTime.TryParse(r["DataIns"].ToString(), out tmp_DataIns) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataIns"));
                        }
                        if (DateTime.TryParse(r["DataMod"].ToString(), out tmp_DataMod) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataMod"));
                        }
                        // The key of a translation is text, so the only check is that it is not
                        // empty.
                        if (tmp_ID == String.Empty)
                        {
                            // The test compares with String.Empty only, so a key made of spaces is
                            // not empty and passes.
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        //----------------------------------------------------

                        DataStructure.tblTraduzioni tmp_tblTraduzioni = new DataStructure.tblTraduzioni();

                        // Dati
                        tmp_tblTraduzioni.ID = tmp_ID;
                        // The key is stored exactly as read, including any surrounding spaces,
                        // because only the empty case is rejected.
                        tmp_tblTraduzioni.Descrizione = tmp_Descrizione;
                        tmp_tblTraduzioni.DataIns = tmp_DataIns;
                        tmp_tblTraduzioni.DataMod = tmp_DataMod;

                        // Salva il record nell'array locale
                        old_data.tblTraduzioni.Add(tmp_tblTraduzioni);

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // A row rejected for a date or an empty key is counted once here, however
                        // many of its fields were bad, because the first failure ends the row.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali = righe_lette_totali + righe_lette;
                righe_errate_totali = righe_errate_totali + righe_errate;
            }

            // Each row pairs a translation key with a language. IDTraduzione and LCID are stored
            // as read, and nothing here checks them against the tblTraduzioni or tblLCID rows
            // copied above.
            TABELLA = "tblTraduzioni_LCID";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            com = new SqlCeCommand(String.Format("SELECT * FROM {0}" , TABELLA), con_db);
            r = null;
            try
            {
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (r.Read())
                {
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        DateTime tmp_DataIns = DateTime.MinValue;
                        DateTime tmp_DataMod = DateTime.MinValue;
                        Int32 tmp_ID = 0;
                        // IDTraduzione is taken as text before the checks. The checks then run in
                        // a fixed order (ID, IDTraduzione, LCID, DataIns, DataMod), and the first
                        // one that fails names the field in the message.
                        String tmp_IDTraduzione = r["IDTraduzione"].ToString();
                        Int16 tmp_LCID = 0;
                        String tmp_Descrizione = r["Descrizione"].ToString();

                        // The row ID of this table is an Int32, unlike the text key of
                        // tblTraduzioni. "12" parses, while "" from a DBNull column rejects the
                        // row.
                        if (Int32.TryParse(r["ID"].ToString(), out tmp_ID) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        // IDTraduzione is a text key and must not be empty. LCID must fit in
                        // Int16.
                        if (tmp_IDTraduzione == String.Empty)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "IDTraduzione"));
                        }
                        // LCID is parsed as Int16, the same type tblLCID uses for its own LCID, so
                        // a value that fits there also fits here.
                        if (Int16.TryParse(r["LCID"].ToString(), out tmp_LCID) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "LCID"));
                        }
                        if (DateTime.TryParse(r["DataIns"].ToString(), out tmp_DataIns) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataIns"));
                        }
                        if (DateTime.TryParse(r["DataMod"].ToString(), out tmp_DataMod) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataMod"));
                        }
                        //----------------------------------------------------

                        DataStructure.tblTraduzioni_LCID tmp_tblTraduzioni_LCID = new DataStructure.tblTraduzioni_LCID();

                        // Dati
                        tmp_tblTraduzioni_LCID.ID = tmp_ID;
                        // All six values are copied only after the five checks have passed, so a
                        // stored row never carries a default 0 ID or DateTime.MinValue date.
                        tmp_tblTraduzioni_LCID.IDTraduzione = tmp_IDTraduzione;
                        tmp_tblTraduzioni_LCID.LCID = tmp_LCID;
                        tmp_tblTraduzioni_LCID.Descrizione = tmp_Descrizione;
                        tmp_tblTraduzioni_LCID.DataIns = tmp_DataIns;
                        tmp_tblTraduzioni_LCID.DataMod = tmp_DataMod;

                        // Salva il record nell'array locale
                        old_data.tblTraduzioni_LCID.Add(tmp_tblTraduzioni_LCID);

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // The error text for this table always names the field that failed, for
                        // example "ROWS:7 ; FIELD:LCID" for a seventh row whose LCID does not fit
                        // Int16.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali = righe_lette_totali + righe_lette;
                righe_errate_totali = righe_errate_totali + righe_errate;
            }
            
            // Practice types are read whole. Their Byte ID is the same type tblPratiche uses for
            // IDTipologiaPratica.
            TABELLA = "tblTipologiePratica";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            com = new SqlCeCommand(String.Format("SELECT * FROM {0}" , TABELLA), con_db);
            r = null;
            try
            {
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (r.Read())
                {
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        DateTime tmp_DataIns = DateTime.MinValue;
                        DateTime tmp_DataMod = DateTime.MinValue;
                        Byte tmp_ID = 0;
                        // IDTraduzione is copied as text with no empty check here, unlike
                        // tblTraduzioni_LCID, so a practice type with no translation key is still
                        // kept.
                        String tmp_IDTraduzione = r["IDTraduzione"].ToString();
                        String tmp_Descrizione = r["Descrizione"].ToString();

                        // ID is a Byte here, so only 0 to 255 parse. A larger or negative value
                        // rejects the row.
                        if (Byte.TryParse(r["ID"].ToString(), out tmp_ID) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        // With the ID checked first, a row with both a bad ID and a bad DataIns is
                        // reported as FIELD:ID.
                        if (DateTime.TryParse(r["DataIns"].ToString(), out tmp_DataIns) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataIns"));
                        }
                        if (DateTime.TryParse(r["DataMod"].ToString(), out tmp_DataMod) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataMod"));
                        }
                        //----------------------------------------------------

                        DataStructure.tblTipologiePratica tmp_tblTipologiePratica = new DataStructure.tblTipologiePratica();

                        // Dati
                        tmp_tblTipologiePratica.ID = tmp_ID;
                        // IDTraduzione and Descrizione are stored exactly as ToString returned
                        // them. Only ID and the two dates could have rejected the row.
                        tmp_tblTipologiePratica.IDTraduzione = tmp_IDTraduzione;
                        tmp_tblTipologiePratica.Descrizione = tmp_Descrizione;
                        tmp_tblTipologiePratica.DataIns = tmp_DataIns;
                        tmp_tblTipologiePratica.DataMod = tmp_DataMod;

                        // Salva il record nell'array locale
                        old_data.tblTipologiePratica.Add(tmp_tblTipologiePratica);

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // A rejected practice type is counted here. Claims that carry its ID are
                        // still read later, because tblPratiche is not filtered by the types
                        // copied.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali = righe_lette_totali + righe_lette;
                righe_errate_totali = righe_errate_totali + righe_errate;
            }
            
            // Claim states are read whole. Their Byte ID is the same type that tblPratiche and
            // tblStoricoStatiPratica parse for IDStatoPratica.
            TABELLA = "tblStatiPratica";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            com = new SqlCeCommand(String.Format("SELECT * FROM {0}" , TABELLA), con_db);
            r = null;
            try
            {
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (r.Read())
                {
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        DateTime tmp_DataIns = DateTime.MinValue;
                        DateTime tmp_DataMod = DateTime.MinValue;
                        // tmp_ID is a Byte, so a state ID has to fit 0 to 255 for the row to be
                        // kept.
                        Byte tmp_ID = 0;
                        String tmp_IDTraduzione = r["IDTraduzione"].ToString();
                        String tmp_Descrizione = r["Descrizione"].ToString();

                        // Same Byte range for ID as the practice types: 0 to 255.
                        if (Byte.TryParse(r["ID"].ToString(), out tmp_ID) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        if (DateTime.TryParse(r["DataIns"].ToString(), out tmp_DataIns) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataIns"));
                        }
                        if (DateTime.TryParse(r["DataMod"].ToString(), out tmp_DataMod) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataMod"));
                        }
                        //----------------------------------------------------

                        DataStructure.tblStatiPratica tmp_tblStatiPratica = new DataStructure.tblStatiPratica();

                        // Dati
                        tmp_tblStatiPratica.ID = tmp_ID;
                        // A row gets here only when its ID and both dates parsed. The translation
                        // key and description are not checked.
                        tmp_tblStatiPratica.IDTraduzione = tmp_IDTraduzione;
                        tmp_tblStatiPratica.Descrizione = tmp_Descrizione;
                        tmp_tblStatiPratica.DataIns = tmp_DataIns;
                        tmp_tblStatiPratica.DataMod = tmp_DataMod;

                        // Salva il record nell'array locale
                        old_data.tblStatiPratica.Add(tmp_tblStatiPratica);

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // A rejected state row does not affect which claims are read later. The
                        // tblPratiche query filters on a fixed state value, not on the rows copied
                        // here.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali = righe_lette_totali + righe_lette;
                righe_errate_totali = righe_errate_totali + righe_errate;
            }
            
            // Article families are read before tblArticoli, but the two are not linked here:
            // tblArticoli keeps IDFamigliaArticoli as read, without checking it against these
            // rows.
            TABELLA = "tblFamiglieArticoli";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            com = new SqlCeCommand(String.Format("SELECT * FROM {0}" , TABELLA), con_db);
            r = null;
            try
            {
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (r.Read())
                {
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        DateTime tmp_DataIns = DateTime.MinValue;
                        DateTime tmp_DataMod = DateTime.MinValue;
                        // Family IDs are Int32, the same type tblArticoli parses for
                        // IDFamigliaArticoli.
                        Int32 tmp_ID = 0;
                        String tmp_IDTraduzione = r["IDTraduzione"].ToString();
                        String tmp_Descrizione = r["Descrizione"].ToString();

                        if (Int32.TryParse(r["ID"].ToString(), out tmp_ID) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        // Both dates are required. A family with an empty DataMod is rejected even
                        // when its ID and text are present.
                        if (DateTime.TryParse(r["DataIns"].ToString(), out tmp_DataIns) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataIns"));
                        }
                        if (DateTime.TryParse(r["DataMod"].ToString(), out tmp_DataMod) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataMod"));
                        }
                        //----------------------------------------------------

                        DataStructure.tblFamiglieArticoli tmp_tblFamiglieArticoli = new DataStructure.tblFamiglieArticoli();

                        // Dati
                        tmp_tblFamiglieArticoli.ID = tmp_ID;
                        // The text fields are copied unchanged, so an empty IDTraduzione is kept
                        // as an empty string.
                        tmp_tblFamiglieArticoli.IDTraduzione = tmp_IDTraduzione;
                        tmp_tblFamiglieArticoli.Descrizione = tmp_Descrizione;
                        tmp_tblFamiglieArticoli.DataIns = tmp_DataIns;
                        tmp_tblFamiglieArticoli.DataMod = tmp_DataMod;

                        // Salva il record nell'array locale
                        old_data.tblFamiglieArticoli.Add(tmp_tblFamiglieArticoli);

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // A rejected family is traced and counted, and articles that refer to it
                        // are still copied in the next block.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali = righe_lette_totali + righe_lette;
                righe_errate_totali = righe_errate_totali + righe_errate;
            }
            
            // Articles are read whole. Their Int16 ID is the same width that
            // tblVersioniMinimeSWArticoli, tblArticoliInstallati and tblArticoliPratiche parse for
            // IDArticolo.
            TABELLA = "tblArticoli";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            com = new SqlCeCommand(String.Format("SELECT * FROM {0}" , TABELLA), con_db);
            r = null;
            try
            {
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (r.Read())
                {
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        DateTime tmp_DataIns = DateTime.MinValue;
                        DateTime tmp_DataMod = DateTime.MinValue;
                        Int16 tmp_ID = 0;
                        String tmp_IDTraduzione = r["IDTraduzione"].ToString();
                        String tmp_Descrizione = r["Descrizione"].ToString();
                        // VersioneSWMinima is copied as free text. It is not parsed or compared
                        // with any version in this method.
                        String tmp_VersioneSWMinima = r["VersioneSWMinima"].ToString();
                        // CodiceArticolo is taken as text with no check, so an empty article code
                        // does not reject the row.
                        String tmp_CodiceArticolo = r["CodiceArticolo"].ToString();
                        Int32 tmp_IDFamigliaArticoli = 0;

                        // The article ID is Int16, so the range is -32768 to 32767.
                        if (Int16.TryParse(r["ID"].ToString(), out tmp_ID) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        // The article family is required. A row without it is rejected.
                        if (Int32.TryParse(r["IDFamigliaArticoli"].ToString(), out tmp_IDFamigliaArticoli) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        // The date checks come after the two integer checks. An article that fails
                        // its ID and its dates is counted once, as soon as the first check throws.
                        if (DateTime.TryParse(r["DataIns"].ToString(), out tmp_DataIns) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataIns"));
                        }
                        if (DateTime.TryParse(r["DataMod"].ToString(), out tmp_DataMod) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataMod"));
                        }
                        //----------------------------------------------------

                        DataStructure.tblArticoli tmp_tblArticoli = new DataStructure.tblArticoli();

                        // Dati
                        tmp_tblArticoli.ID = tmp_ID;
                        // Each field is set once from its own local. The order of these
                        // assignments has no effect on the record.
                        tmp_tblArticoli.CodiceArticolo = tmp_CodiceArticolo;
                        tmp_tblArticoli.Descrizione = tmp_Descrizione;
                        tmp_tblArticoli.IDFamigliaArticoli = tmp_IDFamigliaArticoli;
                        tmp_tblArticoli.IDTraduzione = tmp_IDTraduzione;
                        tmp_tblArticoli.DataIns = tmp_DataIns;
                        tmp_tblArticoli.DataMod = tmp_DataMod;
                        tmp_tblArticoli.VersioneSWMinima = tmp_VersioneSWMinima;

                        // Salva il record nell'array locale
                        old_data.tblArticoli.Add(tmp_tblArticoli);

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // Every failure in this block, including a missing family, is traced and
                        // counted as one bad row.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali = righe_lette_totali + righe_lette;
                righe_errate_totali = righe_errate_totali + righe_errate;
            }
            
            // Vehicle categories use an Int32 ID, the same type tblPratiche parses for
            // IDCategoria.
            TABELLA = "tblCategorieVeicoli";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            com = new SqlCeCommand(String.Format("SELECT * FROM {0}" , TABELLA), con_db);
            r = null;
            try
            {
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (r.Read())
                {
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        DateTime tmp_DataIns = DateTime.MinValue;
                        DateTime tmp_DataMod = DateTime.MinValue;
                        Int32 tmp_ID = 0;
                        String tmp_IDTraduzione = r["IDTraduzione"].ToString();
                        String tmp_Descrizione = r["Descrizione"].ToString();

                        // A category ID is the first required field. A row that fails here is
                        // reported before its dates are looked at.
                        if (Int32.TryParse(r["ID"].ToString(), out tmp_ID) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        if (DateTime.TryParse(r["DataIns"].ToString(), out tmp_DataIns) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataIns"));
                        }
                        if (DateTime.TryParse(r["DataMod"].ToString(), out tmp_DataMod) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataMod"));
                        }
                        //----------------------------------------------------

                        DataStructure.tblCategorieVeicoli tmp_tblCategorieVeicoli = new DataStructure.tblCategorieVeicoli();

                        // Dati
                        tmp_tblCategorieVeicoli.ID = tmp_ID;
                        // Only ID and the dates were checked. IDTraduzione and Descrizione are
                        // copied as text.
                        tmp_tblCategorieVeicoli.IDTraduzione = tmp_IDTraduzione;
                        tmp_tblCategorieVeicoli.Descrizione = tmp_Descrizione;
                        tmp_tblCategorieVeicoli.DataIns = tmp_DataIns;
                        tmp_tblCategorieVeicoli.DataMod = tmp_DataMod;

                        // Salva il record nell'array locale
                        old_data.tblCategorieVeicoli.Add(tmp_tblCategorieVeicoli);

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // A rejected category does not stop claims that refer to it from being
                        // copied, because the claim query does not filter by category.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali = righe_lette_totali + righe_lette;
                righe_errate_totali = righe_errate_totali + righe_errate;
            }
                        
            // Software versions use a Byte ID, the same type that tblVersioniMinimeSWArticoli and
            // tblPratiche parse for IDVersioneSW.
            TABELLA = "tblVersioniSW";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            com = new SqlCeCommand(String.Format("SELECT * FROM {0}" , TABELLA), con_db);
            r = null;
            try
            {
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (r.Read())
                {
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        DateTime tmp_DataIns = DateTime.MinValue;
                        DateTime tmp_DataMod = DateTime.MinValue;
                        Byte tmp_ID = 0;
                        // Descrizione is the only text column read from this table, and it is
                        // copied with no check.
                        String tmp_Descrizione = r["Descrizione"].ToString();

                        // The software version ID is a Byte, so 0 to 255.
                        if (Byte.TryParse(r["ID"].ToString(), out tmp_ID) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        // Both dates are required here, as in the other reference tables. An empty
                        // DataIns rejects the version row.
                        if (DateTime.TryParse(r["DataIns"].ToString(), out tmp_DataIns) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataIns"));
                        }
                        if (DateTime.TryParse(r["DataMod"].ToString(), out tmp_DataMod) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataMod"));
                        }
                        //----------------------------------------------------

                        DataStructure.tblVersioniSW tmp_tblVersioniSW = new DataStructure.tblVersioniSW();

                        // Dati
                        tmp_tblVersioniSW.ID = tmp_ID;
                        // The record holds the Byte ID, the description and the two parsed dates.
                        tmp_tblVersioniSW.Descrizione = tmp_Descrizione;
                        tmp_tblVersioniSW.DataIns = tmp_DataIns;
                        tmp_tblVersioniSW.DataMod = tmp_DataMod;

                        // Salva il record nell'array locale
                        old_data.tblVersioniSW.Add(tmp_tblVersioniSW);

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // A rejected version row is counted here. Rows in other tables that name
                        // its ID are kept.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali = righe_lette_totali + righe_lette;
                righe_errate_totali = righe_errate_totali + righe_errate;
            }
            
            // Diagnosis versions are read whole, with an Int32 ID that matches the Int32
            // tblSistemi parses for IDVersioneDiagnosi.
            TABELLA = "tblVersioniDiagnosi";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            com = new SqlCeCommand(String.Format("SELECT * FROM {0}" , TABELLA), con_db);
            r = null;
            try
            {
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (r.Read())
                {
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        DateTime tmp_DataIns = DateTime.MinValue;
                        DateTime tmp_DataMod = DateTime.MinValue;
                        // tmp_ID is set only by the parse below, and the record is built only
                        // after that parse succeeds.
                        Int32 tmp_ID = 0;
                        String tmp_Descrizione = r["Descrizione"].ToString();
                        String tmp_Path = r["Path"].ToString();
                        String tmp_Url = r["Url"].ToString();
                        String tmp_Utente = r["Utente"].ToString();
                        // Path, Url, Utente and Password are copied as text with no check.
                        String tmp_Password = r["Password"].ToString();

                        // The ID is the only numeric field of this table. The other columns, apart
                        // from the two dates, never reject a row.
                        if (Int32.TryParse(r["ID"].ToString(), out tmp_ID) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        if (DateTime.TryParse(r["DataIns"].ToString(), out tmp_DataIns) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataIns"));
                        }
                        if (DateTime.TryParse(r["DataMod"].ToString(), out tmp_DataMod) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataMod"));
                        }
                        //----------------------------------------------------

                        DataStructure.tblVersioniDiagnosi tmp_tblVersioniDiagnosi = new DataStructure.tblVersioniDiagnosi();

                        // Dati
                        tmp_tblVersioniDiagnosi.ID = tmp_ID;
                        // Path, Url, Utente and Password go into the record exactly as ToString
                        // returned them.
                        tmp_tblVersioniDiagnosi.Descrizione = tmp_Descrizione;
                        tmp_tblVersioniDiagnosi.Path = tmp_Path;
                        tmp_tblVersioniDiagnosi.Url = tmp_Url;
                        tmp_tblVersioniDiagnosi.Utente = tmp_Utente;
                        tmp_tblVersioniDiagnosi.Password = tmp_Password;
                        tmp_tblVersioniDiagnosi.DataIns = tmp_DataIns;
                        tmp_tblVersioniDiagnosi.DataMod = tmp_DataMod;

                        // Salva il record nell'array locale
                        old_data.tblVersioniDiagnosi.Add(tmp_tblVersioniDiagnosi);

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // A failed ID or date is traced with its row position and counted. The
                        // row's text fields are not written to the trace.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali = righe_lette_totali + righe_lette;
                righe_errate_totali = righe_errate_totali + righe_errate;
            }
            
            // Each row links an article and a software version to a minimum version string.
            // VersioneMin is kept as text and is not parsed as a version here.
            TABELLA = "tblVersioniMinimeSWArticoli";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            com = new SqlCeCommand(String.Format("SELECT * FROM {0}" , TABELLA), con_db);
            r = null;
            try
            {
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (r.Read())
                {
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        DateTime tmp_DataIns = DateTime.MinValue;
                        DateTime tmp_DataMod = DateTime.MinValue;
                        Int16 tmp_ID = 0;
                        Int16 tmp_IDArticolo = 0;
                        Byte tmp_IDVersioneSW = 0;
                        // VersioneMin is read before the key checks, so its value is available
                        // even for rows that are rejected later, but it is stored only for rows
                        // that pass.
                        String tmp_VersioneMin = r["VersioneMin"].ToString();

                        // Three keys with different widths: ID and IDArticolo are Int16,
                        // IDVersioneSW is a Byte. Each must parse for the row to be kept.
                        if (Int16.TryParse(r["ID"].ToString(), out tmp_ID) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        if (Int16.TryParse(r["IDArticolo"].ToString(), out tmp_IDArticolo) == false)
                        {
                            // IDArticolo uses the same Int16 width as the article IDs parsed in
                            // tblArticoli.
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "IDArticolo"));
                        }
                        if (Byte.TryParse(r["IDVersioneSW"].ToString(), out tmp_IDVersioneSW) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "IDVersioneSW"));
                        }
                        // The dates come after the three key checks. A row with a bad IDVersioneSW
                        // is reported as FIELD:IDVersioneSW before its dates are examined.
                        if (DateTime.TryParse(r["DataIns"].ToString(), out tmp_DataIns) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataIns"));
                        }
                        if (DateTime.TryParse(r["DataMod"].ToString(), out tmp_DataMod) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataMod"));
                        }
                        //----------------------------------------------------

                        DataStructure.tblVersioniMinimeSWArticoli tmp_tblVersioniMinimeSWArticoli = new DataStructure.tblVersioniMinimeSWArticoli();

                        // Dati
                        tmp_tblVersioniMinimeSWArticoli.ID = tmp_ID;
                        // The article and version IDs are stored as parsed, with no check that
                        // they match any row copied from tblArticoli or tblVersioniSW.
                        tmp_tblVersioniMinimeSWArticoli.IDArticolo = tmp_IDArticolo;
                        tmp_tblVersioniMinimeSWArticoli.IDVersioneSW = tmp_IDVersioneSW;
                        tmp_tblVersioniMinimeSWArticoli.VersioneMin = tmp_VersioneMin;
                        tmp_tblVersioniMinimeSWArticoli.DataIns = tmp_DataIns;
                        tmp_tblVersioniMinimeSWArticoli.DataMod = tmp_DataMod;

                        // Salva il record nell'array locale
                        old_data.tblVersioniMinimeSWArticoli.Add(tmp_tblVersioniMinimeSWArticoli);

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // Each rejected link row is counted once and the loop moves on.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali = righe_lette_totali + righe_lette;
                righe_errate_totali = righe_errate_totali + righe_errate;
            }
            
            // Installers are read whole. Claims keep IDInstallatore as read, without looking it up
            // in these rows.
            TABELLA = "tblInstallatori";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            com = new SqlCeCommand(String.Format("SELECT * FROM {0}" , TABELLA), con_db);
            r = null;
            try
            {
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (r.Read())
                {
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        Int32 tmp_ID = 0;
                        // UserName, Password, Descrizione, EMail and Telefono are copied as text
                        // with no format check. An empty column gives an empty string.
                        String tmp_UserName = r["UserName"].ToString();
                        String tmp_Password = r["Password"].ToString();
                        String tmp_Descrizione = r["Descrizione"].ToString();
                        String tmp_EMail = r["EMail"].ToString();
                        String tmp_Telefono = r["Telefono"].ToString();
                        // Stato is a non-nullable Int32, so a kept installer always has a numeric
                        // state.
                        Int32 tmp_Stato = 0;

                        // The ID check comes first, so an installer with both a bad ID and a bad
                        // Stato is counted once.
                        if (Int32.TryParse(r["ID"].ToString(), out tmp_ID) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        // Stato is required. A row without a number here is rejected.
                        if (Int32.TryParse(r["Stato"].ToString(), out tmp_Stato) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        //----------------------------------------------------

                        DataStructure.tblInstallatori tmp_tblInstallatori = new DataStructure.tblInstallatori();

                        // Dati
                        tmp_tblInstallatori.ID = tmp_ID;
                        // The credentials are copied into the record unchanged, like the other
                        // text fields.
                        tmp_tblInstallatori.UserName = tmp_UserName;
                        tmp_tblInstallatori.Password = tmp_Password;
                        tmp_tblInstallatori.Descrizione = tmp_Descrizione;
                        tmp_tblInstallatori.EMail = tmp_EMail;
                        tmp_tblInstallatori.Telefono = tmp_Telefono;
                        tmp_tblInstallatori.Stato = tmp_Stato;

                        // Salva il record nell'array locale
                        old_data.tblInstallatori.Add(tmp_tblInstallatori);

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // A rejected installer is traced and counted. Its text fields are not
                        // included in the trace.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali = righe_lette_totali + righe_lette;
                righe_errate_totali = righe_errate_totali + righe_errate;
            }

            // Comma-separated IDs of the claims actually added to old_data. A row that fails to
            // parse adds no ID, so its dependent rows are filtered out with it.
            String righe_IDPratiche_copiate = String.Empty;

            TABELLA = "tblPratiche";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            // Only claims whose IDStatoPratica is not 3 are read. The IDs of the claims copied
            // here set the filter for tblStoricoStatiPratica, tblSistemi and
            // tblArticoliInstallati, so this table must be read before them.
            com = new SqlCeCommand(String.Format("SELECT * FROM {0} WHERE IDStatoPratica NOT IN (3)" , TABELLA), con_db);
            // r is reset here as in every block, so a failed claim query cannot reuse the
            // tblInstallatori reader. If this query fails, the ID list stays empty.
            r = null;
            try
            {
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                // From this table on, a rejected row also changes what later tables read, because
                // only copied claims contribute IDs to the filter.
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (r.Read())
                {
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        Int32 tmp_ID = 0;
                        // NumeroPratica is text, so the claim number is copied as stored, leading
                        // zeros included.
                        String tmp_NumeroPratica = r["NumeroPratica"].ToString();
                        Int32 tmp_IDInstallatore = 0;
                        String tmp_DescCliente = r["DescCliente"].ToString();
                        // IDTipologiaPratica is parsed as Byte, the same type tblTipologiePratica
                        // uses for its own ID.
                        Byte tmp_IDTipologiaPratica = 0;
                        // tmp_int, tmp_float, tmp_byte, tmp_short and tmp_DateTime are parse
                        // buffers shared by several optional fields. Each nullable is set only
                        // when its own parse succeeds, so a failed parse never inherits the
                        // previous field's value.
                        Int32 tmp_int = 0;
                        Int32? tmp_Odometro = null;
                        // Shared Int16 buffer for the four position fields below. Each value is
                        // copied out only when its own parse succeeds.
                        Int16 tmp_capienaza_serbatoio = 0;
                        Int16? tmp_PosInstX = null;
                        Int16? tmp_PosInstY = null;
                        Int16? tmp_PosInstGPSX = null;
                        Int16? tmp_PosInstGPSY = null;
                        Int32? tmp_CapacitaSerbatoio = null;
                        // The reader indexer returns DBNull, not null, for an empty column, so in
                        // practice this gives an empty string.
                        String tmp_Targa = (r["Targa"] != null) ? r["Targa"].ToString() : null;
                        String tmp_Telaio = (r["Telaio"] != null) ? r["Telaio"].ToString() : null;
                        // The query already excludes one state value, so any other state that fits
                        // a Byte can arrive here.
                        Byte tmp_IDStatoPratica = 0;
                        DateTime tmp_DataStato = DateTime.MinValue;
                        String tmp_ColoreVeicolo = r["ColoreVeicolo"].ToString();
                        Int32 tmp_IDCategoria = 0;
                        String tmp_DescCategoria = r["DescCategoria"].ToString();
                        Int32 tmp_IDMarca = 0;
                        String tmp_DescMarca = r["DescMarca"].ToString();
                        Int32 tmp_IDModello = 0;
                        String tmp_DescModello = r["DescModello"].ToString();
                        Int32 tmp_IDMotorizzazione = 0;
                        String tmp_DescMotorizzazione = r["DescMotorizzazione"].ToString();
                        Int32 tmp_IDCodiceVeicolo = 0;
                        String tmp_DescCodiceVeicolo = r["DescCodiceVeicolo"].ToString();
                        Int32 tmp_IDLinea = 0;
                        String tmp_DescLinea = r["DescLinea"].ToString();
                        Int32 tmp_IDPeriodo = 0;
                        String tmp_DescPeriodo = r["DescPeriodo"].ToString();
                        float tmp_float = 0;
                        float? tmp_AccGX = null;
                        float? tmp_AccGY = null;
                        float? tmp_AccGZ = null;
                        Byte tmp_byte = 0;
                        Byte? tmp_IDAngoloInstallazione = null;
                        // IDEsito is parsed as Int32 into a nullable and copied to the record's
                        // IDEsito.
                        Int32? tmp_IDEsito_tmp = null;
                        String tmp_DescrizioneEsito = r["DescrizioneEsito"].ToString();
                        String tmp_CodicePratica = r["CodicePratica"].ToString();
                        String tmp_NoteCollaudo = r["NoteCollaudo"].ToString();
                        String tmp_DescrizioneInstallazione = r["DescrizioneInstallazione"].ToString();
                        String tmp_TemplateConfigurazioneCompleto = r["TemplateConfigurazioneCompleto"].ToString();
                        String tmp_TemplateConfigurazioneParziale = r["TemplateConfigurazioneParziale"].ToString();
                        Int16 tmp_short = 0;
                        Int16? tmp_AccAsseInvalido = null;
                        DateTime tmp_DataAutorizzazionePratica = DateTime.MinValue;
                        DateTime tmp_DataScadenzaPratica = DateTime.MinValue;
                        String tmp_DocumentazioneInstallazione = r["DocumentazioneInstallazione"].ToString();
                        String tmp_NumeroOrdine = r["NumeroOrdine"].ToString();
                        String tmp_CodicePacchettoOrdine = r["CodicePacchettoOrdine"].ToString();
                        DateTime tmp_DateTime = DateTime.MinValue;
                        DateTime? tmp_DataFineCollaudo = null;
                        String tmp_PDFCollaudo = r["PDFCollaudo"].ToString();
                        String tmp_TemplateConfigurazioneTBUSInput = r["TemplateConfigurazioneTBUSInput"].ToString();
                        String tmp_TemplateConfigurazioneTBUSOutput = r["TemplateConfigurazioneTBUSOutput"].ToString();
                        // tmp_IDVersioneSW_tmp is a Byte buffer kept for IDVersioneSW alone.
                        // tmp_byte serves the other optional Byte fields.
                        Byte tmp_IDVersioneSW_tmp = 0;
                        Byte? tmp_IDVersioneSW = null;
                        float? tmp_ConsumoUrbano = null;
                        float? tmp_ConsumoExtraurbano = null;
                        float? tmp_ConsumoMisto = null;
                        Byte? tmp_IDTipoCarburante = null;
                        Byte? tmp_SNSbloccati = null;
                        Byte? tmp_TargaBloccata = null;
                        Byte? tmp_DatiConsumiInseribili = null;
                        DateTime tmp_DataIns = DateTime.MinValue;
                        DateTime tmp_DataMod = DateTime.MinValue;

                        // Required claim fields: ID, IDInstallatore, IDTipologiaPratica,
                        // IDStatoPratica, DataStato, the vehicle IDs, both authorisation dates,
                        // DataIns and DataMod.
                        if (Int32.TryParse(r["ID"].ToString(), out tmp_ID) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        // The required checks run in the order they appear, and the first failure
                        // ends the row. The optional parses in between never reject a claim.
                        if (Int32.TryParse(r["IDInstallatore"].ToString(), out tmp_IDInstallatore) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        if (Byte.TryParse(r["IDTipologiaPratica"].ToString(), out tmp_IDTipologiaPratica) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        // An odometer value that does not parse leaves Odometro null, and the row
                        // is kept.
                        if (Int32.TryParse(r["Odometro"].ToString(), out tmp_int))
                        {
                            tmp_Odometro = tmp_int;
                        }
                        // Int16 holds -32768 to 32767. A position of 40000 fails to parse, so
                        // PosInstX stays null and the claim is kept.
                        if (Int16.TryParse(r["PosInstX"].ToString(), out tmp_capienaza_serbatoio))
                        {
                            tmp_PosInstX = tmp_capienaza_serbatoio;
                        }
                        if (Int16.TryParse(r["PosInstY"].ToString(), out tmp_capienaza_serbatoio))
                        {
                            tmp_PosInstY = tmp_capienaza_serbatoio;
                        }
                        if (Int16.TryParse(r["PosInstGPSX"].ToString(), out tmp_capienaza_serbatoio))
                        {
                            tmp_PosInstGPSX = tmp_capienaza_serbatoio;
                        }
                        if (Int16.TryParse(r["PosInstGPSY"].ToString(), out tmp_capienaza_serbatoio))
                        {
                            tmp_PosInstGPSY = tmp_capienaza_serbatoio;
                        }
                        // CapacitaSerbatoio reuses tmp_int after Odometro. If this parse fails,
                        // the field stays null even though tmp_int was set back to 0.
                        if (Int32.TryParse(r["CapacitaSerbatoio"].ToString(), out tmp_int))
                        {
                            tmp_CapacitaSerbatoio = tmp_int;
                        }
                        if (Byte.TryParse(r["IDStatoPratica"].ToString(), out tmp_IDStatoPratica) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        // DataStato is required, unlike DataFineCollaudo further down. An empty
                        // status date rejects the whole claim.
                        if (DateTime.TryParse(r["DataStato"].ToString(), out tmp_DataStato) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataIns"));
                        }
                        // The seven vehicle IDs that follow are each Int32 and each required.
                        // Their Desc columns are copied as text without any check.
                        if (Int32.TryParse(r["IDCategoria"].ToString(), out tmp_IDCategoria) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        if (Int32.TryParse(r["IDMarca"].ToString(), out tmp_IDMarca) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        if (Int32.TryParse(r["IDModello"].ToString(), out tmp_IDModello) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        if (Int32.TryParse(r["IDMotorizzazione"].ToString(), out tmp_IDMotorizzazione) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        if (Int32.TryParse(r["IDCodiceVeicolo"].ToString(), out tmp_IDCodiceVeicolo) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        if (Int32.TryParse(r["IDLinea"].ToString(), out tmp_IDLinea) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        if (Int32.TryParse(r["IDPeriodo"].ToString(), out tmp_IDPeriodo) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        // float.TryParse uses the current culture, so the decimal separator in the
                        // text must match it, or the value stays null.
                        if (float.TryParse(r["AccGX"].ToString(), out tmp_float))
                        {
                            tmp_AccGX = tmp_float;
                        }
                        if (float.TryParse(r["AccGY"].ToString(), out tmp_float))
                        {
                            tmp_AccGY = tmp_float;
                        }
                        if (float.TryParse(r["AccGZ"].ToString(), out tmp_float))
                        {
                            tmp_AccGZ = tmp_float;
                        }
                        // IDAngoloInstallazione must fit a Byte. A value such as 300 leaves it
                        // null and the claim is kept.
                        if (Byte.TryParse(r["IDAngoloInstallazione"].ToString(), out tmp_byte))
                        {
                            tmp_IDAngoloInstallazione = tmp_byte;
                        }
                        if (Int32.TryParse(r["IDEsito"].ToString(), out tmp_int))
                        {
                            tmp_IDEsito_tmp = tmp_int;
                        }
                        // AccAsseInvalido is an optional Int16, parsed through tmp_short.
                        if (Int16.TryParse(r["AccAsseInvalido"].ToString(), out tmp_short))
                        {
                            tmp_AccAsseInvalido = tmp_short;
                        }
                        // Both authorisation dates are required. An empty DataScadenzaPratica
                        // rejects the claim, and the later tables then read none of the rows tied
                        // to its ID.
                        if (DateTime.TryParse(r["DataAutorizzazionePratica"].ToString(), out tmp_DataAutorizzazionePratica) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataIns"));
                        }
                        if (DateTime.TryParse(r["DataScadenzaPratica"].ToString(), out tmp_DataScadenzaPratica) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataIns"));
                        }
                        // DataFineCollaudo is optional. If it doesn't parse it stays null.
                        if (DateTime.TryParse(r["DataFineCollaudo"].ToString(), out tmp_DateTime))
                        {
                            tmp_DataFineCollaudo = tmp_DateTime;
                        }
                        // IDVersioneSW is optional and must fit a Byte (0 to 255) to be kept.
                        if (Byte.TryParse(r["IDVersioneSW"].ToString(), out tmp_IDVersioneSW_tmp))
                        {
                            tmp_IDVersioneSW = tmp_IDVersioneSW_tmp;
                        }
                        // The consumption values share tmp_float with the acceleration fields. The
                        // text comes from ToString under the same culture that float.TryParse
                        // uses, so a numeric column round-trips.
                        if (float.TryParse(r["ConsumoUrbano"].ToString(), out tmp_float))
                        {
                            tmp_ConsumoUrbano = tmp_float;
                        }
                        if (float.TryParse(r["ConsumoExtraurbano"].ToString(), out tmp_float))
                        {
                            tmp_ConsumoExtraurbano = tmp_float;
                        }
                        if (float.TryParse(r["ConsumoMisto"].ToString(), out tmp_float))
                        {
                            tmp_ConsumoMisto = tmp_float;
                        }
                        // The four optional Byte fields below share tmp_byte. Each is set only
                        // when its own parse succeeds.
                        if (Byte.TryParse(r["IDTipoCarburante"].ToString(), out tmp_byte))
                        {
                            tmp_IDTipoCarburante = tmp_byte;
                        }
                        if (Byte.TryParse(r["SNSbloccati"].ToString(), out tmp_byte))
                        {
                            tmp_SNSbloccati = tmp_byte;
                        }
                        if (Byte.TryParse(r["TargaBloccata"].ToString(), out tmp_byte))
                        {
                            tmp_TargaBloccata = tmp_byte;
                        }
                        if (Byte.TryParse(r["DatiConsumiInseribili"].ToString(), out tmp_byte))
                        {
                            tmp_DatiConsumiInseribili = tmp_byte;
                        }
                        // DataIns and DataMod are the last required fields. A claim that passes
                        // every earlier check can still be rejected here.
                        if (DateTime.TryParse(r["DataIns"].ToString(), out tmp_DataIns) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataIns"));
                        }
                        if (DateTime.TryParse(r["DataMod"].ToString(), out tmp_DataMod) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataMod"));
                        }
                        //----------------------------------------------------

                        DataStructure.tblPratiche tmp_tblPratiche = new DataStructure.tblPratiche();

                        // Dati
                        tmp_tblPratiche.ID = tmp_ID;
                        tmp_tblPratiche.NumeroPratica = tmp_NumeroPratica;
                        tmp_tblPratiche.IDInstallatore = tmp_IDInstallatore;
                        tmp_tblPratiche.DescCliente = tmp_DescCliente;
                        tmp_tblPratiche.IDTipologiaPratica = tmp_IDTipologiaPratica;
                        tmp_tblPratiche.Odometro = tmp_Odometro;
                        tmp_tblPratiche.PosInstX = tmp_PosInstX;
                        tmp_tblPratiche.PosInstY = tmp_PosInstY;
                        tmp_tblPratiche.PosInstGPSX = tmp_PosInstGPSX;
                        tmp_tblPratiche.PosInstGPSY = tmp_PosInstGPSY;
                        tmp_tblPratiche.CapacitaSerbatoio = tmp_CapacitaSerbatoio;
                        tmp_tblPratiche.Targa = tmp_Targa;
                        tmp_tblPratiche.Telaio = tmp_Telaio;
                        tmp_tblPratiche.IDStatoPratica = tmp_IDStatoPratica;
                        tmp_tblPratiche.DataStato = tmp_DataStato;
                        tmp_tblPratiche.ColoreVeicolo = tmp_ColoreVeicolo;
                        tmp_tblPratiche.IDCategoria = tmp_IDCategoria;
                        tmp_tblPratiche.DescCategoria = tmp_DescCategoria;
                        tmp_tblPratiche.IDMarca = tmp_IDMarca;
                        tmp_tblPratiche.DescMarca = tmp_DescMarca;
                        tmp_tblPratiche.IDModello = tmp_IDModello;
                        tmp_tblPratiche.DescModello = tmp_DescModello;
                        tmp_tblPratiche.IDMotorizzazione = tmp_IDMotorizzazione;
                        tmp_tblPratiche.DescMotorizzazione = tmp_DescMotorizzazione;
                        tmp_tblPratiche.IDCodiceVeicolo = tmp_IDCodiceVeicolo;
                        tmp_tblPratiche.DescCodiceVeicolo = tmp_DescCodiceVeicolo;
                        tmp_tblPratiche.IDLinea = tmp_IDLinea;
                        tmp_tblPratiche.DescLinea = tmp_DescLinea;
                        tmp_tblPratiche.IDPeriodo = tmp_IDPeriodo;
                        tmp_tblPratiche.DescPeriodo = tmp_DescPeriodo;
                        tmp_tblPratiche.AccGX = tmp_AccGX;
                        tmp_tblPratiche.AccGY = tmp_AccGY;
                        tmp_tblPratiche.AccGZ = tmp_AccGZ;
                        tmp_tblPratiche.IDAngoloInstallazione = tmp_IDAngoloInstallazione;
                        tmp_tblPratiche.IDEsito = tmp_IDEsito_tmp;
                        tmp_tblPratiche.DescrizioneEsito = tmp_DescrizioneEsito;
                        tmp_tblPratiche.CodicePratica = tmp_CodicePratica;
                        tmp_tblPratiche.NoteCollaudo = tmp_NoteCollaudo;
                        tmp_tblPratiche.DescrizioneInstallazione = tmp_DescrizioneInstallazione;
                        tmp_tblPratiche.TemplateConfigurazioneCompleto = tmp_TemplateConfigurazioneCompleto;
                        tmp_tblPratiche.TemplateConfigurazioneParziale = tmp_TemplateConfigurazioneParziale;
                        tmp_tblPratiche.AccAsseInvalido = tmp_AccAsseInvalido;
                        tmp_tblPratiche.DataAutorizzazionePratica = tmp_DataAutorizzazionePratica;
                        tmp_tblPratiche.DataScadenzaPratica = tmp_DataScadenzaPratica;
                        tmp_tblPratiche.DocumentazioneInstallazione = tmp_DocumentazioneInstallazione;
                        tmp_tblPratiche.NumeroOrdine = tmp_NumeroOrdine;
                        tmp_tblPratiche.CodicePacchettoOrdine = tmp_CodicePacchettoOrdine;
                        tmp_tblPratiche.DataFineCollaudo = tmp_DataFineCollaudo;
                        tmp_tblPratiche.PDFCollaudo = tmp_PDFCollaudo;
                        tmp_tblPratiche.TemplateConfigurazioneTBUSInput = tmp_TemplateConfigurazioneTBUSInput;
                        tmp_tblPratiche.TemplateConfigurazioneTBUSOutput = tmp_TemplateConfigurazioneTBUSOutput;
                        // IDVersioneSW is either the Byte parsed earlier or null.
                        tmp_tblPratiche.IDVersioneSW = tmp_IDVersioneSW;
                        tmp_tblPratiche.ConsumoUrbano = tmp_ConsumoUrbano;
                        tmp_tblPratiche.ConsumoExtraurbano = tmp_ConsumoExtraurbano;
                        tmp_tblPratiche.ConsumoMisto = tmp_ConsumoMisto;
                        tmp_tblPratiche.IDTipoCarburante = tmp_IDTipoCarburante;
                        tmp_tblPratiche.SNSbloccati = tmp_SNSbloccati;
                        tmp_tblPratiche.TargaBloccata = tmp_TargaBloccata;
                        tmp_tblPratiche.DatiConsumiInseribili = tmp_DatiConsumiInseribili;
                        tmp_tblPratiche.DataIns = tmp_DataIns;
                        tmp_tblPratiche.DataMod = tmp_DataMod;

                        // Salva il record nell'array locale
                        old_data.tblPratiche.Add(tmp_tblPratiche);

                        // Salva l'ID della pratica 
                        righe_IDPratiche_copiate = righe_IDPratiche_copiate == String.Empty ? tmp_tblPratiche.ID.ToString() : righe_IDPratiche_copiate + "," + tmp_tblPratiche.ID.ToString();

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // The row position in the trace counts only the claims the filtered query
                        // returned, not every row of tblPratiche.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                // These totals include only the claims in states the query selected. Rows in the
                // excluded state count neither as read nor as errors.
                righe_lette_totali = righe_lette_totali + righe_lette;
                righe_errate_totali = righe_errate_totali + righe_errate;
            }

            // Turns the copied claim IDs into an IN clause, e.g. IDs 4, 7 and 9 give " WHERE
            // IDPratica IN (4,7,9)". The IDs are integers from Int32.TryParse, so only digits, a
            // minus sign and commas go into the SQL text.
            String tmp_where_IDPratica_IN = righe_IDPratiche_copiate == String.Empty ? "" : String.Format(" WHERE IDPratica IN ({0})", righe_IDPratiche_copiate);
            // When no claim was copied, the filter is an empty string. This query and the other
            // claim-dependent ones then have no WHERE clause and read every row of their table.
            TABELLA = "tblStoricoStatiPratica";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            // The state history is read for the copied claims only.
            com = new SqlCeCommand(String.Format("SELECT * FROM {0}" + tmp_where_IDPratica_IN, TABELLA), con_db);
            r = null;
            try
            {
                // A query failure here skips the history only. Systems and articles still use the
                // same claim filter and are attempted below.
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (r.Read())
                {
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        Int32 tmp_ID = 0;
                        Int32 tmp_IDPratica = 0;
                        // IDStatoPratica in the history is a Byte, the same type as in tblPratiche
                        // and tblStatiPratica.
                        Byte tmp_IDStatoPratica = 0;
                        DateTime tmp_DataIns = DateTime.MinValue;
                        // Note is copied as text. ID, IDPratica, IDStatoPratica and DataIns are
                        // required.
                        String tmp_Note = r["Note"].ToString();

                        if (Int32.TryParse(r["ID"].ToString(), out tmp_ID) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        // IDPratica is required even though the query filtered on it. The value is
                        // parsed from the row and stored as read.
                        if (Int32.TryParse(r["IDPratica"].ToString(), out tmp_IDPratica) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        if (Byte.TryParse(r["IDStatoPratica"].ToString(), out tmp_IDStatoPratica) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        if (DateTime.TryParse(r["DataIns"].ToString(), out tmp_DataIns) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataIns"));
                        }
                        //----------------------------------------------------

                        DataStructure.tblStoricoStatiPratica tmp_tblStoricoStatiPratica = new DataStructure.tblStoricoStatiPratica();

                        // Dati da copiare
                        tmp_tblStoricoStatiPratica.ID = tmp_ID;
                        tmp_tblStoricoStatiPratica.IDPratica = tmp_IDPratica;
                        tmp_tblStoricoStatiPratica.IDStatoPratica = tmp_IDStatoPratica;
                        tmp_tblStoricoStatiPratica.DataIns = tmp_DataIns;
                        // Note is copied last and as text. An empty note is kept as an empty
                        // string.
                        tmp_tblStoricoStatiPratica.Note = tmp_Note;

                        // Salva il record nell'array locale
                        old_data.tblStoricoStatiPratica.Add(tmp_tblStoricoStatiPratica);

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // A rejected history row does not remove its claim. The claim was copied
                        // in the block above and stays in old_data.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali = righe_lette_totali + righe_lette;
                righe_errate_totali = righe_errate_totali + righe_errate;
            }

            // Collects the IDs of the copied systems. tblStatiParametri is filtered by these IDs,
            // so tblSistemi must be read before it.
            String righe_IDSistemi_copiati = String.Empty;

            // Systems must be read before tblStatiParametri, because the IDs collected in this
            // block become its filter.
            TABELLA = "tblSistemi";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            // Systems are read for the copied claims only, using the claim filter built above.
            com = new SqlCeCommand(String.Format("SELECT * FROM {0}" + tmp_where_IDPratica_IN, TABELLA), con_db);
            r = null;
            try
            {
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (r.Read())
                {
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        Int32 tmp_ID = 0;
                        // The configuration columns from Sistema through CFG are taken as text
                        // with no parsing, so their content is copied unchanged.
                        String tmp_Sistema = r["Sistema"].ToString();
                        String tmp_Impianto = r["Impianto"].ToString();
                        String tmp_Variante = r["Variante"].ToString();
                        String tmp_CP5 = r["CP5"].ToString();
                        String tmp_CFG_Errori = r["CFG_Errori"].ToString();
                        String tmp_CFG_Timing = r["CFG_Timing"].ToString();
                        String tmp_Delay = r["Delay"].ToString();
                        String tmp_Batch = r["Batch"].ToString();
                        String tmp_DIA_Timing = r["DIA_Timing"].ToString();
                        String tmp_MAP = r["MAP"].ToString();
                        String tmp_CFG = r["CFG"].ToString();
                        Int32 tmp_IDPratica = 0;
                        // VersioneDiagnosi is kept as text beside the optional numeric
                        // IDVersioneDiagnosi. The two are not compared.
                        String tmp_VersioneDiagnosi = r["VersioneDiagnosi"].ToString();
                        Int32 tmp_IDVersioneDiagnosi_tmp = 0;
                        Int32? tmp_IDVersioneDiagnosi = null;
                        DateTime tmp_DataIns = DateTime.MinValue;
                        DateTime tmp_DataMod = DateTime.MinValue;
                        // FLAG_INIT is text. IDEsito in this table is an optional Byte, unlike the
                        // Int32 IDEsito of tblPratiche.
                        String tmp_FLAG_INIT = r["FLAG_INIT"].ToString();
                        Byte tmp_byte = 0;
                        Byte? tmp_IDEsito = null;
                        String tmp_DescrizioneEsito = r["DescrizioneEsito"].ToString();
                        String tmp_CodErrore = r["CodErrore"].ToString();

                        if (Int32.TryParse(r["ID"].ToString(), out tmp_ID) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        // IDPratica is required here too. A system whose IDPratica does not parse
                        // is rejected and adds no ID to the system list.
                        if (Int32.TryParse(r["IDPratica"].ToString(), out tmp_IDPratica) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        // IDVersioneDiagnosi is optional and stays null if it does not parse.
                        if (Int32.TryParse(r["IDVersioneDiagnosi"].ToString(), out tmp_IDVersioneDiagnosi_tmp))
                        {
                            tmp_IDVersioneDiagnosi = tmp_IDVersioneDiagnosi_tmp;
                        }
                        // The dates are required, while the diagnosis version before them and the
                        // outcome after them are optional.
                        if (DateTime.TryParse(r["DataIns"].ToString(), out tmp_DataIns) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataIns"));
                        }
                        if (DateTime.TryParse(r["DataMod"].ToString(), out tmp_DataMod) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataMod"));
                        }
                        // IDEsito is optional and must fit a Byte.
                        if (Byte.TryParse(r["IDEsito"].ToString(), out tmp_byte))
                        {
                            tmp_IDEsito = tmp_byte;
                        }
                        //----------------------------------------------------

                        DataStructure.tblSistemi tmp_tblSistemi = new DataStructure.tblSistemi();

                        // Dati da copiare
                        tmp_tblSistemi.ID = tmp_ID;
                        // Every text column of the system row is copied exactly as ToString gave
                        // it.
                        tmp_tblSistemi.Sistema = tmp_Sistema;
                        tmp_tblSistemi.Impianto = tmp_Impianto;
                        tmp_tblSistemi.Variante = tmp_Variante;
                        tmp_tblSistemi.CP5 = tmp_CP5;
                        tmp_tblSistemi.CFG_Errori = tmp_CFG_Errori;
                        tmp_tblSistemi.CFG_Timing = tmp_CFG_Timing;
                        tmp_tblSistemi.Delay = tmp_Delay;
                        tmp_tblSistemi.Batch = tmp_Batch;
                        tmp_tblSistemi.DIA_Timing = tmp_DIA_Timing;
                        tmp_tblSistemi.MAP = tmp_MAP;
                        tmp_tblSistemi.CFG = tmp_CFG;
                        tmp_tblSistemi.IDPratica = tmp_IDPratica;
                        tmp_tblSistemi.VersioneDiagnosi = tmp_VersioneDiagnosi;
                        tmp_tblSistemi.IDVersioneDiagnosi = tmp_IDVersioneDiagnosi;
                        tmp_tblSistemi.DataIns = tmp_DataIns;
                        tmp_tblSistemi.DataMod = tmp_DataMod;
                        tmp_tblSistemi.FLAG_INIT = tmp_FLAG_INIT;
                        tmp_tblSistemi.IDEsito = tmp_IDEsito;
                        tmp_tblSistemi.DescrizioneEsito = tmp_DescrizioneEsito;
                        tmp_tblSistemi.CodErrore = tmp_CodErrore;
                        // Nuovi campi
                        tmp_tblSistemi.FLAG_INIT = tmp_FLAG_INIT;
                        tmp_tblSistemi.IDEsito = tmp_IDEsito;
                        tmp_tblSistemi.DescrizioneEsito = tmp_DescrizioneEsito;
                        tmp_tblSistemi.CodErrore = tmp_CodErrore;

                        // Salva il record nell'array locale
                        old_data.tblSistemi.Add(tmp_tblSistemi);

                        // Salva l'ID del sistema 
                        righe_IDSistemi_copiati = righe_IDSistemi_copiati == String.Empty ? tmp_tblSistemi.ID.ToString() : righe_IDSistemi_copiati + "," + tmp_tblSistemi.ID.ToString();

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // A rejected system adds no ID to the system list, so its parameter states
                        // are not read in the next block.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                // The system IDs collected in this block are turned into the IDSistema filter just
                // below.
                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali = righe_lette_totali + righe_lette;
                righe_errate_totali = righe_errate_totali + righe_errate;
            }

            // Builds the IDSistema filter from the systems copied above, in the same form as the
            // claim filter.
            String tmp_where_IDSistema_IN = righe_IDSistemi_copiati == String.Empty ? "" : String.Format(" WHERE IDSistema IN ({0})", righe_IDSistemi_copiati);
            // Only the parameter states of copied systems are read. When no system was copied, the
            // filter is empty and the query reads every row.
            TABELLA = "tblStatiParametri";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            // Parameter states are read for the copied systems only.
            com = new SqlCeCommand(String.Format("SELECT * FROM {0}" + tmp_where_IDSistema_IN, TABELLA), con_db);
            r = null;
            try
            {
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (r.Read())
                {
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        Byte tmp_byte = 0;
                        Int32 tmp_ID = 0;
                        Int32 tmp_IDSistema = 0;
                        Int32 tmp_IDVoce = 0;
                        // Tipo is a required Byte. Low and Hi are text, and they are neither
                        // parsed nor compared with each other.
                        Byte tmp_Tipo = 0;
                        // DBNull is not null, so Low and Hi get an empty string when the column
                        // is empty.
                        String tmp_Low = (r["Low"] != null) ? r["Low"].ToString() : null;
                        String tmp_Hi = (r["Hi"] != null) ? r["Hi"].ToString() : null;
                        Byte? tmp_Mapped = null;
                        DateTime tmp_DataIns = DateTime.MinValue;
                        DateTime tmp_DataMod = DateTime.MinValue;

                        if (Int32.TryParse(r["ID"].ToString(), out tmp_ID) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        // IDSistema is required and stored as parsed from the row, independently
                        // of the filter that selected the row.
                        if (Int32.TryParse(r["IDSistema"].ToString(), out tmp_IDSistema) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "IDSistema"));
                        }
                        if (Int32.TryParse(r["IDVoce"].ToString(), out tmp_IDVoce) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "IDVoce"));
                        }
                        if (Byte.TryParse(r["Tipo"].ToString(), out tmp_Tipo) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "Tipo"));
                        }
                        // Mapped is optional. Tipo is required and must fit a Byte.
                        if (Byte.TryParse(r["Mapped"].ToString(), out tmp_byte))
                        {
                            tmp_Mapped = tmp_byte;
                        }
                        if (DateTime.TryParse(r["DataIns"].ToString(), out tmp_DataIns) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataIns"));
                        }
                        if (DateTime.TryParse(r["DataMod"].ToString(), out tmp_DataMod) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataMod"));
                        }
                        //----------------------------------------------------

                        DataStructure.tblStatiParametri tmp_tblStatiParametri = new DataStructure.tblStatiParametri();

                        // Dati da copiare
                        tmp_tblStatiParametri.ID = tmp_ID;
                        // Mapped is copied as a nullable, so a parameter with no mapping value is
                        // kept with Mapped null.
                        tmp_tblStatiParametri.IDSistema = tmp_IDSistema;
                        tmp_tblStatiParametri.IDVoce = tmp_IDVoce;
                        tmp_tblStatiParametri.Tipo = tmp_Tipo;
                        tmp_tblStatiParametri.Low = tmp_Low;
                        tmp_tblStatiParametri.Hi = tmp_Hi;
                        tmp_tblStatiParametri.Mapped = tmp_Mapped;
                        tmp_tblStatiParametri.DataIns = tmp_DataIns;
                        tmp_tblStatiParametri.DataMod = tmp_DataMod;

                        // Salva il record nell'array locale
                        old_data.tblStatiParametri.Add(tmp_tblStatiParametri);

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // A rejected parameter state only costs its own row. Its system stays in
                        // old_data.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali = righe_lette_totali + righe_lette;
                righe_errate_totali = righe_errate_totali + righe_errate;
            }

            // Collects the IDs of the copied installed articles. tblCollaudi is filtered by these
            // IDs, so tblArticoliInstallati must be read before it.
            String righe_IDArticoloInstallato_copiati = String.Empty;

            // Installed articles must be read before tblCollaudi, because the IDs collected here
            // become its filter.
            TABELLA = "tblArticoliInstallati";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            // Installed articles are read for the copied claims only.
            com = new SqlCeCommand(String.Format("SELECT * FROM {0}" + tmp_where_IDPratica_IN, TABELLA), con_db);
            r = null;
            try
            {
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (r.Read())
                {
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        DateTime tmp_DataIns = DateTime.MinValue;
                        DateTime tmp_DataMod = DateTime.MinValue;
                        Int32 tmp_ID = 0;
                        // IDArticolo is Int16, the same width as the ID parsed in tblArticoli.
                        Int16 tmp_IDArticolo = 0;
                        Int32 tmp_IDPratica = 0;
                        // NSerie and VersioneFW are copied as text with no check.
                        String tmp_NSerie = r["NSerie"].ToString();
                        String tmp_VersioneFW = r["VersioneFW"].ToString();

                        if (Int32.TryParse(r["ID"].ToString(), out tmp_ID) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        if (Int16.TryParse(r["IDArticolo"].ToString(), out tmp_IDArticolo) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "IDArticolo"));
                        }
                        // IDPratica is required and stored as read, like the claim IDs in the
                        // other dependent tables.
                        if (Int32.TryParse(r["IDPratica"].ToString(), out tmp_IDPratica) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "IDPratica"));
                        }
                        if (DateTime.TryParse(r["DataIns"].ToString(), out tmp_DataIns) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataIns"));
                        }
                        if (DateTime.TryParse(r["DataMod"].ToString(), out tmp_DataMod) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "DataMod"));
                        }
                        //----------------------------------------------------

                        DataStructure.tblArticoliInstallati tmp_tblArticoliInstallati = new DataStructure.tblArticoliInstallati();

                        // Dati da copiare
                        tmp_tblArticoliInstallati.ID = tmp_ID;
                        // Only the ID of a kept row is added to the installed-article list, after
                        // the record is added to old_data.
                        tmp_tblArticoliInstallati.IDPratica = tmp_IDPratica;
                        tmp_tblArticoliInstallati.IDArticolo = tmp_IDArticolo;
                        tmp_tblArticoliInstallati.NSerie = tmp_NSerie;
                        tmp_tblArticoliInstallati.VersioneFW = tmp_VersioneFW;
                        tmp_tblArticoliInstallati.DataIns = tmp_DataIns;
                        tmp_tblArticoliInstallati.DataMod = tmp_DataMod;

                        // Salva il record nell'array locale
                        old_data.tblArticoliInstallati.Add(tmp_tblArticoliInstallati);

                        // Salva l'ID dell'articolo installato 
                        righe_IDArticoloInstallato_copiati = righe_IDArticoloInstallato_copiati == String.Empty ? tmp_tblArticoliInstallati.ID.ToString() : righe_IDArticoloInstallato_copiati + "," + tmp_tblArticoliInstallati.ID.ToString();

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // A rejected installed article adds no ID to the list, so its tests in
                        // tblCollaudi are not read.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali = righe_lette_totali + righe_lette;
                righe_errate_totali = righe_errate_totali + righe_errate;
            }

            // Builds the IDArticoloInstallato filter that the tblCollaudi query uses further down.
            String tmp_where_IDArticoloInstallato_IN = righe_IDArticoloInstallato_copiati == String.Empty ? "" : String.Format(" WHERE IDArticoloInstallato IN ({0})", righe_IDArticoloInstallato_copiati);
            // This table is read between tblArticoliInstallati and tblCollaudi. It uses the claim
            // filter and leaves the installed-article filter built above unchanged.
            TABELLA = "tblArticoliPratiche";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            // Uses the claim filter, the same as the other tables that depend on claims.
            com = new SqlCeCommand(String.Format("SELECT * FROM {0}" + tmp_where_IDPratica_IN, TABELLA), con_db);
            r = null;
            try
            {
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (r.Read())
                {
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        Int16 tmp_int16 = 0;
                        Int32 tmp_ID = 0;
                        Int16 tmp_IDArticolo = 0;
                        Int32 tmp_IDPratica = 0;
                        // Quantita is a nullable Int16. A quantity of 0 is kept as 0, which is
                        // distinct from a missing quantity, which stays null.
                        Int16? tmp_Quantita = null;
                        String tmp_NSerie = r["NSerie"].ToString();
                        // MACAddress and NSerie are copied as text without any format check.
                        String tmp_MACAddress = r["MACAddress"].ToString();

                        if (Int32.TryParse(r["ID"].ToString(), out tmp_ID) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        if (Int16.TryParse(r["IDArticolo"].ToString(), out tmp_IDArticolo) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "IDArticolo"));
                        }
                        // Three fields are required here: ID, IDArticolo and IDPratica. Quantita,
                        // NSerie and MACAddress never reject a row.
                        if (Int32.TryParse(r["IDPratica"].ToString(), out tmp_IDPratica) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "IDPratica"));
                        }
                        // Quantita is optional and stays null if it does not parse.
                        if (Int16.TryParse(r["Quantita"].ToString(), out tmp_int16))
                        {
                            tmp_Quantita = tmp_int16;
                        }
                        //----------------------------------------------------

                        DataStructure.tblArticoliPratiche tmp_tblArticoliPratiche = new DataStructure.tblArticoliPratiche();

                        // Dati da copiare
                        tmp_tblArticoliPratiche.ID = tmp_ID;
                        // This table reads no dates, so the record gets none.
                        tmp_tblArticoliPratiche.IDPratica = tmp_IDPratica;
                        tmp_tblArticoliPratiche.IDArticolo = tmp_IDArticolo;
                        tmp_tblArticoliPratiche.Quantita = tmp_Quantita;
                        tmp_tblArticoliPratiche.NSerie = tmp_NSerie;
                        tmp_tblArticoliPratiche.MACAddress = tmp_MACAddress;

                        // Salva il record nell'array locale
                        old_data.tblArticoliPratiche.Add(tmp_tblArticoliPratiche);

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // A rejected claim article is counted here and affects no later block,
                        // because no ID list is built from this table.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                righe_lette_totali = righe_lette_totali + righe_lette;
                righe_errate_totali = righe_errate_totali + righe_errate;
            }

            // This is the last table. After it, the ref totals hold the sums for every table whose
            // query ran.
            TABELLA = "tblCollaudi";
            Program.Tracer_Trace_Information("Start copying data from " + TABELLA);
            // Reads the tests that belong to the installed articles copied above.
            com = new SqlCeCommand(String.Format("SELECT * FROM {0}" + tmp_where_IDArticoloInstallato_IN, TABELLA), con_db);
            r = null;
            try
            {
                r = com.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.Tracer_Trace_Error(ex.Message);
            }
            if (r != null)
            {
                righe = 0;
                righe_lette = 0;
                righe_errate = 0;
                while (r.Read())
                {
                    try
                    {
                        // Incremento delle righe totali
                        righe++;

                        // Inizializzazione delle variaibli per la decodifica------
                        Byte tmp_byte = 0;
                        Int32 tmp_int = 0;
                        DateTime tmp_DateTime = DateTime.MinValue;
                        Int32 tmp_ID = 0;
                        Int16 tmp_IDArticoloInstallato = 0;
                        // Esito, Durata and Ordine are optional. A value that does not fit its
                        // type leaves the field null; for example, an Ordine of 300 is outside the
                        // Byte range.
                        Byte? tmp_Esito = null;
                        Int32? tmp_Durata = null;
                        String tmp_Descrizione = r["Descrizione"].ToString();
                        Byte? tmp_Ordine = null;
                        // Both dates are nullable in this table. A date that does not parse stays
                        // null and does not reject the row.
                        DateTime? tmp_DataIns = null;
                        DateTime? tmp_DataMod = null;

                        // Only ID and IDArticoloInstallato can reject a test row. Every other
                        // field falls back to null or to its text.
                        if (Int32.TryParse(r["ID"].ToString(), out tmp_ID) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "ID"));
                        }
                        // IDArticoloInstallato is read as Int16 here, so a value outside -32768 to
                        // 32767 rejects the row.
                        if (Int16.TryParse(r["IDArticoloInstallato"].ToString(), out tmp_IDArticoloInstallato) == false)
                        {
                            throw new Exception(String.Format("ROWS:{0} ; FIELD:{1}", righe, "IDArticoloInstallato"));
                        }
                        if (Byte.TryParse(r["Esito"].ToString(), out tmp_byte))
                        {
                            tmp_Esito = tmp_byte;
                        }
                        if (Int32.TryParse(r["Durata"].ToString(), out tmp_int))
                        {
                            tmp_Durata = tmp_int;
                        }
                        if (Byte.TryParse(r["Ordine"].ToString(), out tmp_byte))
                        {
                            tmp_Ordine = tmp_byte;
                        }
                        // Both dates go through tmp_DateTime and are copied into the nullables
                        // only on success, so a test row with no dates is kept with both null.
                        if (DateTime.TryParse(r["DataIns"].ToString(), out tmp_DateTime))
                        {
                            tmp_DataIns = tmp_DateTime;
                        }
                        if (DateTime.TryParse(r["DataMod"].ToString(), out tmp_DateTime))
                        {
                            tmp_DataMod = tmp_DateTime;
                        }
                        //----------------------------------------------------

                        DataStructure.tblCollaudi tmp_tblCollaudi = new DataStructure.tblCollaudi();

                        // Dati da copiare
                        tmp_tblCollaudi.ID = tmp_ID;
                        // The installed-article ID is stored as the Int16 parsed above, even
                        // though the list that filtered the query was built from Int32 IDs.
                        tmp_tblCollaudi.IDArticoloInstallato = tmp_IDArticoloInstallato;
                        tmp_tblCollaudi.Esito = tmp_Esito;
                        tmp_tblCollaudi.Durata = tmp_Durata;
                        tmp_tblCollaudi.Ordine = tmp_Ordine;
                        tmp_tblCollaudi.Descrizione = tmp_Descrizione;
                        tmp_tblCollaudi.DataIns = tmp_DataIns;
                        tmp_tblCollaudi.DataMod = tmp_DataMod;

                        // Salva il record nell'array locale
                        old_data.tblCollaudi.Add(tmp_tblCollaudi);

                        // Righe lette incremento
                        righe_lette++;

                    }
                    catch (Exception ex)
                    {
                        // A rejected test row is traced and counted. Its installed article stays
                        // in old_data.
                        Program.Tracer_Trace_Error(ex.Message);

                        // Riga errata incremento
                        righe_errate++;
                    }

                }

                Program.Tracer_Trace_Information(String.Format("Rows read:{0} ; Rows with errors:{1}", righe_lette, righe_errate));

                // After this final addition the method returns, with old_data and the two ref
                // totals holding what every block that ran has added.
                righe_lette_totali = righe_lette_totali + righe_lette;
                righe_errate_totali = righe_errate_totali + righe_errate;
            }
        }
    }
}
