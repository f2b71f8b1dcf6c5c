/*
 * Copies the tables held in an OldData object into a SQL Server Compact database for schema
 * version 1.1.2, replacing whatever rows each destination table held before. The constructor fixes
 * the version this handler answers to and links it to a DBVer_1_1_3 handler through nextService.
 * CheckParameterService reports a match only when the processed version compares equal to 1.1.2.
 * SetDataToDB walks the tables in a fixed sequence: it empties each one, runs one parameterized
 * INSERT per source row, counts successes and failures, logs them, and adds them to two ref totals
 * returned to the caller.
 */
using System;
using System.Data.SqlServerCe;
using ValleTo.DataStructure;
using System.Security.Cryptography;
using System.IO;

namespace ValleTo.DBVersionDestinationDB
{
    /// <summary>
    /// Handler for destination database version 1.1.2, derived from
    /// DBVersionDestinationDBServiceBase. Its state is the two inherited fields set in the
    /// constructor, nextService and db_version. Its work is in SetDataToDB, which writes twenty
    /// tables in order from an OldData snapshot through a connection supplied by the caller.
    /// </summary>
    public class DBVer_1_1_2 : DBVersionDestinationDBServiceBase
    {

        /// <summary>
        /// Calls the base constructor first, then overwrites the two inherited fields, so any
        /// values the base class put in nextService or db_version are replaced by the ones chosen
        /// here.
        /// </summary>
        public DBVer_1_1_2() : base()
        {
            // Links this handler to a new DBVer_1_1_3 instance. Every DBVer_1_1_2 therefore
            // creates its successor as soon as it is built, and that successor builds its own in
            // turn.
            nextService = new DBVer_1_1_3();
            // The version this handler is tied to. CheckParameterService compares it with the
            // version being processed.
            db_version = new SWVersion.SWVersion("1.1.2");
        }


        /// <summary>
        /// Decides whether this handler applies to a given database version. It returns true only
        /// when SWVersion.ConfrontaVersioni returns exactly 0 for the pair (db_version,
        /// db_version_processed), and false for any other result, whatever its sign.
        /// </summary>
        public override bool CheckParameterService(SWVersion.SWVersion db_version_processed)
        {
            // Only a comparison result of 0 counts as a match. For example, with db_version
            // "1.1.2", a processed version that compares equal gives 0 and true, and every
            // non-zero result falls through to false.
            if (SWVersion.SWVersion.ConfrontaVersioni(db_version, db_version_processed) == 0)
                return true;

            return false;
        }


        /// <summary>
        /// Replaces the contents of each destination table with the matching list in old_data,
        /// table by table, through con_db, which must already be open. Each row is inserted on its
        /// own, so one bad row is logged and counted without stopping the rest. Failures in the
        /// DELETE statements are not caught and leave the method with an exception. On return the
        /// two ref parameters hold the totals for all tables written in this call.
        /// </summary>
        public override void SetDataToDB(SqlCeConnection con_db, OldData old_data, ref int righe_inserite_totali, ref int righe_errate_totali)
        {
            // These two commands are placeholders: both variables are reassigned before they are
            // used. Creating them here means that the Dispose calls at the end always have an
            // object, even when every table in old_data is empty and no INSERT command is ever
            // built.
            SqlCeCommand command = con_db.CreateCommand();
            SqlCeCommand command_delete = con_db.CreateCommand();

            //resetto variabili globali di sessione
            righe_inserite_totali = 0;
            // The incoming values of both ref totals are discarded, so the caller gets the counts
            // for this call alone and not a running sum across calls. If an exception leaves the
            // method early, the totals hold only what was added before that point.
            righe_errate_totali = 0;
            // Per-table counters. Each table section resets them to zero, logs them, and then adds
            // them to the ref totals.
            int righe_inserite = 0,
                righe_errate = 0;
            // Holds the name of the table being written. Each section sets it from a fixed literal
            // before using it in the log, the DELETE, and the INSERT text.
            string tableName = "";

            // ************************** tblLOG **************************
            tableName = "tblLOG";
            // Marks the start of the tblLOG section in the trace through
            // Program.Tracer_Trace_Information. Each later section logs the same message with its
            // own table name.
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            // Counters start at zero for each table so that the summary line after the loop
            // reports this table alone.
            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            // Removes every row in the table before the copy, so after the loop the table holds
            // only the rows from old_data that inserted without error.
            command_delete.CommandText = "DELETE FROM " + tableName;
            // This statement is outside any try block. If it throws, the method stops here: tables
            // earlier in the sequence already hold their new rows, and this table and the ones
            // after it are untouched.
            command_delete.ExecuteNonQuery();


            // One INSERT per log entry in old_data.tblLOG. If the list is empty, the table stays
            // empty after the DELETE and the summary logs 0 and 0.
            foreach (DataStructure.tblLOG cur_row in old_data.tblLOG)
            {
                command = con_db.CreateCommand();
                // Optional columns are named only when the source value exists, so an empty
                // nullable leaves the column out and the database stores its default or NULL.
                // Example: with IDInstallatore set and DataIns and IDErrore empty, the text
                // becomes INSERT INTO tblLOG( ID ,IDInstallatore ,Descrizione ) VALUES( @ID
                // ,@IDInstallatore ,@Descrizione ). Each optional placeholder carries its own
                // leading comma, and that only works because the first column, ID, is always
                // present.
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                           ID
                                            " + (cur_row.IDInstallatore.HasValue ? " ,IDInstallatore " : "") + @"
                                            " + (cur_row.DataIns.HasValue ? " ,DataIns " : "") + @"
                                            ,Descrizione
                                            " + (cur_row.IDErrore.HasValue ? " ,IDErrore " : "") + @"
                                           ) VALUES( 
                                           @ID
                                            " + (cur_row.IDInstallatore.HasValue ? " ,@IDInstallatore " : "") + @"
                                            " + (cur_row.DataIns.HasValue ? " ,@DataIns " : "") + @"
                                            ,@Descrizione
                                            " + (cur_row.IDErrore.HasValue ? " ,@IDErrore " : "") + @"
                                           )";


                // A new command is created for every row, so its parameter collection starts
                // empty. Re-adding @ID to a reused command would give a duplicate name.
                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                param.Value = cur_row.ID;
                command.Parameters.Add(param);
                // The @IDInstallatore parameter is always added, but when the nullable is empty
                // the SQL text above has no @IDInstallatore placeholder, so the null stored here
                // is never sent to a column.
                param = new SqlCeParameter("@IDInstallatore", System.Data.SqlDbType.Int);
                if (cur_row.IDInstallatore != null && cur_row.IDInstallatore.HasValue)
                    param.Value = cur_row.IDInstallatore.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                // Same pattern as @IDInstallatore: the value is bound only when DataIns is
                // present, which is also the only case where the INSERT names that column.
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                if (cur_row.DataIns != null && cur_row.DataIns.HasValue)
                    param.Value = cur_row.DataIns;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                // Descrizione is always part of the INSERT. Its value is passed as it is in the
                // source row, with no check for empty or null text.
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Descrizione;
                command.Parameters.Add(param);
                // @IDErrore is declared as NVarChar, while the source property is a nullable value
                // type read through HasValue and .Value. The value is bound only when present,
                // matching the conditional column in the SQL.
                param = new SqlCeParameter("@IDErrore", System.Data.SqlDbType.NVarChar);
                if (cur_row.IDErrore != null && cur_row.IDErrore.HasValue)
                    param.Value = cur_row.IDErrore.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    // ExecuteNonQuery returns the number of rows affected. A single-row INSERT
                    // that works adds 1 here, and that count is what feeds righe_inserite.
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    // Only inserts that affected at least one row get this far, because a zero
                    // count was turned into an exception just above and counted as an error
                    // instead.
                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    // Any failure for this row, from the database or from the zero-row check, is
                    // logged with the row key and the message, then swallowed so the loop goes on.
                    // Example: a failed ID 42 logs "ID:42;error:" followed by the exception text.
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.ID, exc.Message));

