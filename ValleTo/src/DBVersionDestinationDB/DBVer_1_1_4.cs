/*
 * Copies each table collection held in an OldData object into a SQL Server Compact database at
 * schema version 1.1.4, acting as one handler in a chain of version handlers. A caller first asks
 * CheckParameterService whether a destination version is 1.1.4, and on a match calls SetDataToDB
 * with an open connection. SetDataToDB processes twenty tables in a fixed order. For each table it
 * deletes all existing rows, then inserts one parameterized row per source record, and for some
 * tables it builds the column list per record so that optional columns with no value are left out.
 * A failing insert is logged with the record's key and counted while the loop moves on; the
 * per-table counts are logged and summed into the two ref totals.
 */
using System;
using System.Linq;
using SWVersion;
using Tracer = LogTracer.Tracer;
using System.Data.SqlServerCe;
using ValleTo.DataStructure;

#pragma warning disable 1591

namespace ValleTo.DBVersionDestinationDB
{
    /// <summary>
    /// Destination-database handler bound to schema 1.1.4. It accepts only that exact version and
    /// rewrites every table listed in SetDataToDB from the in-memory OldData.
    /// </summary>
    public class DBVer_1_1_4 : DBVersionDestinationDBServiceBase
    {
        /// <summary>
        /// Sets up the handler's chain link and the single version it answers to. Both fields are
        /// inherited from DBVersionDestinationDBServiceBase.
        /// </summary>
        public DBVer_1_1_4() : base()
        {
            // With nextService set to null, this instance has no successor, so nothing is
            // forwarded past it from here.
            this.nextService = null; // chain of responsibility
            // The version string is parsed once here and reused by every CheckParameterService
            // call as the fixed reference to compare against.
            this.db_version = new SWVersion.SWVersion("1.1.4");
        }

        /// <summary>
        /// Method for SetDataService
        /// </summary>
        /// <param name="db_version_processed">DB Version of destination</param>
        public override bool CheckParameterService(SWVersion.SWVersion db_version_processed)
        {
            // version to reference the class: 1.1.4
            if (SWVersion.SWVersion.ConfrontaVersioni(db_version, db_version_processed) == 0)
                return true;
            // Any nonzero comparison result gives false, so this handler matches exactly one
            // version and no range of versions.
            return false;
        }


        /// <summary>
        /// Saving logic for this version
        /// </summary>
        /// <param name="con_db">Connection to DB</param>
        /// <param name="old_data">Data retreived from origin DB</param>
        public override void SetDataToDB(SqlCeConnection con_db, OldData old_data, ref int righe_inserite_totali, ref int righe_errate_totali)
        {
            // Both totals are reset on entry, so any count the caller passed in is discarded.
            // After each table the per-table counts are added, making the final values the sums
            // over all twenty tables; for example, 9 inserted rows in tblLOG and 3 in tblLCID
            // leave righe_inserite_totali at 12.
            righe_inserite_totali = 0;
            righe_errate_totali = 0;

            // Per-table counters. They are reused for every table and set back to zero at the
            // start of each region, so each summary log line reports only that table.
            int righe_inserite = 0;
            int righe_errate = 0;

            // Holds the table currently being processed. It feeds the DELETE text, the INSERT text
            // and the log messages. Only the literal names assigned below ever go into the SQL.
            string nomeTabella = "";

            #region tblLOG
            // tblLOG is processed first. The regions run strictly in source order, and each table
            // is emptied just before its own inserts, not all tables up front.
            nomeTabella = "tblLOG";
            // Marks in the trace where this table's work begins, so the error lines that follow
            // can be tied to the table.
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;

            // svuota la tabella
            SqlCeCommand cmd3 = con_db.CreateCommand();
            // Removes every row of the table before the copy. This DELETE is outside any try
            // block: if it throws, SetDataToDB exits at once, the tables already done stay
            // refilled, and the remaining ones are left untouched with the totals only partly
            // summed.
            cmd3.CommandText = "DELETE FROM " + nomeTabella;
            cmd3.ExecuteNonQuery();

            // One insert per source record. An empty collection leaves the table empty, logs zero
            // for both counts and adds nothing to the totals.
            foreach (DataStructure.tblLOG  r in old_data.tblLOG)
            {
                // A new command for each record keeps the parameter collection from growing across
                // rows; each command carries exactly the parameters of its own record.
                SqlCeCommand cmd = con_db.CreateCommand();
                // The column list is built per record. IDInstallatore, DataIns and IDErrore appear
                // only when they have a value, and the VALUES list adds the matching placeholders
                // in the same order so columns and placeholders stay aligned. For example, with
                // IDInstallatore 5 and the other two empty, the text reads INSERT INTO tblLOG ( ID
                // ,IDInstallatore ,Descrizione ) VALUES( @ID ,@IDInstallatore ,@Descrizione ). The
                // omitted columns then take whatever the table itself gives them.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (   ID " + (r.IDInstallatore.HasValue ? " ,IDInstallatore " : "") + (r.DataIns.HasValue ? " ,DataIns " : "") + " ,Descrizione " +
                                          (r.IDErrore.HasValue ? " ,IDErrore " : "") + " ) VALUES(   @ID " + (r.IDInstallatore.HasValue ? " ,@IDInstallatore " : "") + (r.DataIns.HasValue ? " ,@DataIns " : "") + " ,@Descrizione " +
                                          (r.IDErrore.HasValue ? " ,@IDErrore " : "") + " )";

                // parametri per comando singolo
                SqlCeParameter param = null;
                // ID is always in the statement, so it is always given a value. It is also the key
                // written into any error line for this record.
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                param.Value = r.ID ;
                cmd.Parameters.Add(param);

                // The parameter is added even when the column was left out of the statement. In
                // that case it carries null and the SQL text does not refer to it.
                param = new SqlCeParameter("@IDInstallatore", System.Data.SqlDbType.Int);
                if (r.IDInstallatore.HasValue)
                    param.Value = r.IDInstallatore.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);

                // DataIns is typed DateTime and gets the nullable value itself when present. It is
                // optional in this table only because of the HasValue test in the SQL text above.
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                if (r.DataIns.HasValue)
                    param.Value = r.DataIns;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);

                // Descrizione is always in the column list, whatever r.Descrizione holds.
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Descrizione;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDErrore", System.Data.SqlDbType.NVarChar);
                if (r.IDErrore.HasValue)
                    param.Value = r.IDErrore.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                // Only the execution sits in the try block. An exception raised there affects only
                // this record: it is logged and counted, and the loop goes on with the next
                // record.
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    // A zero affected-row count is turned into an exception so that it goes
                    // through the same log-and-count path as a database error.
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    // Adds the number of rows the statement reports as affected, which is one for
                    // a single-row insert. The summary therefore counts database rows, not loop
                    // passes.
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    // Logs the record's key with the exception text, for example ID:7;error:No row
                    // inserted. Because the text comes from e.Message, the database's own error
                    // wording is kept.
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.ID, e.Message));
                    // Each failing record counts as exactly one error, whatever caused it.
                    righe_errate += 1;
                }
            }

            // Summary for this table. With 10 source records of which 1 fails, it reads New rows:9
            // ; Rows with errors:1.
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            // Folds this table's counts into the ref totals before the counters are reset for the
            // next table.
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;
            #endregion tblLOG


            #region tblLCID
            // Second table. All of its columns are always sent, so the INSERT text is the same for
            // every record.
            nomeTabella = "tblLCID";
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;
 
           // svuota la tabella
            SqlCeCommand cmd5 = con_db.CreateCommand();
            // Same clear-then-fill pattern. A failure here escapes the method just as for tblLOG.
            cmd5.CommandText = "DELETE FROM " + nomeTabella;
            cmd5.ExecuteNonQuery();

            // Iterates the LCID records from the source data. An empty list leaves the table
            // empty.
            foreach (DataStructure.tblLCID r in old_data.tblLCID)
            {
                SqlCeCommand cmd = con_db.CreateCommand();
                // Fixed column list: no value test decides which columns appear, so each of the
                // six parameters below is referenced by the statement.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (   LCID  ,Lingua  ,Descrizione  ,CultureInfo  ,DataIns  ,DataMod  ) VALUES(   @LCID  ,@Lingua  ,@Descrizione  ,@CultureInfo  ,@DataIns  ,@DataMod  )";

                SqlCeParameter param = null;
                // LCID is sent as SmallInt and serves as this table's key. tblTraduzioni_LCID
                // sends its LCID column with the same type.
                param = new SqlCeParameter("@LCID", System.Data.SqlDbType.SmallInt);
                param.Value = r.LCID  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Lingua", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Lingua  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Descrizione  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@CultureInfo", System.Data.SqlDbType.NVarChar);
                    param.Value = r.CultureInfo  ;
                cmd.Parameters.Add(param);
                
                // DataIns and DataMod are assigned as they stand, with no HasValue test; both
                // columns always appear in the statement.
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataIns;
                cmd.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataMod;
                cmd.Parameters.Add(param);
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    // This table's insert has no ID column, so the error line reports the LCID
                    // value in the ID: slot.
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.LCID, e.Message));
                    righe_errate += 1;
                }
            }

            // Per-table summary, then the two totals are increased by the same counts.
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;
            #endregion tblLCID

            #region tblTraduzioni
            // Translation keys are processed after the language list and ahead of every table
            // below whose rows carry an IDTraduzione value.
            nomeTabella = "tblTraduzioni";
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;
 
           // svuota la tabella
            SqlCeCommand cmd9 = con_db.CreateCommand();
            // Clears the translation keys before the reload, so the table ends up holding only
            // what old_data.tblTraduzioni contains.
            cmd9.CommandText = "DELETE FROM " + nomeTabella;
            cmd9.ExecuteNonQuery();

            foreach (DataStructure.tblTraduzioni  r in old_data.tblTraduzioni)
            {
                SqlCeCommand cmd = con_db.CreateCommand();
                // Four fixed columns, so every record yields the same statement text.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (   ID  ,Descrizione  ,DataIns  ,DataMod  ) VALUES(   @ID  ,@Descrizione  ,@DataIns  ,@DataMod  )";

                SqlCeParameter param = null;
                // The key here is text, sent as NVarChar. The IDTraduzione values sent for later
                // tables use the same NVarChar type.
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.NVarChar);
                    param.Value = r.ID  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Descrizione  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataIns;
                cmd.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataMod;
                cmd.Parameters.Add(param);
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    // The textual ID goes straight into the error line, for example
                    // ID:abc;error:... for a key abc.
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.ID, e.Message));
                    righe_errate += 1;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;
            #endregion tblTraduzioni

            #region tblTraduzioni_LCID
            // Per-language rows: each record links an IDTraduzione to an LCID with its own
            // Descrizione.
            nomeTabella = "tblTraduzioni_LCID";
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;
 
           // svuota la tabella
            SqlCeCommand cmd11 = con_db.CreateCommand();
            // Emptied before refill, like every table in this method.
            cmd11.CommandText = "DELETE FROM " + nomeTabella;
            cmd11.ExecuteNonQuery();

            foreach (DataStructure.tblTraduzioni_LCID  r in old_data.tblTraduzioni_LCID)
            {
                SqlCeCommand cmd = con_db.CreateCommand();
                // All six columns are fixed. IDTraduzione and LCID carry the same types as the
                // keys of the two tables loaded just before.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (   ID  ,IDTraduzione  ,LCID  ,Descrizione  ,DataIns  ,DataMod  ) VALUES(   @ID  ,@IDTraduzione  ,@LCID  ,@Descrizione  ,@DataIns  ,@DataMod  )";

                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                    param.Value = r.ID  ;
                cmd.Parameters.Add(param);
                
                // Sent as NVarChar to match the text key of tblTraduzioni.
                param = new SqlCeParameter("@IDTraduzione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.IDTraduzione  ;
                cmd.Parameters.Add(param);
                
                // SmallInt, matching how the LCID key was sent for tblLCID.
                param = new SqlCeParameter("@LCID", System.Data.SqlDbType.SmallInt);
                    param.Value = r.LCID  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Descrizione  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataIns;
                cmd.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataMod;
                cmd.Parameters.Add(param);
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    // The error line reports this row's own Int ID, not the translation key or the
                    // LCID.
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.ID, e.Message));
                    righe_errate += 1;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;
            #endregion tblTraduzioni_LCID

            #region tblTipologiePratica
            // First of several lookup tables with the shape ID, Descrizione, IDTraduzione,
            // DataIns, DataMod.
            nomeTabella = "tblTipologiePratica";
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;
 
           // svuota la tabella
            SqlCeCommand cmd13 = con_db.CreateCommand();
            // The lookup table is fully replaced, so any IDs that are in the destination but not
            // in the source are gone afterwards.
            cmd13.CommandText = "DELETE FROM " + nomeTabella;
            cmd13.ExecuteNonQuery();

            foreach (DataStructure.tblTipologiePratica  r in old_data.tblTipologiePratica)
            {
                SqlCeCommand cmd = con_db.CreateCommand();
                // Fixed five-column insert; no column depends on the record's values.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (   ID  ,Descrizione  ,IDTraduzione  ,DataIns  ,DataMod  ) VALUES(   @ID  ,@Descrizione  ,@IDTraduzione  ,@DataIns  ,@DataMod  )";

                SqlCeParameter param = null;
                // TinyInt holds 0 to 255. tblPratiche sends its IDTipologiaPratica as TinyInt too.
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.TinyInt);
                    param.Value = r.ID  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Descrizione  ;
                cmd.Parameters.Add(param);
                
                // IDTraduzione is copied as text, with the same type the translation key used
                // above.
                param = new SqlCeParameter("@IDTraduzione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.IDTraduzione  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataIns;
                cmd.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataMod;
                cmd.Parameters.Add(param);
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.ID, e.Message));
                    righe_errate += 1;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;
            #endregion tblTipologiePratica

            #region tblStatiPratica
            // Same shape and types as tblTipologiePratica. tblPratiche and tblStoricoStatiPratica
            // send their IDStatoPratica values as TinyInt.
            nomeTabella = "tblStatiPratica";
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;
 
           // svuota la tabella
            SqlCeCommand cmd15 = con_db.CreateCommand();
            // Cleared before its inserts, just ahead of the loop over old_data.tblStatiPratica.
            cmd15.CommandText = "DELETE FROM " + nomeTabella;
            cmd15.ExecuteNonQuery();

            foreach (DataStructure.tblStatiPratica  r in old_data.tblStatiPratica)
            {
                SqlCeCommand cmd = con_db.CreateCommand();
                // Same fixed column list as the previous lookup table; only the table name
                // differs.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (   ID  ,Descrizione  ,IDTraduzione  ,DataIns  ,DataMod  ) VALUES(   @ID  ,@Descrizione  ,@IDTraduzione  ,@DataIns  ,@DataMod  )";

                SqlCeParameter param = null;
                // TinyInt key. tblPratiche and tblStoricoStatiPratica send IDStatoPratica with
                // this same type.
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.TinyInt);
                    param.Value = r.ID  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Descrizione  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDTraduzione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.IDTraduzione  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataIns;
                cmd.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataMod;
                cmd.Parameters.Add(param);
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.ID, e.Message));
                    righe_errate += 1;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;
            #endregion tblStatiPratica

            #region tblFamiglieArticoli
            // Article families are processed before tblArticoli, whose rows carry
            // IDFamigliaArticoli.
            nomeTabella = "tblFamiglieArticoli";
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;
 
           // svuota la tabella
            SqlCeCommand cmd17 = con_db.CreateCommand();
            // Removes all family rows before the copy from old_data.tblFamiglieArticoli.
            cmd17.CommandText = "DELETE FROM " + nomeTabella;
            cmd17.ExecuteNonQuery();

            foreach (DataStructure.tblFamiglieArticoli  r in old_data.tblFamiglieArticoli)
            {
                SqlCeCommand cmd = con_db.CreateCommand();
                // Fixed column list; unlike the two previous lookup tables, the key is sent as
                // Int.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (   ID  ,Descrizione  ,IDTraduzione  ,DataIns  ,DataMod  ) VALUES(   @ID  ,@Descrizione  ,@IDTraduzione  ,@DataIns  ,@DataMod  )";

                SqlCeParameter param = null;
                // Int key. tblArticoli sends IDFamigliaArticoli as Int as well.
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                    param.Value = r.ID  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Descrizione  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDTraduzione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.IDTraduzione  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataIns;
                cmd.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataMod;
                cmd.Parameters.Add(param);
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.ID, e.Message));
                    righe_errate += 1;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;
            #endregion tblFamiglieArticoli

            #region tblArticoli
            // Articles are processed after their families and before the tables that carry an
            // IDArticolo value.
            nomeTabella = "tblArticoli";
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;
 
           // svuota la tabella
            SqlCeCommand cmd19 = con_db.CreateCommand();
            // Clears the article table so that it ends up mirroring old_data.tblArticoli.
            cmd19.CommandText = "DELETE FROM " + nomeTabella;
            cmd19.ExecuteNonQuery();

            foreach (DataStructure.tblArticoli  r in old_data.tblArticoli)
            {
                SqlCeCommand cmd = con_db.CreateCommand();
                // Eight fixed columns. VersioneSWMinima is last in the column list even though its
                // parameter is added before the dates.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (   ID  ,CodiceArticolo  ,Descrizione  ,IDFamigliaArticoli  ,IDTraduzione  ,DataIns  ,DataMod  ,VersioneSWMinima  ) VALUES(   @ID  ,@CodiceArticolo  ,@Descrizione  ,@IDFamigliaArticoli  ,@IDTraduzione  ,@DataIns  ,@DataMod  ,@VersioneSWMinima  )";

                SqlCeParameter param = null;
                // SmallInt key. tblVersioniMinimeSWArticoli, tblArticoliInstallati and
                // tblArticoliPratiche all send IDArticolo as SmallInt.
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.SmallInt);
                    param.Value = r.ID  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@CodiceArticolo", System.Data.SqlDbType.NVarChar);
                    param.Value = r.CodiceArticolo  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Descrizione  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDFamigliaArticoli", System.Data.SqlDbType.Int);
                    param.Value = r.IDFamigliaArticoli  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDTraduzione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.IDTraduzione  ;
                cmd.Parameters.Add(param);
                
                // Parameters are matched by their @ names, so the order of the Add calls need not
                // follow the order of the columns.
                param = new SqlCeParameter("@VersioneSWMinima", System.Data.SqlDbType.NVarChar);
                    param.Value = r.VersioneSWMinima  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataIns;
                cmd.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataMod;
                cmd.Parameters.Add(param);
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    // The SmallInt ID is logged in the error line, so a failed article can be
                    // found in the source by that value.
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.ID, e.Message));
                    righe_errate += 1;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;
            #endregion tblArticoli

            #region tblCategorieVeicoli
            // Vehicle categories: the same five-column lookup shape, with an Int key.
            nomeTabella = "tblCategorieVeicoli";
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;
 
           // svuota la tabella
            SqlCeCommand cmd21 = con_db.CreateCommand();
            // The category table is emptied first, like the others.
            cmd21.CommandText = "DELETE FROM " + nomeTabella;
            cmd21.ExecuteNonQuery();

            foreach (DataStructure.tblCategorieVeicoli  r in old_data.tblCategorieVeicoli)
            {
                SqlCeCommand cmd = con_db.CreateCommand();
                // Fixed column list, identical to that of tblFamiglieArticoli.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (   ID  ,Descrizione  ,IDTraduzione  ,DataIns  ,DataMod  ) VALUES(   @ID  ,@Descrizione  ,@IDTraduzione  ,@DataIns  ,@DataMod  )";

                SqlCeParameter param = null;
                // Int key. tblPratiche sends IDCategoria as Int as well.
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                    param.Value = r.ID  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Descrizione  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDTraduzione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.IDTraduzione  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataIns;
                cmd.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataMod;
                cmd.Parameters.Add(param);
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.ID, e.Message));
                    righe_errate += 1;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;
            #endregion tblCategorieVeicoli

            #region tblVersioniDiagnosi
            // Diagnosis versions. tblSistemi later sends an optional IDVersioneDiagnosi as Int.
            nomeTabella = "tblVersioniDiagnosi";
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;
 
           // svuota la tabella
            SqlCeCommand cmd23 = con_db.CreateCommand();
            // Existing diagnosis-version rows are removed before the reload.
            cmd23.CommandText = "DELETE FROM " + nomeTabella;
            cmd23.ExecuteNonQuery();

            foreach (DataStructure.tblVersioniDiagnosi  r in old_data.tblVersioniDiagnosi)
            {
                SqlCeCommand cmd = con_db.CreateCommand();
                // Eight fixed columns. Path, Url, Utente and Password are copied as text exactly
                // as they arrive in the source record.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (   ID  ,Descrizione  ,Path  ,Url  ,Utente  ,Password  ,DataIns  ,DataMod  ) VALUES(   @ID  ,@Descrizione  ,@Path  ,@Url  ,@Utente  ,@Password  ,@DataIns  ,@DataMod  )";

                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                    param.Value = r.ID  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Descrizione  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Path", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Path  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Url", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Url  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Utente", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Utente  ;
                cmd.Parameters.Add(param);
                
                // The Password value is passed through unchanged; nothing in this method
                // transforms it.
                param = new SqlCeParameter("@Password", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Password  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataIns;
                cmd.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataMod;
                cmd.Parameters.Add(param);
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.ID, e.Message));
                    righe_errate += 1;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;
            #endregion tblVersioniDiagnosi

            #region tblVersioniSW
            // Software versions, with a TinyInt key. tblPratiche compares its IDVersioneSW against
            // this key type.
            nomeTabella = "tblVersioniSW";
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;
 
           // svuota la tabella
            SqlCeCommand cmd25 = con_db.CreateCommand();
            // Clears the software-version list before the copy.
            cmd25.CommandText = "DELETE FROM " + nomeTabella;
            cmd25.ExecuteNonQuery();

            foreach (DataStructure.tblVersioniSW  r in old_data.tblVersioniSW)
            {
                SqlCeCommand cmd = con_db.CreateCommand();
                // Four fixed columns: ID, Descrizione and the two dates.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (   ID  ,Descrizione  ,DataIns  ,DataMod  ) VALUES(   @ID  ,@Descrizione  ,@DataIns  ,@DataMod  )";

                SqlCeParameter param = null;
                // TinyInt range 0 to 255. IDVersioneSW is sent with the same type in
                // tblVersioniMinimeSWArticoli and tblPratiche.
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.TinyInt);
                    param.Value = r.ID  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Descrizione  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataIns;
                cmd.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataMod;
                cmd.Parameters.Add(param);
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.ID, e.Message));
                    righe_errate += 1;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;
            #endregion tblVersioniSW

            #region tblVersioniMinimeSWArticoli
            // Minimum software version per article and software version, processed after both
            // tblArticoli and tblVersioniSW.
            nomeTabella = "tblVersioniMinimeSWArticoli";
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;
 
           // svuota la tabella
            SqlCeCommand cmd27 = con_db.CreateCommand();
            // Emptied just before its own inserts, after the two tables whose keys its rows carry
            // have been refilled.
            cmd27.CommandText = "DELETE FROM " + nomeTabella;
            cmd27.ExecuteNonQuery();

            foreach (DataStructure.tblVersioniMinimeSWArticoli  r in old_data.tblVersioniMinimeSWArticoli)
            {
                SqlCeCommand cmd = con_db.CreateCommand();
                // Six fixed columns. VersioneMin is text, while the two links are numeric.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (   ID  ,IDArticolo  ,IDVersioneSW  ,VersioneMin  ,DataIns  ,DataMod  ) VALUES(   @ID  ,@IDArticolo  ,@IDVersioneSW  ,@VersioneMin  ,@DataIns  ,@DataMod  )";

                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.SmallInt);
                    param.Value = r.ID  ;
                cmd.Parameters.Add(param);
                
                // SmallInt and TinyInt, the same types used for the keys of tblArticoli and
                // tblVersioniSW.
                param = new SqlCeParameter("@IDArticolo", System.Data.SqlDbType.SmallInt);
                    param.Value = r.IDArticolo  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDVersioneSW", System.Data.SqlDbType.TinyInt);
                    param.Value = r.IDVersioneSW  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@VersioneMin", System.Data.SqlDbType.NVarChar);
                    param.Value = r.VersioneMin  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataIns;
                cmd.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataMod;
                cmd.Parameters.Add(param);
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.ID, e.Message));
                    righe_errate += 1;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;
            #endregion tblVersioniMinimeSWArticoli


            #region tblInstallatori
            // Installers. tblLOG and tblPratiche send IDInstallatore as Int, the same type as this
            // key.
            nomeTabella = "tblInstallatori";
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;
 
           // svuota la tabella
            SqlCeCommand cmd29 = con_db.CreateCommand();
            // All installer rows are deleted before the reload.
            cmd29.CommandText = "DELETE FROM " + nomeTabella;
            cmd29.ExecuteNonQuery();

            foreach (DataStructure.tblInstallatori  r in old_data.tblInstallatori)
            {
                SqlCeCommand cmd = con_db.CreateCommand();
                // Seven fixed columns and no DataIns or DataMod, so the dates are not copied for
                // this table.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (   ID  ,UserName  ,Password  ,Descrizione  ,EMail  ,Telefono  ,Stato  ) VALUES(   @ID  ,@UserName  ,@Password  ,@Descrizione  ,@EMail  ,@Telefono  ,@Stato  )";

                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                    param.Value = r.ID  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@UserName", System.Data.SqlDbType.NVarChar);
                    param.Value = r.UserName  ;
                cmd.Parameters.Add(param);
                
                // Password is copied as text from the source record, without any change.
                param = new SqlCeParameter("@Password", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Password  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Descrizione  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@EMail", System.Data.SqlDbType.NVarChar);
                    param.Value = r.EMail  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Telefono", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Telefono  ;
                cmd.Parameters.Add(param);
                
                // Stato is sent as Int exactly as stored in the source.
                param = new SqlCeParameter("@Stato", System.Data.SqlDbType.Int);
                    param.Value = r.Stato  ;
                cmd.Parameters.Add(param);
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.ID, e.Message));
                    righe_errate += 1;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;
            #endregion tblInstallatori


            #region tblPratiche
            // The largest table. Its rows carry IDs for most of the lookup tables loaded above.
            nomeTabella = "tblPratiche";
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;
 
           // svuota la tabella
            SqlCeCommand cmd31 = con_db.CreateCommand();
            // Removes every row before the per-record inserts below.
            cmd31.CommandText = "DELETE FROM " + nomeTabella;
            cmd31.ExecuteNonQuery();

            foreach (DataStructure.tblPratiche  r in old_data.tblPratiche)
            {
                SqlCeCommand cmd = con_db.CreateCommand();
                // Three kinds of column are mixed here: fixed columns always present, nullable
                // numbers and dates included only when HasValue is true, and Targa and Telaio
                // included only when not null. Each optional fragment appears in the same position
                // in both lists. For example, with only Odometro and Targa set, the lists gain
                // ,Odometro ,Targa and ,@Odometro ,@Targa, and every other optional column is left
                // out.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (  ID  ,NumeroPratica  ,DataIns  ,DataMod  ,IDInstallatore  ,DescCliente  ,IDTipologiaPratica " +
                                          (r.Odometro.HasValue ? " ,Odometro " : "") + (r.PosInstX.HasValue ? " ,PosInstX " : "") + (r.PosInstY.HasValue ? " ,PosInstY " : "") +
                                          (r.PosInstGPSX.HasValue ? " ,PosInstGPSX " : "") + (r.PosInstGPSY.HasValue ? " ,PosInstGPSY " : "") + (r.CapacitaSerbatoio.HasValue ? " ,CapacitaSerbatoio " : "") +
                                          (r.Targa != null ? " ,Targa " : "") + (r.Telaio != null ? " ,Telaio " : "") + " ,IDStatoPratica  ,DataStato  ,ColoreVeicolo  ,IDCategoria  ,DescCategoria  ,IDMarca  ,DescMarca  ,IDModello  ,DescModello  ,IDMotorizzazione  ,DescMotorizzazione  ,IDCodiceVeicolo  ,DescCodiceVeicolo  ,IDLinea  ,DescLinea  ,IDPeriodo  ,DescPeriodo " +
                                          (r.AccGX.HasValue ? " ,AccGX " : "") + (r.AccGY.HasValue ? " ,AccGY " : "") + (r.AccGZ.HasValue ? " ,AccGZ " : "") + (r.IDAngoloInstallazione.HasValue ? " ,IDAngoloInstallazione " : "") +
                                          (r.IDEsito.HasValue ? " ,IDEsito " : "") + " ,DescrizioneEsito  ,CodicePratica  ,NoteCollaudo  ,DescrizioneInstallazione  ,TemplateConfigurazioneCompleto  ,TemplateConfigurazioneParziale " +
                                          (r.AccAsseInvalido.HasValue ? " ,AccAsseInvalido " : "") + " ,DataAutorizzazionePratica  ,DataScadenzaPratica  ,DocumentazioneInstallazione  ,NumeroOrdine  ,CodicePacchettoOrdine " +
                                          (r.DataFineCollaudo.HasValue ? " ,DataFineCollaudo " : "") + " ,PDFCollaudo  ,TemplateConfigurazioneTBUSInput  ,TemplateConfigurazioneTBUSOutput " +
                                          (r.IDVersioneSW.HasValue ? " ,IDVersioneSW " : "") + (r.ConsumoUrbano.HasValue ? " ,ConsumoUrbano " : "") + (r.ConsumoExtraurbano.HasValue ? " ,ConsumoExtraurbano " : "") +
                                          (r.ConsumoMisto.HasValue ? " ,ConsumoMisto " : "") + (r.IDTipoCarburante.HasValue ? " ,IDTipoCarburante " : "") + " ,SNSbloccati  ,TargaBloccata  ,DatiConsumiInseribili  ,RichiestaOdometro  ) VALUES(  @ID  ,@NumeroPratica  ,@DataIns  ,@DataMod  ,@IDInstallatore  ,@DescCliente  ,@IDTipologiaPratica " +
                                          (r.Odometro.HasValue ? " ,@Odometro " : "") + (r.PosInstX.HasValue ? " ,@PosInstX " : "") + (r.PosInstY.HasValue ? " ,@PosInstY " : "") +
                                          (r.PosInstGPSX.HasValue ? " ,@PosInstGPSX " : "") + (r.PosInstGPSY.HasValue ? " ,@PosInstGPSY " : "") + (r.CapacitaSerbatoio.HasValue ? " ,@CapacitaSerbatoio " : "") +
                                          (r.Targa != null ? " ,@Targa " : "") + (r.Telaio != null ? " ,@Telaio " : "") + " ,@IDStatoPratica  ,@DataStato  ,@ColoreVeicolo  ,@IDCategoria  ,@DescCategoria  ,@IDMarca  ,@DescMarca  ,@IDModello  ,@DescModello  ,@IDMotorizzazione  ,@DescMotorizzazione  ,@IDCodiceVeicolo  ,@DescCodiceVeicolo  ,@IDLinea  ,@DescLinea  ,@IDPeriodo  ,@DescPeriodo " +
                                          (r.AccGX.HasValue ? " ,@AccGX " : "") + (r.AccGY.HasValue ? " ,@AccGY " : "") + (r.AccGZ.HasValue ? " ,@AccGZ " : "") + (r.IDAngoloInstallazione.HasValue ? " ,@IDAngoloInstallazione " : "") +
                                          (r.IDEsito.HasValue ? " ,@IDEsito " : "") + " ,@DescrizioneEsito  ,@CodicePratica  ,@NoteCollaudo  ,@DescrizioneInstallazione  ,@TemplateConfigurazioneCompleto  ,@TemplateConfigurazioneParziale " +
                                          (r.AccAsseInvalido.HasValue ? " ,@AccAsseInvalido " : "") + " ,@DataAutorizzazionePratica  ,@DataScadenzaPratica  ,@DocumentazioneInstallazione  ,@NumeroOrdine  ,@CodicePacchettoOrdine " +
                                          (r.DataFineCollaudo.HasValue ? " ,@DataFineCollaudo " : "") + " ,@PDFCollaudo  ,@TemplateConfigurazioneTBUSInput  ,@TemplateConfigurazioneTBUSOutput " +
                                          (r.IDVersioneSW.HasValue ? " ,@IDVersioneSW " : "") + (r.ConsumoUrbano.HasValue ? " ,@ConsumoUrbano " : "") + (r.ConsumoExtraurbano.HasValue ? " ,@ConsumoExtraurbano " : "") +
                                          (r.ConsumoMisto.HasValue ? " ,@ConsumoMisto " : "") + (r.IDTipoCarburante.HasValue ? " ,@IDTipoCarburante " : "") + " ,@SNSbloccati  ,@TargaBloccata  ,@DatiConsumiInseribili  ,@RichiestaOdometro  )";

                SqlCeParameter param = null;
                // The first seven parameters match columns that are always present, so each
                // carries the record's value as it stands.
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                    param.Value = r.ID  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@NumeroPratica", System.Data.SqlDbType.NVarChar);
                    param.Value = r.NumeroPratica  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataIns;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataMod;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDInstallatore", System.Data.SqlDbType.Int);
                    param.Value = r.IDInstallatore  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DescCliente", System.Data.SqlDbType.NVarChar);
                    param.Value = r.DescCliente  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDTipologiaPratica", System.Data.SqlDbType.TinyInt);
                    param.Value = r.IDTipologiaPratica  ;
                cmd.Parameters.Add(param);
                
                // Each optional numeric follows the same rule: the value when HasValue is true,
                // otherwise null, and in that case the column is also absent from the statement.
                param = new SqlCeParameter("@Odometro", System.Data.SqlDbType.Int);
                if (r.Odometro.HasValue)
                    param.Value = r.Odometro.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                // The position fields are sent as SmallInt, so each value must fit that type when
                // one is present.
                param = new SqlCeParameter("@PosInstX", System.Data.SqlDbType.SmallInt);
                if (r.PosInstX.HasValue)
                    param.Value = r.PosInstX.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@PosInstY", System.Data.SqlDbType.SmallInt);
                if (r.PosInstY.HasValue)
                    param.Value = r.PosInstY.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@PosInstGPSX", System.Data.SqlDbType.SmallInt);
                if (r.PosInstGPSX.HasValue)
                    param.Value = r.PosInstGPSX.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@PosInstGPSY", System.Data.SqlDbType.SmallInt);
                if (r.PosInstGPSY.HasValue)
                    param.Value = r.PosInstGPSY.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@CapacitaSerbatoio", System.Data.SqlDbType.Int);
                if (r.CapacitaSerbatoio.HasValue)
                    param.Value = r.CapacitaSerbatoio.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                // Targa is assigned with no test. When it is null the column and placeholder were
                // left out above, so the null parameter goes unused.
                param = new SqlCeParameter("@Targa", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Targa  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Telaio", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Telaio  ;
                cmd.Parameters.Add(param);
                
                // From here up to DescPeriodo, every column is always in the statement, so each
                // receives the record's value as it is.
                param = new SqlCeParameter("@IDStatoPratica", System.Data.SqlDbType.TinyInt);
                    param.Value = r.IDStatoPratica  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DataStato", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataStato;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@ColoreVeicolo", System.Data.SqlDbType.NVarChar);
                    param.Value = r.ColoreVeicolo  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDCategoria", System.Data.SqlDbType.Int);
                    param.Value = r.IDCategoria  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DescCategoria", System.Data.SqlDbType.NVarChar);
                    param.Value = r.DescCategoria  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDMarca", System.Data.SqlDbType.Int);
                    param.Value = r.IDMarca  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DescMarca", System.Data.SqlDbType.NVarChar);
                    param.Value = r.DescMarca  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDModello", System.Data.SqlDbType.Int);
                    param.Value = r.IDModello  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DescModello", System.Data.SqlDbType.NVarChar);
                    param.Value = r.DescModello  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDMotorizzazione", System.Data.SqlDbType.Int);
                    param.Value = r.IDMotorizzazione  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DescMotorizzazione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.DescMotorizzazione  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDCodiceVeicolo", System.Data.SqlDbType.Int);
                    param.Value = r.IDCodiceVeicolo  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DescCodiceVeicolo", System.Data.SqlDbType.NVarChar);
                    param.Value = r.DescCodiceVeicolo  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDLinea", System.Data.SqlDbType.Int);
                    param.Value = r.IDLinea  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DescLinea", System.Data.SqlDbType.NVarChar);
                    param.Value = r.DescLinea  ;
                cmd.Parameters.Add(param);
                param = new SqlCeParameter("@IDPeriodo", System.Data.SqlDbType.Int);
                    param.Value = r.IDPeriodo  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DescPeriodo", System.Data.SqlDbType.NVarChar);
                    param.Value = r.DescPeriodo  ;
                cmd.Parameters.Add(param);
                
                // The three acceleration values go as Float, each optional on its own.
                param = new SqlCeParameter("@AccGX", System.Data.SqlDbType.Float);
                if (r.AccGX.HasValue)
                    param.Value = r.AccGX.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@AccGY", System.Data.SqlDbType.Float);
                if (r.AccGY.HasValue)
                    param.Value = r.AccGY.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@AccGZ", System.Data.SqlDbType.Float);
                if (r.AccGZ.HasValue)
                    param.Value = r.AccGZ.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDAngoloInstallazione", System.Data.SqlDbType.TinyInt);
                if (r.IDAngoloInstallazione.HasValue)
                    param.Value = r.IDAngoloInstallazione.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDEsito", System.Data.SqlDbType.Int);
                if (r.IDEsito.HasValue)
                    param.Value = r.IDEsito.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DescrizioneEsito", System.Data.SqlDbType.NVarChar);
                    param.Value = r.DescrizioneEsito  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@CodicePratica", System.Data.SqlDbType.NVarChar);
                    param.Value = r.CodicePratica  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@NoteCollaudo", System.Data.SqlDbType.NVarChar);
                    param.Value = r.NoteCollaudo  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DescrizioneInstallazione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.DescrizioneInstallazione  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@TemplateConfigurazioneCompleto", System.Data.SqlDbType.NVarChar);
                    param.Value = r.TemplateConfigurazioneCompleto  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@TemplateConfigurazioneParziale", System.Data.SqlDbType.NVarChar);
                    param.Value = r.TemplateConfigurazioneParziale  ;
                cmd.Parameters.Add(param);
                
                // AccAsseInvalido is optional and SmallInt; it is left out of the insert when it
                // has no value.
                param = new SqlCeParameter("@AccAsseInvalido", System.Data.SqlDbType.SmallInt);
                if (r.AccAsseInvalido.HasValue)
                    param.Value = r.AccAsseInvalido.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DataAutorizzazionePratica", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataAutorizzazionePratica;
                cmd.Parameters.Add(param);
                param = new SqlCeParameter("@DataScadenzaPratica", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataScadenzaPratica;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DocumentazioneInstallazione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.DocumentazioneInstallazione  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@NumeroOrdine", System.Data.SqlDbType.NVarChar);
                    param.Value = r.NumeroOrdine  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@CodicePacchettoOrdine", System.Data.SqlDbType.NVarChar);
                    param.Value = r.CodicePacchettoOrdine  ;
                cmd.Parameters.Add(param);
                
                // DataFineCollaudo is the only optional date in this table. DataStato,
                // DataAutorizzazionePratica and DataScadenzaPratica are always sent.
                param = new SqlCeParameter("@DataFineCollaudo", System.Data.SqlDbType.DateTime);
                if (r.DataFineCollaudo.HasValue)
                    param.Value = r.DataFineCollaudo.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@PDFCollaudo", System.Data.SqlDbType.NVarChar);
                    param.Value = r.PDFCollaudo  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@TemplateConfigurazioneTBUSInput", System.Data.SqlDbType.NVarChar);
                    param.Value = r.TemplateConfigurazioneTBUSInput  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@TemplateConfigurazioneTBUSOutput", System.Data.SqlDbType.NVarChar);
                    param.Value = r.TemplateConfigurazioneTBUSOutput  ;
                cmd.Parameters.Add(param);
                
                // IDVersioneSW is optional. It also drives the defaults for the four flag columns
                // below.
                param = new SqlCeParameter("@IDVersioneSW", System.Data.SqlDbType.TinyInt);
                if (r.IDVersioneSW.HasValue)
                    param.Value = r.IDVersioneSW.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@ConsumoUrbano", System.Data.SqlDbType.Float);
                if (r.ConsumoUrbano.HasValue)
                    param.Value = r.ConsumoUrbano.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@ConsumoExtraurbano", System.Data.SqlDbType.Float);
                if (r.ConsumoExtraurbano.HasValue)
                    param.Value = r.ConsumoExtraurbano.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@ConsumoMisto", System.Data.SqlDbType.Float);
                if (r.ConsumoMisto.HasValue)
                    param.Value = r.ConsumoMisto.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDTipoCarburante", System.Data.SqlDbType.TinyInt);
                if (r.IDTipoCarburante.HasValue)
                    param.Value = r.IDTipoCarburante.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                // SNSbloccati is always in the statement. When the source has no value it defaults
                // to 1 if IDVersioneSW is 4, and to 0 otherwise: with IDVersioneSW 4 it becomes 1,
                // and with 2 or no value it becomes 0. A value present in the source always wins.
                param = new SqlCeParameter("@SNSbloccati", System.Data.SqlDbType.TinyInt);
                if (r.SNSbloccati.HasValue)
                    param.Value = r.SNSbloccati.Value;
                else if (r.IDVersioneSW.HasValue && r.IDVersioneSW.Value == 4)
                    param.Value = 1;
                else
                    param.Value = 0;
                cmd.Parameters.Add(param);
                
                // Same default rule as SNSbloccati: 1 only when IDVersioneSW is exactly 4,
                // otherwise 0, unless the record carries its own value.
                param = new SqlCeParameter("@TargaBloccata", System.Data.SqlDbType.TinyInt);
                if (r.TargaBloccata.HasValue)
                    param.Value = r.TargaBloccata.Value;
                else if (r.IDVersioneSW.HasValue && r.IDVersioneSW.Value == 4)
                    param.Value = 1;
                else
                    param.Value = 0;
                cmd.Parameters.Add(param);
                
                // Same default rule again, so for a record with no values in the three flags and
                // IDVersioneSW 4, all three are stored as 1.
                param = new SqlCeParameter("@DatiConsumiInseribili", System.Data.SqlDbType.TinyInt);
                if (r.DatiConsumiInseribili.HasValue)
                    param.Value = r.DatiConsumiInseribili.Value;
                else if (r.IDVersioneSW.HasValue && r.IDVersioneSW.Value == 4)
                    param.Value = 1;
                else
                    param.Value = 0;
                cmd.Parameters.Add(param);
                                
                // This default is wider: any IDVersioneSW value gives 1, and only a missing
                // IDVersioneSW gives 0. For example, with IDVersioneSW 2 and no flag values,
                // RichiestaOdometro becomes 1 while the three flags above become 0.
                param = new SqlCeParameter("@RichiestaOdometro", System.Data.SqlDbType.TinyInt);
                if (r.RichiestaOdometro.HasValue)
                    param.Value = r.RichiestaOdometro.Value;
                else if (r.IDVersioneSW.HasValue)
                    param.Value = 1;
                else
                    param.Value = 0;
                cmd.Parameters.Add(param);
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    // The Int ID of the pratica is logged. Because the whole statement depends on
                    // the record, the same error text can come from different column sets.
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.ID, e.Message));
                    righe_errate += 1;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;
            #endregion tblPratiche

            #region tblStoricoStatiPratica
            // State history rows. They carry an IDPratica and an IDStatoPratica, sent with the
            // same types as those keys.
            nomeTabella = "tblStoricoStatiPratica";
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;
 
           // svuota la tabella
            SqlCeCommand cmd33 = con_db.CreateCommand();
            // Clears the history table before the copy from old_data.tblStoricoStatiPratica.
            cmd33.CommandText = "DELETE FROM " + nomeTabella;
            cmd33.ExecuteNonQuery();

            foreach (DataStructure.tblStoricoStatiPratica  r in old_data.tblStoricoStatiPratica)
            {
                SqlCeCommand cmd = con_db.CreateCommand();
                // Five fixed columns, with no DataMod.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (   ID  ,IDPratica  ,IDStatoPratica  ,DataIns  ,Note  ) VALUES(   @ID  ,@IDPratica  ,@IDStatoPratica  ,@DataIns  ,@Note  )";

                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                    param.Value = r.ID  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDPratica", System.Data.SqlDbType.Int);
                    param.Value = r.IDPratica  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDStatoPratica", System.Data.SqlDbType.TinyInt);
                    param.Value = r.IDStatoPratica  ;
                cmd.Parameters.Add(param);
                
                // Note is added before DataIns. Name matching on the placeholders makes this order
                // harmless.
                param = new SqlCeParameter("@Note", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Note  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataIns;
                cmd.Parameters.Add(param);
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.ID, e.Message));
                    righe_errate += 1;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            #endregion tblStoricoStatiPratica

            #region tblSistemi
            // Systems linked to a pratica by IDPratica, processed after tblPratiche.
            nomeTabella = "tblSistemi";
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;
 
           // svuota la tabella
            SqlCeCommand cmd35 = con_db.CreateCommand();
            // Removes all system rows before the inserts below.
            cmd35.CommandText = "DELETE FROM " + nomeTabella;
            cmd35.ExecuteNonQuery();

            foreach (DataStructure.tblSistemi  r in old_data.tblSistemi)
            {
                SqlCeCommand cmd = con_db.CreateCommand();
                // IDVersioneDiagnosi and IDEsito are the only optional columns here. Each adds its
                // column and placeholder at the same position in both lists, and the other
                // nineteen columns are always sent.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (  ID  ,Sistema  ,Impianto  ,Variante  ,CP5  ,CFG_Errori  ,CFG_Timing  ,Delay  ,Batch  ,DIA_Timing  ,MAP  ,CFG  ,IDPratica  ,VersioneDiagnosi " +
                                          (r.IDVersioneDiagnosi.HasValue ? " ,IDVersioneDiagnosi " : "") + " ,DataIns  ,DataMod  ,FLAG_INIT " +
                                          (r.IDEsito.HasValue ? " ,IDEsito " : "") + " ,DescrizioneEsito  ,CodErrore  ) VALUES(  @ID  ,@Sistema  ,@Impianto  ,@Variante  ,@CP5  ,@CFG_Errori  ,@CFG_Timing  ,@Delay  ,@Batch  ,@DIA_Timing  ,@MAP  ,@CFG  ,@IDPratica  ,@VersioneDiagnosi " +
                                          (r.IDVersioneDiagnosi.HasValue ? " ,@IDVersioneDiagnosi " : "") + " ,@DataIns  ,@DataMod  ,@FLAG_INIT " +
                                          (r.IDEsito.HasValue ? " ,@IDEsito " : "") + " ,@DescrizioneEsito  ,@CodErrore  )";

                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                    param.Value = r.ID  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Sistema", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Sistema  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Impianto", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Impianto  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Variante", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Variante  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@CP5", System.Data.SqlDbType.NVarChar);
                    param.Value = r.CP5  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@CFG_Errori", System.Data.SqlDbType.NVarChar);
                    param.Value = r.CFG_Errori  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@CFG_Timing", System.Data.SqlDbType.NVarChar);
                    param.Value = r.CFG_Timing  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Delay", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Delay  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Batch", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Batch  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DIA_Timing", System.Data.SqlDbType.NVarChar);
                    param.Value = r.DIA_Timing  ;
                cmd.Parameters.Add(param);

                param = new SqlCeParameter("@MAP", System.Data.SqlDbType.NVarChar);
                    param.Value = r.MAP;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@CFG", System.Data.SqlDbType.NVarChar);
                    param.Value = r.CFG  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDPratica", System.Data.SqlDbType.Int);
                    param.Value = r.IDPratica  ;
                cmd.Parameters.Add(param);
                
                // VersioneDiagnosi is the text column that is always sent. The numeric
                // IDVersioneDiagnosi next is separate and optional.
                param = new SqlCeParameter("@VersioneDiagnosi", System.Data.SqlDbType.NVarChar);
                    param.Value = r.VersioneDiagnosi  ;
                cmd.Parameters.Add(param);
                
                // Sent as Int when present, the same type as the tblVersioniDiagnosi key.
                param = new SqlCeParameter("@IDVersioneDiagnosi", System.Data.SqlDbType.Int);
                if (r.IDVersioneDiagnosi.HasValue)
                    param.Value = r.IDVersioneDiagnosi.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataIns;
                cmd.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataMod;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@FLAG_INIT", System.Data.SqlDbType.NVarChar);
                    param.Value = r.FLAG_INIT  ;
                cmd.Parameters.Add(param);
                
                // IDEsito is sent as TinyInt in this table and is left out when it has no value.
                param = new SqlCeParameter("@IDEsito", System.Data.SqlDbType.TinyInt);
                if (r.IDEsito.HasValue)
                    param.Value = r.IDEsito.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DescrizioneEsito", System.Data.SqlDbType.NVarChar);
                    param.Value = r.DescrizioneEsito  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@CodErrore", System.Data.SqlDbType.NVarChar);
                    param.Value = r.CodErrore  ;
                cmd.Parameters.Add(param);
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.ID, e.Message));
                    righe_errate += 1;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;
            #endregion tblSistemi


            #region tblStatiParametri
            // Parameter states per system and item. Each row carries an IDSistema sent as Int.
            nomeTabella = "tblStatiParametri";
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;
 
           // svuota la tabella
            SqlCeCommand cmd39 = con_db.CreateCommand();
            // The parameter-state table is fully cleared before its reload.
            cmd39.CommandText = "DELETE FROM " + nomeTabella;
            cmd39.ExecuteNonQuery();

            foreach (DataStructure.tblStatiParametri  r in old_data.tblStatiParametri)
            {
                SqlCeCommand cmd = con_db.CreateCommand();
                // Low and Hi are strings, included only when not null. Mapped is a nullable
                // number, included only when it has a value. For example, with Low set, Hi null
                // and Mapped empty, the lists add only ,Low and ,@Low.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (   ID  ,IDSistema  ,IDVoce  ,Tipo " +
                                          (r.Low != null ? " ,Low " : "") + (r.Hi != null ? " ,Hi " : "") +
                                          (r.Mapped.HasValue ? " ,Mapped " : "") + " ,DataIns  ,DataMod  ) VALUES(   @ID  ,@IDSistema  ,@IDVoce  ,@Tipo " +
                                          (r.Low != null ? " ,@Low " : "") + (r.Hi != null ? " ,@Hi " : "") +
                                          (r.Mapped.HasValue ? " ,@Mapped " : "") + " ,@DataIns  ,@DataMod  )";

                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                    param.Value = r.ID  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDSistema", System.Data.SqlDbType.Int);
                    param.Value = r.IDSistema  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDVoce", System.Data.SqlDbType.Int);
                    param.Value = r.IDVoce  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Tipo", System.Data.SqlDbType.TinyInt);
                    param.Value = r.Tipo  ;
                cmd.Parameters.Add(param);
                
                // Low and Hi are assigned with no test. A null value matches a column that was
                // left out of the statement.
                param = new SqlCeParameter("@Low", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Low  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Hi", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Hi  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Mapped", System.Data.SqlDbType.TinyInt);
                // On a nullable value the comparison with null is the same test as HasValue, so
                // this agrees with the column choice made in the SQL text.
                if (r.Mapped != null)
                    param.Value = r.Mapped.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataIns;
                cmd.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataMod;
                cmd.Parameters.Add(param);
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.ID, e.Message));
                    righe_errate += 1;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;
            #endregion tblStatiParametri

            #region tblArticoliInstallati
            // Installed articles, each with a serial number and firmware version and linked to an
            // article and a pratica.
            nomeTabella = "tblArticoliInstallati";
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;
 
           // svuota la tabella
            SqlCeCommand cmd41 = con_db.CreateCommand();
            // Deletes all installed-article rows before the copy.
            cmd41.CommandText = "DELETE FROM " + nomeTabella;
            cmd41.ExecuteNonQuery();

            foreach (DataStructure.tblArticoliInstallati  r in old_data.tblArticoliInstallati)
            {
                SqlCeCommand cmd = con_db.CreateCommand();
                // Seven fixed columns. The parameters below are added in a different order, which
                // does not matter because the placeholders are matched by name.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (   ID  ,IDArticolo  ,NSerie  ,IDPratica  ,DataIns  ,DataMod  ,VersioneFW  ) VALUES(   @ID  ,@IDArticolo  ,@NSerie  ,@IDPratica  ,@DataIns  ,@DataMod  ,@VersioneFW  )";

                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                    param.Value = r.ID  ;
                cmd.Parameters.Add(param);
                
                // SmallInt for IDArticolo and Int for IDPratica, the same types used for those
                // keys.
                param = new SqlCeParameter("@IDArticolo", System.Data.SqlDbType.SmallInt);
                    param.Value = r.IDArticolo  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDPratica", System.Data.SqlDbType.Int);
                    param.Value = r.IDPratica  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@NSerie", System.Data.SqlDbType.NVarChar);
                    param.Value = r.NSerie  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@VersioneFW", System.Data.SqlDbType.NVarChar);
                    param.Value = r.VersioneFW  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataIns;
                cmd.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                    param.Value = r.DataMod;
                cmd.Parameters.Add(param);
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.ID, e.Message));
                    righe_errate += 1;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;
            #endregion tblArticoliInstallati

            #region tblArticoliPratiche
            // Articles attached to a pratica. Each row can hold a quantity, a serial number and a
            // MAC address.
            nomeTabella = "tblArticoliPratiche";
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;
 
           // svuota la tabella
            SqlCeCommand cmd43 = con_db.CreateCommand();
            // Empties the table before the loop below.
            cmd43.CommandText = "DELETE FROM " + nomeTabella;
            cmd43.ExecuteNonQuery();

            foreach (DataStructure.tblArticoliPratiche  r in old_data.tblArticoliPratiche)
            {
                SqlCeCommand cmd = con_db.CreateCommand();
                // Quantita is the only optional column; the other five are always sent. A record
                // with no quantity gives INSERT INTO tblArticoliPratiche ( ID ,IDPratica
                // ,IDArticolo ,NSerie ,MACAddress ) with the matching five placeholders.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (   ID  ,IDPratica  ,IDArticolo " +
                                          (r.Quantita.HasValue ? " ,Quantita " : "") + " ,NSerie  ,MACAddress  ) VALUES(   @ID  ,@IDPratica  ,@IDArticolo " +
                                          (r.Quantita.HasValue ? " ,@Quantita " : "") + " ,@NSerie  ,@MACAddress  )";

                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                    param.Value = r.ID  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDArticolo", System.Data.SqlDbType.SmallInt);
                    param.Value = r.IDArticolo  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDPratica", System.Data.SqlDbType.Int);
                    param.Value = r.IDPratica  ;
                cmd.Parameters.Add(param);
                
                // SmallInt when present; otherwise null and left out of the statement.
                param = new SqlCeParameter("@Quantita", System.Data.SqlDbType.SmallInt);
                if (r.Quantita.HasValue)
                    param.Value = r.Quantita.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@NSerie", System.Data.SqlDbType.NVarChar);
                    param.Value = r.NSerie  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@MACAddress", System.Data.SqlDbType.NVarChar);
                    param.Value = r.MACAddress  ;
                cmd.Parameters.Add(param);
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.ID, e.Message));
                    righe_errate += 1;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;
            #endregion tblArticoliPratiche

            #region tblCollaudi
            // Last table. Test results, each linked to an installed article by
            // IDArticoloInstallato.
            nomeTabella = "tblCollaudi";
            Program.Tracer_Trace_Information("Start saving data to " + nomeTabella);
            righe_inserite = 0;
            righe_errate = 0;
 
           // svuota la tabella
            SqlCeCommand cmd45 = con_db.CreateCommand();
            // Clears the last table before its inserts.
            cmd45.CommandText = "DELETE FROM " + nomeTabella;
            cmd45.ExecuteNonQuery();

            foreach (DataStructure.tblCollaudi  r in old_data.tblCollaudi)
            {
                SqlCeCommand cmd = con_db.CreateCommand();
                // Five optional columns: DataIns, DataMod, Esito, Durata and Ordine. Unlike the
                // other tables, the two dates can be omitted here. With Esito 1 and everything
                // else empty, the lists read ID ,IDArticoloInstallato ,Esito ,Descrizione and the
                // matching four placeholders.
                cmd.CommandText = "INSERT INTO " + nomeTabella + " (   ID  ,IDArticoloInstallato " +
                                          (r.DataIns.HasValue ? " ,DataIns " : "") + (r.DataMod.HasValue ? " ,DataMod " : "") +
                                          (r.Esito.HasValue ? " ,Esito " : "") + (r.Durata.HasValue ? " ,Durata " : "") +
                                          " ,Descrizione " + (r.Ordine.HasValue ? " ,Ordine " : "") +
                                          " ) VALUES(   @ID  ,@IDArticoloInstallato " +
                                          (r.DataIns.HasValue ? " ,@DataIns " : "") + (r.DataMod.HasValue ? " ,@DataMod " : "") +
                                          (r.Esito.HasValue ? " ,@Esito " : "") + (r.Durata.HasValue ? " ,@Durata " : "") +
                                          " ,@Descrizione " + (r.Ordine.HasValue ? " ,@Ordine " : "") +
                                          " )";

                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                    param.Value = r.ID  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@IDArticoloInstallato", System.Data.SqlDbType.Int);
                    param.Value = r.IDArticoloInstallato  ;
                cmd.Parameters.Add(param);
                

                // The parameters are added in a different order from the columns. Since
                // placeholders are bound by name, the position of each Add call has no effect.
                param = new SqlCeParameter("@Esito", System.Data.SqlDbType.TinyInt);
                if (r.Esito.HasValue)
                    param.Value = r.Esito.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Durata", System.Data.SqlDbType.Int);
                if (r.Durata.HasValue)
                    param.Value = r.Durata.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                    param.Value = r.Descrizione  ;
                cmd.Parameters.Add(param);
                
                param = new SqlCeParameter("@Ordine", System.Data.SqlDbType.TinyInt);
                if (r.Ordine.HasValue)
                    param.Value = r.Ordine.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);

                // Here the dates go through the same HasValue rule as the other optional values,
                // keeping them in step with the column list built above.
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                if (r.DataIns.HasValue)
                    param.Value = r.DataIns.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                if (r.DataMod.HasValue)
                    param.Value = r.DataMod.Value;
                else
                    param.Value = null;
                cmd.Parameters.Add(param);
                try //exception catched to avoid chain exploding
                {
                    // eseguo comando
                    int righe_query = cmd.ExecuteNonQuery();
                    if (righe_query == 0)
                        throw new Exception("No row inserted.");
                    righe_inserite += righe_query;
                }
                catch (Exception e)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", r.ID, e.Message));
                    righe_errate += 1;
                }
            }

            // Last summary. After these two additions the ref totals cover all twenty tables and
            // go back to the caller.
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;
            #endregion tblCollaudi

            cmd45.Dispose();
        }
    }
}