                    // One failed row adds exactly 1, whatever the cause. A table of 10 rows with 2
                    // failures therefore ends with 8 inserted and 2 with errors.
                    righe_errate++;
                }


            }//fine loop su righe

            // One summary line per table, written after its loop. For an empty source list it
            // reads "New rows:0 ; Rows with errors:0".
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            // Example: tblLOG ends with 5 inserted and 1 failed, so the totals become 5 and 1; if
            // tblLCID then adds 3 and 0, they become 8 and 1. The same two additions close every
            // later section, so after the last table the totals cover the whole run.
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // ************************** tblLCID **************************
            tableName = "tblLCID";
            // tblLCID is written next. Its section repeats the delete, insert and count steps used
            // for tblLOG, with every column always present.
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            command_delete.CommandText = "DELETE FROM " + tableName;
            command_delete.ExecuteNonQuery();


            // Every column of tblLCID is listed in each INSERT. A null in any source property is
            // passed as it is, and any rejection by the database is caught and counted as an error
            // row.
            foreach (DataStructure.tblLCID cur_row in old_data.tblLCID)
            {
                command = con_db.CreateCommand();
                // This INSERT has a fixed shape: six columns and six placeholders with matching
                // names, whatever the row holds.
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                           LCID
                                            ,Lingua
                                            ,Descrizione
                                            ,CultureInfo
                                            ,DataIns
                                            ,DataMod
                                           ) VALUES( 
                                           @LCID
                                            ,@Lingua
                                            ,@Descrizione
                                            ,@CultureInfo
                                            ,@DataIns
                                            ,@DataMod
                                           )";


                SqlCeParameter param = null;
                // LCID is bound as SmallInt, the range −32768 to 32767. The same SmallInt type is
                // used for @LCID when tblTraduzioni_LCID is written further down.
                param = new SqlCeParameter("@LCID", System.Data.SqlDbType.SmallInt);
                param.Value = cur_row.LCID;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Lingua", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Lingua;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Descrizione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@CultureInfo", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.CultureInfo;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                // DataIns and DataMod are bound directly, without the HasValue branch that tblLOG
                // uses for its dates.
                param.Value = cur_row.DataIns;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataMod;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    // This table has no ID property, so the error log uses LCID as the row key in
                    // the "ID:{0}" slot.
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.LCID, exc.Message));

                    righe_errate++;
                }


            }//fine loop su righe

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // ************************** tblTraduzioni **************************
            tableName = "tblTraduzioni";
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            command_delete.CommandText = "DELETE FROM " + tableName;
            command_delete.ExecuteNonQuery();


            // One INSERT per entry of old_data.tblTraduzioni. All four columns are always
            // included.
            foreach (DataStructure.tblTraduzioni cur_row in old_data.tblTraduzioni)
            {
                command = con_db.CreateCommand();
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                           ID
                                            ,Descrizione
                                            ,DataIns
                                            ,DataMod
                                           ) VALUES( 
                                           @ID
                                            ,@Descrizione
                                            ,@DataIns
                                            ,@DataMod
                                           )";


                SqlCeParameter param = null;
                // In this table the key @ID is NVarChar, a text key, unlike the integer IDs of
                // most other tables. The IDTraduzione columns written later are also NVarChar.
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.ID;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Descrizione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataIns;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataMod;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    // The text ID is written into the log message as it is, for example
                    // "ID:abc;error:...".
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.ID, exc.Message));

                    righe_errate++;
                }


            }//fine loop su righe

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // ************************** tblTraduzioni_LCID **************************
            tableName = "tblTraduzioni_LCID";
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            command_delete.CommandText = "DELETE FROM " + tableName;
            command_delete.ExecuteNonQuery();


            // One INSERT per entry. All six columns are included regardless of the row's values.
            foreach (DataStructure.tblTraduzioni_LCID cur_row in old_data.tblTraduzioni_LCID)
            {
                command = con_db.CreateCommand();
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                           ID
                                            ,IDTraduzione
                                            ,LCID
                                            ,Descrizione
                                            ,DataIns
                                            ,DataMod
                                           ) VALUES( 
                                           @ID
                                            ,@IDTraduzione
                                            ,@LCID
                                            ,@Descrizione
                                            ,@DataIns
                                            ,@DataMod
                                           )";


                SqlCeParameter param = null;
                // Here @ID is an Int, while @IDTraduzione below is NVarChar and @LCID is SmallInt,
                // matching the types used for those keys in the earlier tables.
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                param.Value = cur_row.ID;
                command.Parameters.Add(param);
                // The parameters are added in an order that differs from the column list. Each
                // value reaches its column through the named placeholder, not by position.
                param = new SqlCeParameter("@IDTraduzione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.IDTraduzione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@LCID", System.Data.SqlDbType.SmallInt);
                param.Value = cur_row.LCID;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Descrizione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataIns;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataMod;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.ID, exc.Message));

                    righe_errate++;
                }


            }//fine loop su righe

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // ************************** tblTipologiePratica **************************
            tableName = "tblTipologiePratica";
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            command_delete.CommandText = "DELETE FROM " + tableName;
            command_delete.ExecuteNonQuery();


            // Each entry of old_data.tblTipologiePratica becomes one INSERT with all five columns.
            foreach (DataStructure.tblTipologiePratica cur_row in old_data.tblTipologiePratica)
            {
                command = con_db.CreateCommand();
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                           ID
                                            ,Descrizione
                                            ,IDTraduzione
                                            ,DataIns
                                            ,DataMod
                                           ) VALUES( 
                                           @ID
                                            ,@Descrizione
                                            ,@IDTraduzione
                                            ,@DataIns
                                            ,@DataMod
                                           )";


                SqlCeParameter param = null;
                // @ID is TinyInt here, so only values from 0 to 255 can be stored. tblPratiche
                // later binds IDTipologiaPratica with the same type.
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.TinyInt);
                param.Value = cur_row.ID;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Descrizione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDTraduzione", System.Data.SqlDbType.NVarChar);
                // The translation key is bound as text, the same type as the ID column of
                // tblTraduzioni filled earlier in this method.
                param.Value = cur_row.IDTraduzione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataIns;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataMod;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.ID, exc.Message));

                    righe_errate++;
                }


            }//fine loop su righe

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // ************************** tblStatiPratica **************************
            tableName = "tblStatiPratica";
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            command_delete.CommandText = "DELETE FROM " + tableName;
            command_delete.ExecuteNonQuery();


            // Same layout and steps as tblTipologiePratica. The source list is
            // old_data.tblStatiPratica.
            foreach (DataStructure.tblStatiPratica cur_row in old_data.tblStatiPratica)
            {
                command = con_db.CreateCommand();
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                           ID
                                            ,Descrizione
                                            ,IDTraduzione
                                            ,DataIns
                                            ,DataMod
                                           ) VALUES( 
                                           @ID
                                            ,@Descrizione
                                            ,@IDTraduzione
                                            ,@DataIns
                                            ,@DataMod
                                           )";


                SqlCeParameter param = null;
                // TinyInt again (0 to 255). tblPratiche and tblStoricoStatiPratica bind
                // @IDStatoPratica with this same type.
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.TinyInt);
                param.Value = cur_row.ID;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Descrizione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDTraduzione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.IDTraduzione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataIns;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataMod;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.ID, exc.Message));

                    righe_errate++;
                }


            }//fine loop su righe

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // ************************** tblFamiglieArticoli **************************
            tableName = "tblFamiglieArticoli";
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            command_delete.CommandText = "DELETE FROM " + tableName;
            command_delete.ExecuteNonQuery();


            // Same five-column layout. Here the key is a full Int.
            foreach (DataStructure.tblFamiglieArticoli cur_row in old_data.tblFamiglieArticoli)
            {
                command = con_db.CreateCommand();
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                           ID
                                            ,Descrizione
                                            ,IDTraduzione
                                            ,DataIns
                                            ,DataMod
                                           ) VALUES( 
                                           @ID
                                            ,@Descrizione
                                            ,@IDTraduzione
                                            ,@DataIns
                                            ,@DataMod
                                           )";


                SqlCeParameter param = null;
                // @ID is Int for this table. tblArticoli below binds @IDFamigliaArticoli as Int as
                // well.
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                param.Value = cur_row.ID;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Descrizione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDTraduzione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.IDTraduzione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataIns;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataMod;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.ID, exc.Message));

                    righe_errate++;
                }


            }//fine loop su righe

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // ************************** tblArticoli **************************
            tableName = "tblArticoli";
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            command_delete.CommandText = "DELETE FROM " + tableName;
            command_delete.ExecuteNonQuery();


            // tblArticoli is written after tblFamiglieArticoli and before the tables that refer to
            // articles by IDArticolo: tblVersioniMinimeSWArticoli, tblArticoliInstallati and
            // tblArticoliPratiche.
            foreach (DataStructure.tblArticoli cur_row in old_data.tblArticoli)
            {
                command = con_db.CreateCommand();
                // Eight fixed columns, VersioneSWMinima included. No column here is conditional.
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                           ID
                                            ,CodiceArticolo
                                            ,Descrizione
                                            ,IDFamigliaArticoli
                                            ,IDTraduzione
                                            ,DataIns
                                            ,DataMod
                                            ,VersioneSWMinima
                                           ) VALUES( 
                                           @ID
                                            ,@CodiceArticolo
                                            ,@Descrizione
                                            ,@IDFamigliaArticoli
                                            ,@IDTraduzione
                                            ,@DataIns
                                            ,@DataMod
                                            ,@VersioneSWMinima
                                           )";


                SqlCeParameter param = null;
                // Article IDs are SmallInt, −32768 to 32767. Every later @IDArticolo parameter in
                // this method uses SmallInt too.
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.SmallInt);
                param.Value = cur_row.ID;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@CodiceArticolo", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.CodiceArticolo;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Descrizione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDFamigliaArticoli", System.Data.SqlDbType.Int);
                param.Value = cur_row.IDFamigliaArticoli;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDTraduzione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.IDTraduzione;
                command.Parameters.Add(param);
                // @VersioneSWMinima is added before the two date parameters, although the column
                // list puts it last. This works because each value goes to its column by
                // placeholder name.
                param = new SqlCeParameter("@VersioneSWMinima", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.VersioneSWMinima;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataIns;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataMod;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.ID, exc.Message));

                    righe_errate++;
                }


            }//fine loop su righe

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // ************************** tblCategorieVeicoli **************************
            tableName = "tblCategorieVeicoli";
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            command_delete.CommandText = "DELETE FROM " + tableName;
            command_delete.ExecuteNonQuery();


            // Same five-column layout as the other lookup tables, with an Int @ID.
            foreach (DataStructure.tblCategorieVeicoli cur_row in old_data.tblCategorieVeicoli)
            {
                command = con_db.CreateCommand();
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                           ID
                                            ,Descrizione
                                            ,IDTraduzione
                                            ,DataIns
                                            ,DataMod
                                           ) VALUES( 
                                           @ID
                                            ,@Descrizione
                                            ,@IDTraduzione
                                            ,@DataIns
                                            ,@DataMod
                                           )";


                SqlCeParameter param = null;
                // @ID is Int here. tblPratiche binds @IDCategoria as Int too.
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                param.Value = cur_row.ID;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Descrizione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDTraduzione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.IDTraduzione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataIns;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataMod;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.ID, exc.Message));

                    righe_errate++;
                }


            }//fine loop su righe

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // ************************** tblVersioniDiagnosi **************************
            tableName = "tblVersioniDiagnosi";
            // tblVersioniDiagnosi stores eight columns per row, text values for location and
            // access among them, copied without change.
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            command_delete.CommandText = "DELETE FROM " + tableName;
            command_delete.ExecuteNonQuery();


            // One INSERT per entry in old_data.tblVersioniDiagnosi. Every column is always
            // included.
            foreach (DataStructure.tblVersioniDiagnosi cur_row in old_data.tblVersioniDiagnosi)
            {
                command = con_db.CreateCommand();
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                           ID
                                            ,Descrizione
                                            ,Path
                                            ,Url
                                            ,Utente
                                            ,Password
                                            ,DataIns
                                            ,DataMod
                                           ) VALUES( 
                                           @ID
                                            ,@Descrizione
                                            ,@Path
                                            ,@Url
                                            ,@Utente
                                            ,@Password
                                            ,@DataIns
                                            ,@DataMod
                                           )";


                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                param.Value = cur_row.ID;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Descrizione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Path", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Path;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Url", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Url;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Utente", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Utente;
                command.Parameters.Add(param);
                // Password is passed into the NVarChar parameter exactly as the source row holds
                // it; this method applies no transformation to it.
                param = new SqlCeParameter("@Password", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Password;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataIns;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataMod;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    // A failure logs the Int ID and the message and is counted. The loop then
                    // moves on to the next version record.
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.ID, exc.Message));

                    righe_errate++;
                }


            }//fine loop su righe

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // ************************** tblVersioniSW **************************
            tableName = "tblVersioniSW";
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            command_delete.CommandText = "DELETE FROM " + tableName;
            command_delete.ExecuteNonQuery();


            // One INSERT per software version entry, with all four columns.
            foreach (DataStructure.tblVersioniSW cur_row in old_data.tblVersioniSW)
            {
                command = con_db.CreateCommand();
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                           ID
                                            ,Descrizione
                                            ,DataIns
                                            ,DataMod
                                           ) VALUES( 
                                           @ID
                                            ,@Descrizione
                                            ,@DataIns
                                            ,@DataMod
                                           )";


                SqlCeParameter param = null;
                // TinyInt key: only 0 to 255. Every later @IDVersioneSW in this method is bound as
                // TinyInt too.
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.TinyInt);
                param.Value = cur_row.ID;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Descrizione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataIns;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataMod;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.ID, exc.Message));

                    righe_errate++;
                }


            }//fine loop su righe

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // ************************** tblVersioniMinimeSWArticoli **************************
            tableName = "tblVersioniMinimeSWArticoli";
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            command_delete.CommandText = "DELETE FROM " + tableName;
            command_delete.ExecuteNonQuery();


            // Each entry becomes an INSERT with all six columns. VersioneMin is bound as text, not
            // as a number.
            foreach (DataStructure.tblVersioniMinimeSWArticoli cur_row in old_data.tblVersioniMinimeSWArticoli)
            {
                command = con_db.CreateCommand();
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                           ID
                                            ,IDArticolo
                                            ,IDVersioneSW
                                            ,VersioneMin
                                            ,DataIns
                                            ,DataMod
                                           ) VALUES( 
                                           @ID
                                            ,@IDArticolo
                                            ,@IDVersioneSW
                                            ,@VersioneMin
                                            ,@DataIns
                                            ,@DataMod
                                           )";


                SqlCeParameter param = null;
                // In this table both @ID and @IDArticolo are SmallInt, and @IDVersioneSW is
                // TinyInt.
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.SmallInt);
                param.Value = cur_row.ID;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDArticolo", System.Data.SqlDbType.SmallInt);
                param.Value = cur_row.IDArticolo;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDVersioneSW", System.Data.SqlDbType.TinyInt);
                param.Value = cur_row.IDVersioneSW;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@VersioneMin", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.VersioneMin;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataIns;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataMod;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.ID, exc.Message));

                    righe_errate++;
                }


            }//fine loop su righe

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // ************************** tblInstallatori **************************
            tableName = "tblInstallatori";
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            command_delete.CommandText = "DELETE FROM " + tableName;
            command_delete.ExecuteNonQuery();


            // One INSERT per installer entry. All seven columns are always sent.
            foreach (DataStructure.tblInstallatori cur_row in old_data.tblInstallatori)
            {
                command = con_db.CreateCommand();
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                           ID
                                            ,UserName
                                            ,Password
                                            ,Descrizione
                                            ,EMail
                                            ,Telefono
                                            ,Stato
                                           ) VALUES( 
                                           @ID
                                            ,@UserName
                                            ,@Password
                                            ,@Descrizione
                                            ,@EMail
                                            ,@Telefono
                                            ,@Stato
                                           )";


                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                param.Value = cur_row.ID;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@UserName", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.UserName;
                command.Parameters.Add(param);
                // Password is copied as the source row holds it, the same as in
                // tblVersioniDiagnosi.
                param = new SqlCeParameter("@Password", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Password;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Descrizione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@EMail", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.EMail;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Telefono", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Telefono;
                command.Parameters.Add(param);
                // Stato is bound as Int and copied straight from the source row.
                param = new SqlCeParameter("@Stato", System.Data.SqlDbType.Int);
                param.Value = cur_row.Stato;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.ID, exc.Message));

                    righe_errate++;
                }


            }//fine loop su righe

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // ************************** tblPratiche **************************
            tableName = "tblPratiche";
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            command_delete.CommandText = "DELETE FROM " + tableName;
            command_delete.ExecuteNonQuery();


            // Since the SQL text depends on which optional values each row has, two rows of this
            // table can produce INSERTs with different column counts.
            foreach (DataStructure.tblPratiche cur_row in old_data.tblPratiche)
            {
                command = con_db.CreateCommand();
                // Columns left out of the INSERT take the database default or NULL. Example: a row
                // with only Odometro and Targa among the optional fields gives a column list that
                // has ",Odometro" and ",Targa" after IDTipologiaPratica, and none of PosInstX
                // through CapacitaSerbatoio, Telaio, the Acc values, IDEsito, DataFineCollaudo,
                // IDVersioneSW, the three Consumo values, or IDTipoCarburante. Targa and Telaio
                // are strings, so for them the test is != null and not HasValue.
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                        ID
                                            ,NumeroPratica
                                            ,DataIns
                                            ,DataMod
                                            ,IDInstallatore
                                            ,DescCliente
                                            ,IDTipologiaPratica
                                            " + (cur_row.Odometro.HasValue ? " ,Odometro " : "") + @"
                                            " + (cur_row.PosInstX.HasValue ? " ,PosInstX " : "") + @"
                                            " + (cur_row.PosInstY.HasValue ? " ,PosInstY " : "") + @"
                                            " + (cur_row.PosInstGPSX.HasValue ? " ,PosInstGPSX " : "") + @"
                                            " + (cur_row.PosInstGPSY.HasValue ? " ,PosInstGPSY " : "") + @"
                                            " + (cur_row.CapacitaSerbatoio.HasValue ? " ,CapacitaSerbatoio " : "") + @"
                                            " + (cur_row.Targa != null ? " ,Targa " : "") + @"
                                            " + (cur_row.Telaio != null ? " ,Telaio " : "") + @"
                                            ,IDStatoPratica
                                            ,DataStato
                                            ,ColoreVeicolo
                                            ,IDCategoria
                                            ,DescCategoria
                                            ,IDMarca
                                            ,DescMarca
                                            ,IDModello
                                            ,DescModello
                                            ,IDMotorizzazione
                                            ,DescMotorizzazione
                                            ,IDCodiceVeicolo
                                            ,DescCodiceVeicolo
                                            ,IDLinea
                                            ,DescLinea
                                            ,IDPeriodo
                                            ,DescPeriodo
                                            " + (cur_row.AccGX.HasValue ? " ,AccGX " : "") + @"
                                            " + (cur_row.AccGY.HasValue ? " ,AccGY " : "") + @"
                                            " + (cur_row.AccGZ.HasValue ? " ,AccGZ " : "") + @"
                                            " + (cur_row.IDAngoloInstallazione.HasValue ? " ,IDAngoloInstallazione " : "") + @"
                                            " + (cur_row.IDEsito.HasValue ? " ,IDEsito " : "") + @"
                                            ,DescrizioneEsito
                                            ,CodicePratica
                                            ,NoteCollaudo
                                            ,DescrizioneInstallazione
                                            ,TemplateConfigurazioneCompleto
                                            ,TemplateConfigurazioneParziale
                                            " + (cur_row.AccAsseInvalido.HasValue ? " ,AccAsseInvalido " : "") + @"
                                            ,DataAutorizzazionePratica
                                            ,DataScadenzaPratica
                                            ,DocumentazioneInstallazione
                                            ,NumeroOrdine
                                            ,CodicePacchettoOrdine
                                            " + (cur_row.DataFineCollaudo.HasValue ? " ,DataFineCollaudo " : "") + @"
                                            ,PDFCollaudo
                                            ,TemplateConfigurazioneTBUSInput
                                            ,TemplateConfigurazioneTBUSOutput
                                            " + (cur_row.IDVersioneSW.HasValue ? " ,IDVersioneSW " : "") + @"
                                            " + (cur_row.ConsumoUrbano.HasValue ? " ,ConsumoUrbano " : "") + @"
                                            " + (cur_row.ConsumoExtraurbano.HasValue ? " ,ConsumoExtraurbano " : "") + @"
                                            " + (cur_row.ConsumoMisto.HasValue ? " ,ConsumoMisto " : "") + @"
                                            " + (cur_row.IDTipoCarburante.HasValue ? " ,IDTipoCarburante " : "") + @"
                                           ) VALUES( 
                                        @ID
                                            ,@NumeroPratica
                                            ,@DataIns
                                            ,@DataMod
                                            ,@IDInstallatore
                                            ,@DescCliente
                                            ,@IDTipologiaPratica
                                            " + (cur_row.Odometro.HasValue ? " ,@Odometro " : "") + @"
                                            " + (cur_row.PosInstX.HasValue ? " ,@PosInstX " : "") + @"
                                            " + (cur_row.PosInstY.HasValue ? " ,@PosInstY " : "") + @"
                                            " + (cur_row.PosInstGPSX.HasValue ? " ,@PosInstGPSX " : "") + @"
                                            " + (cur_row.PosInstGPSY.HasValue ? " ,@PosInstGPSY " : "") + @"
                                            " + (cur_row.CapacitaSerbatoio.HasValue ? " ,@CapacitaSerbatoio " : "") + @"
                                            " + (cur_row.Targa != null ? " ,@Targa " : "") + @"
                                            " + (cur_row.Telaio != null ? " ,@Telaio " : "") + @"
                                            ,@IDStatoPratica
                                            ,@DataStato
                                            ,@ColoreVeicolo
                                            ,@IDCategoria
                                            ,@DescCategoria
                                            ,@IDMarca
                                            ,@DescMarca
                                            ,@IDModello
                                            ,@DescModello
                                            ,@IDMotorizzazione
                                            ,@DescMotorizzazione
                                            ,@IDCodiceVeicolo
                                            ,@DescCodiceVeicolo
                                            ,@IDLinea
                                            ,@DescLinea
                                            ,@IDPeriodo
                                            ,@DescPeriodo
                                            " + (cur_row.AccGX.HasValue ? " ,@AccGX " : "") + @"
                                            " + (cur_row.AccGY.HasValue ? " ,@AccGY " : "") + @"
                                            " + (cur_row.AccGZ.HasValue ? " ,@AccGZ " : "") + @"
                                            " + (cur_row.IDAngoloInstallazione.HasValue ? " ,@IDAngoloInstallazione " : "") + @"
                                            " + (cur_row.IDEsito.HasValue ? " ,@IDEsito " : "") + @"
                                            ,@DescrizioneEsito
                                            ,@CodicePratica
                                            ,@NoteCollaudo
                                            ,@DescrizioneInstallazione
                                            ,@TemplateConfigurazioneCompleto
                                            ,@TemplateConfigurazioneParziale
                                            " + (cur_row.AccAsseInvalido.HasValue ? " ,@AccAsseInvalido " : "") + @"
                                            ,@DataAutorizzazionePratica
                                            ,@DataScadenzaPratica
                                            ,@DocumentazioneInstallazione
                                            ,@NumeroOrdine
                                            ,@CodicePacchettoOrdine
                                            " + (cur_row.DataFineCollaudo.HasValue ? " ,@DataFineCollaudo " : "") + @"
                                            ,@PDFCollaudo
                                            ,@TemplateConfigurazioneTBUSInput
                                            ,@TemplateConfigurazioneTBUSOutput
                                            " + (cur_row.IDVersioneSW.HasValue ? " ,@IDVersioneSW " : "") + @"
                                            " + (cur_row.ConsumoUrbano.HasValue ? " ,@ConsumoUrbano " : "") + @"
                                            " + (cur_row.ConsumoExtraurbano.HasValue ? " ,@ConsumoExtraurbano " : "") + @"
                                            " + (cur_row.ConsumoMisto.HasValue ? " ,@ConsumoMisto " : "") + @"
                                            " + (cur_row.IDTipoCarburante.HasValue ? " ,@IDTipoCarburante " : "") + @"
                                           )";


                // All parameters are added for every row, and an optional parameter whose column
                // was left out of the SQL text just goes unreferenced. The order of the Add calls
                // follows the column list.
                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                param.Value = cur_row.ID;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@NumeroPratica", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.NumeroPratica;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataIns;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataMod;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDInstallatore", System.Data.SqlDbType.Int);
                // IDInstallatore is a column in every INSERT here, whereas tblLOG includes it only
                // when it has a value.
                param.Value = cur_row.IDInstallatore;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DescCliente", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.DescCliente;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDTipologiaPratica", System.Data.SqlDbType.TinyInt);
                param.Value = cur_row.IDTipologiaPratica;
                command.Parameters.Add(param);
                // @Odometro is bound as Int. The nullable branch that follows is repeated for each
                // conditional column below: the value when present, null otherwise.
                param = new SqlCeParameter("@Odometro", System.Data.SqlDbType.Int);
                if (cur_row.Odometro != null && cur_row.Odometro.HasValue)
                    param.Value = cur_row.Odometro.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                // The four position values PosInstX, PosInstY, PosInstGPSX and PosInstGPSY are all
                // SmallInt, the range −32768 to 32767.
                param = new SqlCeParameter("@PosInstX", System.Data.SqlDbType.SmallInt);
                if (cur_row.PosInstX != null && cur_row.PosInstX.HasValue)
                    param.Value = cur_row.PosInstX.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@PosInstY", System.Data.SqlDbType.SmallInt);
                if (cur_row.PosInstY != null && cur_row.PosInstY.HasValue)
                    param.Value = cur_row.PosInstY.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@PosInstGPSX", System.Data.SqlDbType.SmallInt);
                if (cur_row.PosInstGPSX != null && cur_row.PosInstGPSX.HasValue)
                    param.Value = cur_row.PosInstGPSX.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@PosInstGPSY", System.Data.SqlDbType.SmallInt);
                if (cur_row.PosInstGPSY != null && cur_row.PosInstGPSY.HasValue)
                    param.Value = cur_row.PosInstGPSY.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@CapacitaSerbatoio", System.Data.SqlDbType.Int);
                if (cur_row.CapacitaSerbatoio != null && cur_row.CapacitaSerbatoio.HasValue)
                    param.Value = cur_row.CapacitaSerbatoio.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                // @Targa and @Telaio get their string values directly, with no branch. When either
                // is null the SQL text above leaves its placeholder out, so the null is never
                // written.
                param = new SqlCeParameter("@Targa", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Targa;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Telaio", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Telaio;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDStatoPratica", System.Data.SqlDbType.TinyInt);
                param.Value = cur_row.IDStatoPratica;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataStato", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataStato;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@ColoreVeicolo", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.ColoreVeicolo;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDCategoria", System.Data.SqlDbType.Int);
                param.Value = cur_row.IDCategoria;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DescCategoria", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.DescCategoria;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDMarca", System.Data.SqlDbType.Int);
                param.Value = cur_row.IDMarca;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DescMarca", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.DescMarca;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDModello", System.Data.SqlDbType.Int);
                param.Value = cur_row.IDModello;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DescModello", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.DescModello;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDMotorizzazione", System.Data.SqlDbType.Int);
                param.Value = cur_row.IDMotorizzazione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DescMotorizzazione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.DescMotorizzazione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDCodiceVeicolo", System.Data.SqlDbType.Int);
                param.Value = cur_row.IDCodiceVeicolo;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DescCodiceVeicolo", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.DescCodiceVeicolo;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDLinea", System.Data.SqlDbType.Int);
                param.Value = cur_row.IDLinea;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DescLinea", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.DescLinea;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDPeriodo", System.Data.SqlDbType.Int);
                param.Value = cur_row.IDPeriodo;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DescPeriodo", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.DescPeriodo;
                command.Parameters.Add(param);
                // @AccGX, @AccGY and @AccGZ use SqlDbType.Float, a double-precision type, and are
                // bound only when present.
                param = new SqlCeParameter("@AccGX", System.Data.SqlDbType.Float);
                if (cur_row.AccGX != null && cur_row.AccGX.HasValue)
                    param.Value = cur_row.AccGX.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@AccGY", System.Data.SqlDbType.Float);
                if (cur_row.AccGY != null && cur_row.AccGY.HasValue)
                    param.Value = cur_row.AccGY.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@AccGZ", System.Data.SqlDbType.Float);
                if (cur_row.AccGZ != null && cur_row.AccGZ.HasValue)
                    param.Value = cur_row.AccGZ.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                // IDAngoloInstallazione is TinyInt (0 to 255), while @IDEsito below is Int in this
                // table. tblSistemi binds @IDEsito as TinyInt instead.
                param = new SqlCeParameter("@IDAngoloInstallazione", System.Data.SqlDbType.TinyInt);
                if (cur_row.IDAngoloInstallazione != null && cur_row.IDAngoloInstallazione.HasValue)
                    param.Value = cur_row.IDAngoloInstallazione.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDEsito", System.Data.SqlDbType.Int);
                if (cur_row.IDEsito != null && cur_row.IDEsito.HasValue)
                    param.Value = cur_row.IDEsito.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DescrizioneEsito", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.DescrizioneEsito;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@CodicePratica", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.CodicePratica;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@NoteCollaudo", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.NoteCollaudo;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DescrizioneInstallazione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.DescrizioneInstallazione;
                command.Parameters.Add(param);
                // The configuration templates are bound as NVarChar and copied as they are,
                // including null.
                param = new SqlCeParameter("@TemplateConfigurazioneCompleto", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.TemplateConfigurazioneCompleto;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@TemplateConfigurazioneParziale", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.TemplateConfigurazioneParziale;
                command.Parameters.Add(param);
                // @AccAsseInvalido is SmallInt and, like the other conditional columns, is written
                // only when the nullable has a value.
                param = new SqlCeParameter("@AccAsseInvalido", System.Data.SqlDbType.SmallInt);
                if (cur_row.AccAsseInvalido != null && cur_row.AccAsseInvalido.HasValue)
                    param.Value = cur_row.AccAsseInvalido.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataAutorizzazionePratica", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataAutorizzazionePratica;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataScadenzaPratica", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataScadenzaPratica;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DocumentazioneInstallazione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.DocumentazioneInstallazione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@NumeroOrdine", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.NumeroOrdine;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@CodicePacchettoOrdine", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.CodicePacchettoOrdine;
                command.Parameters.Add(param);
                // DataFineCollaudo is the only date in this table that is conditional. The other
                // dates, such as DataAutorizzazionePratica and DataScadenzaPratica, are always
                // named in the INSERT.
                param = new SqlCeParameter("@DataFineCollaudo", System.Data.SqlDbType.DateTime);
                if (cur_row.DataFineCollaudo != null && cur_row.DataFineCollaudo.HasValue)
                    param.Value = cur_row.DataFineCollaudo.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@PDFCollaudo", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.PDFCollaudo;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@TemplateConfigurazioneTBUSInput", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.TemplateConfigurazioneTBUSInput;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@TemplateConfigurazioneTBUSOutput", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.TemplateConfigurazioneTBUSOutput;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDVersioneSW", System.Data.SqlDbType.TinyInt);
                if (cur_row.IDVersioneSW != null && cur_row.IDVersioneSW.HasValue)
                    param.Value = cur_row.IDVersioneSW.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                // The three consumption values are Float and are each included only if present.
                // For example, a row with ConsumoMisto alone set sends just that one of the three.
                param = new SqlCeParameter("@ConsumoUrbano", System.Data.SqlDbType.Float);
                if (cur_row.ConsumoUrbano != null && cur_row.ConsumoUrbano.HasValue)
                    param.Value = cur_row.ConsumoUrbano.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@ConsumoExtraurbano", System.Data.SqlDbType.Float);
                if (cur_row.ConsumoExtraurbano != null && cur_row.ConsumoExtraurbano.HasValue)
                    param.Value = cur_row.ConsumoExtraurbano.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@ConsumoMisto", System.Data.SqlDbType.Float);
                if (cur_row.ConsumoMisto != null && cur_row.ConsumoMisto.HasValue)
                    param.Value = cur_row.ConsumoMisto.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                // The last conditional column of this table, a TinyInt fuel-type ID, bound only
                // when present.
                param = new SqlCeParameter("@IDTipoCarburante", System.Data.SqlDbType.TinyInt);
                if (cur_row.IDTipoCarburante != null && cur_row.IDTipoCarburante.HasValue)
                    param.Value = cur_row.IDTipoCarburante.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    // A failing row is logged with its Int ID and counted. The same row's
                    // dependents in later tables, such as tblStoricoStatiPratica, are still
                    // attempted, each on its own.
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.ID, exc.Message));

                    righe_errate++;
                }


            }//fine loop su righe

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // ************************** tblStoricoStatiPratica **************************
            tableName = "tblStoricoStatiPratica";
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            command_delete.CommandText = "DELETE FROM " + tableName;
            command_delete.ExecuteNonQuery();


            // Each history entry becomes one INSERT with all five columns. This table has no
            // DataMod column.
            foreach (DataStructure.tblStoricoStatiPratica cur_row in old_data.tblStoricoStatiPratica)
            {
                command = con_db.CreateCommand();
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                           ID
                                            ,IDPratica
                                            ,IDStatoPratica
                                            ,DataIns
                                            ,Note
                                           ) VALUES( 
                                           @ID
                                            ,@IDPratica
                                            ,@IDStatoPratica
                                            ,@DataIns
                                            ,@Note
                                           )";


                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                param.Value = cur_row.ID;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDPratica", System.Data.SqlDbType.Int);
                param.Value = cur_row.IDPratica;
                command.Parameters.Add(param);
                // TinyInt, the same type used for the ID of tblStatiPratica.
                param = new SqlCeParameter("@IDStatoPratica", System.Data.SqlDbType.TinyInt);
                param.Value = cur_row.IDStatoPratica;
                command.Parameters.Add(param);
                // @Note is added before @DataIns, which reverses the column order; the named
                // placeholders keep each value with its own column.
                param = new SqlCeParameter("@Note", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Note;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataIns;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.ID, exc.Message));

                    righe_errate++;
                }


            }//fine loop su righe

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // ************************** tblSistemi **************************
            tableName = "tblSistemi";
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            command_delete.CommandText = "DELETE FROM " + tableName;
            command_delete.ExecuteNonQuery();


            // One INSERT per entry in old_data.tblSistemi. The column count varies from 19 to 21
            // depending on the two nullable values.
            foreach (DataStructure.tblSistemi cur_row in old_data.tblSistemi)
            {
                command = con_db.CreateCommand();
                // Example: with IDVersioneDiagnosi set and IDEsito empty, ",IDVersioneDiagnosi"
                // follows VersioneDiagnosi in the column list, ",IDEsito" does not appear, and
                // DescrizioneEsito follows FLAG_INIT directly.
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                        ID
                                            ,Sistema
                                            ,Impianto
                                            ,Variante
                                            ,CP5
                                            ,CFG_Errori
                                            ,CFG_Timing
                                            ,Delay
                                            ,Batch
                                            ,DIA_Timing
                                            ,MAP
                                            ,CFG
                                            ,IDPratica
                                            ,VersioneDiagnosi
                                            " + (cur_row.IDVersioneDiagnosi.HasValue ? " ,IDVersioneDiagnosi " : "") + @"
                                            ,DataIns
                                            ,DataMod
                                            ,FLAG_INIT
                                            " + (cur_row.IDEsito.HasValue ? " ,IDEsito " : "") + @"
                                            ,DescrizioneEsito
                                            ,CodErrore
                                           ) VALUES( 
                                        @ID
                                            ,@Sistema
                                            ,@Impianto
                                            ,@Variante
                                            ,@CP5
                                            ,@CFG_Errori
                                            ,@CFG_Timing
                                            ,@Delay
                                            ,@Batch
                                            ,@DIA_Timing
                                            ,@MAP
                                            ,@CFG
                                            ,@IDPratica
                                            ,@VersioneDiagnosi
                                            " + (cur_row.IDVersioneDiagnosi.HasValue ? " ,@IDVersioneDiagnosi " : "") + @"
                                            ,@DataIns
                                            ,@DataMod
                                            ,@FLAG_INIT
                                            " + (cur_row.IDEsito.HasValue ? " ,@IDEsito " : "") + @"
                                            ,@DescrizioneEsito
                                            ,@CodErrore
                                           )";


                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                param.Value = cur_row.ID;
                command.Parameters.Add(param);
                // The configuration and timing fields (Sistema through CFG) are all NVarChar and
                // are copied as they are.
                param = new SqlCeParameter("@Sistema", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Sistema;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Impianto", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Impianto;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Variante", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Variante;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@CP5", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.CP5;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@CFG_Errori", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.CFG_Errori;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@CFG_Timing", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.CFG_Timing;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Delay", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Delay;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Batch", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Batch;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DIA_Timing", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.DIA_Timing;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@MAP", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.MAP;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@CFG", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.CFG;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDPratica", System.Data.SqlDbType.Int);
                param.Value = cur_row.IDPratica;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@VersioneDiagnosi", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.VersioneDiagnosi;
                command.Parameters.Add(param);
                // @IDVersioneDiagnosi is Int and bound only when present. The text column
                // VersioneDiagnosi above is always written.
                param = new SqlCeParameter("@IDVersioneDiagnosi", System.Data.SqlDbType.Int);
                if (cur_row.IDVersioneDiagnosi != null && cur_row.IDVersioneDiagnosi.HasValue)
                    param.Value = cur_row.IDVersioneDiagnosi.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataIns;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataMod;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@FLAG_INIT", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.FLAG_INIT;
                command.Parameters.Add(param);
                // Here @IDEsito is TinyInt, so it takes only 0 to 255, while tblPratiche binds the
                // column of the same name as Int.
                param = new SqlCeParameter("@IDEsito", System.Data.SqlDbType.TinyInt);
                if (cur_row.IDEsito != null && cur_row.IDEsito.HasValue)
                    param.Value = cur_row.IDEsito.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DescrizioneEsito", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.DescrizioneEsito;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@CodErrore", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.CodErrore;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.ID, exc.Message));

                    righe_errate++;
                }


            }//fine loop su righe

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // ************************** tblStatiParametri **************************
            tableName = "tblStatiParametri";
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            command_delete.CommandText = "DELETE FROM " + tableName;
            command_delete.ExecuteNonQuery();


            // One INSERT per entry. Low and Hi are text and are tested for null, while Mapped is a
            // nullable number tested with HasValue.
            foreach (DataStructure.tblStatiParametri cur_row in old_data.tblStatiParametri)
            {
                command = con_db.CreateCommand();
                // Example: with Low = "0", Hi null and Mapped empty, the columns are ID,
                // IDSistema, IDVoce, Tipo, Low, DataIns, DataMod, and the VALUES list matches
                // placeholder for placeholder.
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                           ID
                                            ,IDSistema
                                            ,IDVoce
                                            ,Tipo
                                            " + (cur_row.Low != null ? " ,Low " : "") + @"
                                            " + (cur_row.Hi != null ? " ,Hi " : "") + @"
                                            " + (cur_row.Mapped.HasValue ? " ,Mapped " : "") + @"
                                            ,DataIns
                                            ,DataMod
                                           ) VALUES( 
                                           @ID
                                            ,@IDSistema
                                            ,@IDVoce
                                            ,@Tipo
                                            " + (cur_row.Low != null ? " ,@Low " : "") + @"
                                            " + (cur_row.Hi != null ? " ,@Hi " : "") + @"
                                            " + (cur_row.Mapped.HasValue ? " ,@Mapped " : "") + @"
                                            ,@DataIns
                                            ,@DataMod
                                           )";


                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                param.Value = cur_row.ID;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDSistema", System.Data.SqlDbType.Int);
                param.Value = cur_row.IDSistema;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDVoce", System.Data.SqlDbType.Int);
                param.Value = cur_row.IDVoce;
                command.Parameters.Add(param);
                // Tipo is TinyInt, as is @Mapped below.
                param = new SqlCeParameter("@Tipo", System.Data.SqlDbType.TinyInt);
                param.Value = cur_row.Tipo;
                command.Parameters.Add(param);
                // @Low and @Hi are bound directly from the strings. When one is null, its
                // placeholder is missing from the SQL, so the value goes unused.
                param = new SqlCeParameter("@Low", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Low;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Hi", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Hi;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Mapped", System.Data.SqlDbType.TinyInt);
                if (cur_row.Mapped != null && cur_row.Mapped.HasValue)
                    param.Value = cur_row.Mapped.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataIns;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataMod;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.ID, exc.Message));

                    righe_errate++;
                }


            }//fine loop su righe

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // ************************** tblArticoliInstallati **************************
            tableName = "tblArticoliInstallati";
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            command_delete.CommandText = "DELETE FROM " + tableName;
            command_delete.ExecuteNonQuery();


            // Each installed article becomes an INSERT with all seven columns, serial number and
            // firmware version included, both as text.
            foreach (DataStructure.tblArticoliInstallati cur_row in old_data.tblArticoliInstallati)
            {
                command = con_db.CreateCommand();
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                           ID
                                            ,IDArticolo
                                            ,NSerie
                                            ,IDPratica
                                            ,DataIns
                                            ,DataMod
                                            ,VersioneFW
                                           ) VALUES( 
                                           @ID
                                            ,@IDArticolo
                                            ,@NSerie
                                            ,@IDPratica
                                            ,@DataIns
                                            ,@DataMod
                                            ,@VersioneFW
                                           )";


                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                param.Value = cur_row.ID;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDArticolo", System.Data.SqlDbType.SmallInt);
                param.Value = cur_row.IDArticolo;
                command.Parameters.Add(param);
                // The parameters are added in a different order from the column list, and the
                // placeholder names match each value to its column.
                param = new SqlCeParameter("@IDPratica", System.Data.SqlDbType.Int);
                param.Value = cur_row.IDPratica;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@NSerie", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.NSerie;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@VersioneFW", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.VersioneFW;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataIns;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                param.Value = cur_row.DataMod;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.ID, exc.Message));

                    righe_errate++;
                }


            }//fine loop su righe

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // ************************** tblArticoliPratiche **************************
            tableName = "tblArticoliPratiche";
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            command_delete.CommandText = "DELETE FROM " + tableName;
            command_delete.ExecuteNonQuery();


            // One INSERT per entry. Only Quantita can be left out of the column list.
            foreach (DataStructure.tblArticoliPratiche cur_row in old_data.tblArticoliPratiche)
            {
                command = con_db.CreateCommand();
                // Example: with Quantita empty, the text is INSERT INTO tblArticoliPratiche( ID
                // ,IDPratica ,IDArticolo ,NSerie ,MACAddress ) with the matching five
                // placeholders.
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                           ID
                                            ,IDPratica
                                            ,IDArticolo
                                            " + (cur_row.Quantita.HasValue ? " ,Quantita " : "") + @"
                                            ,NSerie
                                            ,MACAddress
                                           ) VALUES( 
                                           @ID
                                            ,@IDPratica
                                            ,@IDArticolo
                                            " + (cur_row.Quantita.HasValue ? " ,@Quantita " : "") + @"
                                            ,@NSerie
                                            ,@MACAddress
                                           )";


                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                param.Value = cur_row.ID;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDArticolo", System.Data.SqlDbType.SmallInt);
                param.Value = cur_row.IDArticolo;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDPratica", System.Data.SqlDbType.Int);
                param.Value = cur_row.IDPratica;
                command.Parameters.Add(param);
                // @Quantita is SmallInt (−32768 to 32767) and is bound only when present.
                param = new SqlCeParameter("@Quantita", System.Data.SqlDbType.SmallInt);
                if (cur_row.Quantita != null && cur_row.Quantita.HasValue)
                    param.Value = cur_row.Quantita.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@NSerie", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.NSerie;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@MACAddress", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.MACAddress;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.ID, exc.Message));

                    righe_errate++;
                }


            }//fine loop su righe

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // ************************** tblCollaudi **************************
            tableName = "tblCollaudi";
            Program.Tracer_Trace_Information("Start saving data to " + tableName);

            righe_inserite = 0;
            righe_errate = 0;

            //svuoto la tabella
            command_delete = con_db.CreateCommand();
            command_delete.CommandText = "DELETE FROM " + tableName;
            command_delete.ExecuteNonQuery();


            // Unlike the other tables, here DataIns and DataMod are conditional as well, along
            // with Esito, Durata and Ordine.
            foreach (DataStructure.tblCollaudi cur_row in old_data.tblCollaudi)
            {
                command = con_db.CreateCommand();
                // Example: with only DataIns and Ordine set among the optional values, the columns
                // are ID, IDArticoloInstallato, DataIns, Descrizione, Ordine, and DataMod, Esito
                // and Durata are left to the database.
                command.CommandText = @"INSERT INTO " + tableName + @"( 
                                           ID
                                            ,IDArticoloInstallato
                                            " + (cur_row.DataIns.HasValue ? " ,DataIns " : "") + @"
                                            " + (cur_row.DataMod.HasValue ? " ,DataMod " : "") + @"
                                            " + (cur_row.Esito.HasValue ? " ,Esito " : "") + @"
                                            " + (cur_row.Durata.HasValue ? " ,Durata " : "") + @"
                                            ,Descrizione
                                            " + (cur_row.Ordine.HasValue ? " ,Ordine " : "") + @"
                                           ) VALUES( 
                                           @ID
                                            ,@IDArticoloInstallato
                                            " + (cur_row.DataIns.HasValue ? " ,@DataIns " : "") + @"
                                            " + (cur_row.DataMod.HasValue ? " ,@DataMod " : "") + @"
                                            " + (cur_row.Esito.HasValue ? " ,@Esito " : "") + @"
                                            " + (cur_row.Durata.HasValue ? " ,@Durata " : "") + @"
                                            ,@Descrizione
                                            " + (cur_row.Ordine.HasValue ? " ,@Ordine " : "") + @"
                                           )";


                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", System.Data.SqlDbType.Int);
                param.Value = cur_row.ID;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@IDArticoloInstallato", System.Data.SqlDbType.Int);
                param.Value = cur_row.IDArticoloInstallato;
                command.Parameters.Add(param);
                // Esito and Ordine are TinyInt, Durata is Int, and all three are bound only when
                // present.
                param = new SqlCeParameter("@Esito", System.Data.SqlDbType.TinyInt);
                if (cur_row.Esito != null && cur_row.Esito.HasValue)
                    param.Value = cur_row.Esito.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Durata", System.Data.SqlDbType.Int);
                if (cur_row.Durata != null && cur_row.Durata.HasValue)
                    param.Value = cur_row.Durata.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar);
                param.Value = cur_row.Descrizione;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@Ordine", System.Data.SqlDbType.TinyInt);
                if (cur_row.Ordine != null && cur_row.Ordine.HasValue)
                    param.Value = cur_row.Ordine.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                // Both dates are bound through the same HasValue branch as the numeric fields,
                // because in this table the SQL text includes them only when they exist.
                param = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                if (cur_row.DataIns != null && cur_row.DataIns.HasValue)
                    param.Value = cur_row.DataIns.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                if (cur_row.DataMod != null && cur_row.DataMod.HasValue)
                    param.Value = cur_row.DataMod.Value;
                else
                    param.Value = null;
                command.Parameters.Add(param);

                //eseguo insert
                try
                {
                    int rows_processed = command.ExecuteNonQuery();
                    if (rows_processed == 0)//errore riga non inserita
                        throw new Exception("No row inserted.");

                    righe_inserite += rows_processed;
                }
                catch (Exception exc)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", cur_row.ID, exc.Message));

                    righe_errate++;
                }


            }//fine loop su righe

            // Closes the final section. After it the totals include every table whose loop ran, so
            // an all-empty old_data gives 0 and 0.
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));

            // Example of the end state: if every table inserted all its rows except 3 failures
            // overall, righe_errate_totali is 3 and righe_inserite_totali is the total row count
            // of old_data minus 3.
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            //chiudo statment aperti
            command.Dispose();
            // Only the command objects these two variables still hold are released here: the last
            // INSERT and the last DELETE built. If every source list was empty, command is still
            // the placeholder created at the start of the method.
            command_delete.Dispose();
        }//fine metodo

    }
}
