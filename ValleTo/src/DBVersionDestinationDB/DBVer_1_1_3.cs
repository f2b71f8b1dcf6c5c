/*
 * Rebuilds the tables of a SQL Server Compact database at schema version 1.1.3 from the records
 * held in an OldData object, as one link in a chain of version handlers. The constructor sets
 * db_version to 1.1.3 and nextService to a 1.1.4 handler. CheckParameterService answers true only
 * for an exact version match, and SetDataToDB does the copying. Inside SetDataToDB each of the
 * twenty tables goes through the same steps on the shared connection: log the start, delete every
 * row, insert each saved record with its own parameterized command, then log the per-table counts
 * and add them to the two ref totals. The tables run in a fixed order, and parent tables such as
 * tblPratiche, tblSistemi and tblArticoliInstallati are refilled before the tables holding columns
 * such as IDPratica, IDSistema and IDArticoloInstallato.
 */
using System;
using System.Data.SqlServerCe;
using System.Data;
using System.Data.Common;
using ValleTo.DataStructure;
using System.IO;

namespace ValleTo.DBVersionDestinationDB
{
    // DB 1.1.3
    public class DBVer_1_1_3 : DBVersionDestinationDBServiceBase
    {
        /// <summary>
        /// Links this 1.1.3 handler to the 1.1.4 handler and records the version it handles.
        /// </summary>
        public DBVer_1_1_3()
        {
            // The 1.1.4 service comes next in the chain, so a version that does not match here is
            // passed on to it.
            this.nextService = new DBVer_1_1_4();
            // The version string set here is the one CheckParameterService compares with the
            // processed database version, so this handler accepts only a database whose version
            // compares equal to 1.1.3.
            this.db_version = new SWVersion.SWVersion("1.1.3");
        }

        /// <summary>
        /// Returns true only when this service's version equals the processed database version,
        /// that is, when ConfrontaVersioni returns 0. Any other result, higher or lower, returns
        /// false, so the caller can move on to nextService.
        /// </summary>
        public override bool CheckParameterService(SWVersion.SWVersion db_version_processed)
        {
            // Only a zero result is tested, so any non-zero value leads to false whatever its
            // sign. No null check is made on db_version_processed, so a null argument is handled,
            // or not, inside ConfrontaVersioni.
            if(SWVersion.SWVersion.ConfrontaVersioni(this.db_version, db_version_processed) == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Rebuilds every table of a 1.1.3 database from the saved records in old_data. Each table
        /// is emptied with DELETE and then refilled one row at a time, in the fixed order below.
        /// Both totals are reset to zero first, so the caller receives the counts for this run
        /// only, not added to earlier values. A failed INSERT is logged and counted, and the loop
        /// goes on with the next row. A failing DELETE is not caught, so it ends the method with
        /// the tables before it already rebuilt and the later ones untouched. An empty collection
        /// leaves its table empty.
        /// </summary>
        public override void SetDataToDB(SqlCeConnection con_db, OldData old_data, ref int righe_inserite_totali, ref int righe_errate_totali)
        {
            // con_db must already be open when this method is called. Every command below runs on
            // it directly, and this method neither opens nor closes the connection.
            SqlCeCommand cmd_ins = con_db.CreateCommand();
            SqlCeCommand cmd_del = con_db.CreateCommand();
            // The totals are overwritten here rather than added to, even though they are passed by
            // ref.
            righe_inserite_totali = 0;
            righe_errate_totali = 0;

            // These counters are per table and are reset at the start of each block. The block's
            // figures are then logged and added to the totals.
            int righe_inserite = 0;
            int righe_errate = 0;
            // tabella holds the name of the table being processed. It is concatenated into the
            // DELETE and INSERT text and into the trace messages, and it is only ever set from the
            // string literals in this method.
            string tabella = "";

            // tblLOG is the first table rebuilt. Its INSERT names IDInstallatore, DataIns and
            // IDErrore only when they hold a value, while ID and Descrizione are always written.
            tabella = "tblLOG";
            // Every table block opens with this start message and closes with a summary message,
            // so the error lines for each table appear in the trace between the two.
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            // A fresh command is created for each DELETE and replaces the one from the previous
            // block. Only the last one is disposed at the end of the method.
            cmd_del = con_db.CreateCommand();
            // The whole table is emptied before reinsertion, so existing rows are replaced and
            // never merged. The explicit keys from the saved records are inserted as they are,
            // which keeps references between tables consistent.
            cmd_del.CommandText = "DELETE FROM " + tabella;
            // The number of deleted rows is not read. If this DELETE throws, the exception leaves
            // the method, the insert loop below never runs, and the totals hold only the tables
            // already finished.
            cmd_del.ExecuteNonQuery();
            // Rows are inserted in the order the collection yields them. Two records with the same
            // ID give one inserted row and one error if the table enforces uniqueness on that
            // column, and either way the loop carries on.
            foreach (tblLOG oggetto_letto in old_data.tblLOG)
            {
                // A new command is created for each row so that its Parameters collection starts
                // empty. Reusing one command would leave the previous row's parameters in the
                // collection next to new ones with the same names.
                cmd_ins = con_db.CreateCommand();
                // The statement text is rebuilt for each row because the column list depends on
                // which nullable fields have a value. Each condition appears once in the column
                // list and once in VALUES, in the same order, so both lists always have the same
                // length. Example: ID 7, IDInstallatore 3, DataIns null and IDErrore null give the
                // columns ID, IDInstallatore, Descrizione and the placeholders @ID,
                // @IDInstallatore, @Descrizione. An omitted column receives its default, or NULL
                // if it has none.
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (   ID " + (oggetto_letto.IDInstallatore.HasValue ? @" ,IDInstallatore " : "") + (oggetto_letto.DataIns.HasValue ? @" ,DataIns " : "") + @" ,Descrizione " + (oggetto_letto.IDErrore.HasValue ? @" ,IDErrore " : "") + @" ) VALUES(   @ID " + (oggetto_letto.IDInstallatore.HasValue ? @" ,@IDInstallatore " : "") + (oggetto_letto.DataIns.HasValue ? @" ,@DataIns " : "") + @" ,@Descrizione " + (oggetto_letto.IDErrore.HasValue ? @" ,@IDErrore " : "") + @" )";
                // Each parameter is declared with an explicit SqlDbType rather than having its
                // type inferred from the .NET value.
                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", SqlDbType.Int);
                param.Value = oggetto_letto.ID;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDInstallatore", SqlDbType.Int);
                // A null value is left in the parameter, and the column is not named in the
                // statement for that row.
                if (oggetto_letto.IDInstallatore != null)
                    param.Value = oggetto_letto.IDInstallatore.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                // DataIns is assigned as the nullable itself rather than through .Value. Boxing a
                // nullable that has a value yields the plain DateTime, so the parameter gets the
                // same value either way.
                param = new SqlCeParameter("@DataIns", SqlDbType.DateTime);
                if (oggetto_letto.DataIns != null)
                    param.Value = oggetto_letto.DataIns;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                // Descrizione is always named in the statement, so a null description is passed as
                // the parameter value instead of the column being left out.
                param = new SqlCeParameter("@Descrizione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Descrizione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDErrore", SqlDbType.NVarChar);
                if (oggetto_letto.IDErrore != null)
                    param.Value = oggetto_letto.IDErrore.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                // Only the execution is inside the try block. Building the text and the parameters
                // happens outside it, so an exception raised there is not caught and ends the
                // method.
                try
                {
                    // ExecuteNonQuery returning 0 is treated as a failure just like an exception,
                    // so each row counts exactly once, either as inserted or as failed.
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    // For a single-row INSERT, ExecuteNonQuery reports one row on success, so
                    // righe_inserite grows by one per record. Example: 5 records with 1 failure
                    // leave righe_inserite at 4 and righe_errate at 1.
                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    // The failure is logged with the record key so the row can be found. The
                    // record is not retried.
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.ID, err.Message));
                    // Any exception type is caught here, including the one thrown just above for a
                    // zero count, so one bad record never stops the rest of the table.
                    righe_errate++;
                }
            }
            // The summary is logged per table. A table whose collection was empty reports 0 and 0.
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            // The per-table counts are added to the caller's totals only after the loop, so the
            // totals advance one table at a time. Example: tblLOG with 4 inserted and 1 failed
            // leaves the totals at 4 and 1 before tblLCID starts.
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // tblLCID has a fixed column list with no optional columns, so the same statement text
            // is built for every record, and null values reach the database as parameter values.
            tabella = "tblLCID";
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + tabella;
            cmd_del.ExecuteNonQuery();
            // If old_data.tblLCID were null, the foreach would throw outside any try block after
            // the table had already been emptied, which ends the method. The same holds for every
            // collection read below.
            foreach (tblLCID oggetto_letto in old_data.tblLCID)
            {
                cmd_ins = con_db.CreateCommand();
                // tblLCID has no ID column. LCID is written explicitly with the value from the
                // saved record, as the IDs are in the other tables.
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (   LCID  ,Lingua  ,Descrizione  ,CultureInfo  ,DataIns  ,DataMod  ) VALUES(   @LCID  ,@Lingua  ,@Descrizione  ,@CultureInfo  ,@DataIns  ,@DataMod  )";
                SqlCeParameter param = null;
                // LCID is sent as SmallInt, the same type used for LCID in tblTraduzioni_LCID
                // further down.
                param = new SqlCeParameter("@LCID", SqlDbType.SmallInt);
                param.Value = oggetto_letto.LCID;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Lingua", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Lingua;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Descrizione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@CultureInfo", SqlDbType.NVarChar);
                param.Value = oggetto_letto.CultureInfo;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataIns;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataMod;
                cmd_ins.Parameters.Add(param);
                try
                {
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    // This table has no ID column, so failures are logged with LCID in the ID
                    // slot.
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.LCID, err.Message));
                    righe_errate++;
                }
            }
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // tblTraduzioni is keyed by text. Its ID parameter is NVarChar, and the IDTraduzione
            // parameters in the later tables are sent with the same type.
            tabella = "tblTraduzioni";
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + tabella;
            cmd_del.ExecuteNonQuery();
            foreach (tblTraduzioni oggetto_letto in old_data.tblTraduzioni)
            {
                cmd_ins = con_db.CreateCommand();
                // tblTraduzioni writes four columns and none of them is optional, so every record
                // produces identical statement text and only the parameter values change.
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (   ID  ,Descrizione  ,DataIns  ,DataMod  ) VALUES(   @ID  ,@Descrizione  ,@DataIns  ,@DataMod  )";
                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", SqlDbType.NVarChar);
                param.Value = oggetto_letto.ID;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Descrizione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataIns;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataMod;
                cmd_ins.Parameters.Add(param);
                try
                {
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    // The key logged on failure is the text ID of the record, so it appears in the
                    // trace in the same form as it is stored.
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.ID, err.Message));
                    righe_errate++;
                }
            }
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // tblTraduzioni_LCID pairs a text IDTraduzione with a SmallInt LCID, which are the ID
            // types of the two tables rebuilt just before it, and it has its own Int ID.
            tabella = "tblTraduzioni_LCID";
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + tabella;
            cmd_del.ExecuteNonQuery();
            foreach (tblTraduzioni_LCID oggetto_letto in old_data.tblTraduzioni_LCID)
            {
                cmd_ins = con_db.CreateCommand();
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (   ID  ,IDTraduzione  ,LCID  ,Descrizione  ,DataIns  ,DataMod  ) VALUES(   @ID  ,@IDTraduzione  ,@LCID  ,@Descrizione  ,@DataIns  ,@DataMod  )";
                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", SqlDbType.Int);
                param.Value = oggetto_letto.ID;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDTraduzione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.IDTraduzione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@LCID", SqlDbType.SmallInt);
                param.Value = oggetto_letto.LCID;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Descrizione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataIns;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataMod;
                cmd_ins.Parameters.Add(param);
                try
                {
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.ID, err.Message));
                    righe_errate++;
                }
            }
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // tblTipologiePratica and the next block, tblStatiPratica, write the same five columns
            // and declare their IDs as TinyInt, whose range is 0 to 255.
            tabella = "tblTipologiePratica";
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + tabella;
            cmd_del.ExecuteNonQuery();
            foreach (tblTipologiePratica oggetto_letto in old_data.tblTipologiePratica)
            {
                cmd_ins = con_db.CreateCommand();
                // As in most blocks, the ID comes from the saved record and is inserted explicitly
                // rather than generated by the database.
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (   ID  ,Descrizione  ,IDTraduzione  ,DataIns  ,DataMod  ) VALUES(   @ID  ,@Descrizione  ,@IDTraduzione  ,@DataIns  ,@DataMod  )";
                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", SqlDbType.TinyInt);
                param.Value = oggetto_letto.ID;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Descrizione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDTraduzione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.IDTraduzione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataIns;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataMod;
                cmd_ins.Parameters.Add(param);
                try
                {
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.ID, err.Message));
                    righe_errate++;
                }
            }
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // tblStatiPratica is filled before tblPratiche and tblStoricoStatiPratica. Both of
            // those send IDStatoPratica as TinyInt, the type of this table's ID.
            tabella = "tblStatiPratica";
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + tabella;
            cmd_del.ExecuteNonQuery();
            foreach (tblStatiPratica oggetto_letto in old_data.tblStatiPratica)
            {
                cmd_ins = con_db.CreateCommand();
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (   ID  ,Descrizione  ,IDTraduzione  ,DataIns  ,DataMod  ) VALUES(   @ID  ,@Descrizione  ,@IDTraduzione  ,@DataIns  ,@DataMod  )";
                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", SqlDbType.TinyInt);
                param.Value = oggetto_letto.ID;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Descrizione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDTraduzione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.IDTraduzione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataIns;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataMod;
                cmd_ins.Parameters.Add(param);
                try
                {
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.ID, err.Message));
                    righe_errate++;
                }
            }
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // tblFamiglieArticoli uses an Int ID, and tblArticoli below sends IDFamigliaArticoli
            // with the same type.
            tabella = "tblFamiglieArticoli";
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + tabella;
            cmd_del.ExecuteNonQuery();
            foreach (tblFamiglieArticoli oggetto_letto in old_data.tblFamiglieArticoli)
            {
                cmd_ins = con_db.CreateCommand();
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (   ID  ,Descrizione  ,IDTraduzione  ,DataIns  ,DataMod  ) VALUES(   @ID  ,@Descrizione  ,@IDTraduzione  ,@DataIns  ,@DataMod  )";
                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", SqlDbType.Int);
                param.Value = oggetto_letto.ID;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Descrizione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDTraduzione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.IDTraduzione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataIns;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataMod;
                cmd_ins.Parameters.Add(param);
                try
                {
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.ID, err.Message));
                    righe_errate++;
                }
            }
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // tblArticoli is the only table here that writes VersioneSWMinima, which is copied as
            // text with no parsing or check.
            tabella = "tblArticoli";
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + tabella;
            cmd_del.ExecuteNonQuery();
            foreach (tblArticoli oggetto_letto in old_data.tblArticoli)
            {
                cmd_ins = con_db.CreateCommand();
                // Every column of tblArticoli is always named, so this text does not vary from one
                // record to the next.
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (   ID  ,CodiceArticolo  ,Descrizione  ,IDFamigliaArticoli  ,IDTraduzione  ,DataIns  ,DataMod  ,VersioneSWMinima  ) VALUES(   @ID  ,@CodiceArticolo  ,@Descrizione  ,@IDFamigliaArticoli  ,@IDTraduzione  ,@DataIns  ,@DataMod  ,@VersioneSWMinima  )";
                SqlCeParameter param = null;
                // tblArticoli declares its ID as SmallInt, whose range is -32768 to 32767.
                param = new SqlCeParameter("@ID", SqlDbType.SmallInt);
                param.Value = oggetto_letto.ID;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@CodiceArticolo", SqlDbType.NVarChar);
                param.Value = oggetto_letto.CodiceArticolo;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Descrizione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDFamigliaArticoli", SqlDbType.Int);
                param.Value = oggetto_letto.IDFamigliaArticoli;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDTraduzione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.IDTraduzione;
                cmd_ins.Parameters.Add(param);
                // The parameters are added in a different order from the column list. Each
                // placeholder in the text has a parameter of the same name, such as
                // @VersioneSWMinima.
                param = new SqlCeParameter("@VersioneSWMinima", SqlDbType.NVarChar);
                param.Value = oggetto_letto.VersioneSWMinima;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataIns;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataMod;
                cmd_ins.Parameters.Add(param);
                try
                {
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.ID, err.Message));
                    righe_errate++;
                }
            }
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // tblCategorieVeicoli has the same five-column shape as tblFamiglieArticoli, with an
            // Int ID and a text IDTraduzione.
            tabella = "tblCategorieVeicoli";
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + tabella;
            cmd_del.ExecuteNonQuery();
            foreach (tblCategorieVeicoli oggetto_letto in old_data.tblCategorieVeicoli)
            {
                cmd_ins = con_db.CreateCommand();
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (   ID  ,Descrizione  ,IDTraduzione  ,DataIns  ,DataMod  ) VALUES(   @ID  ,@Descrizione  ,@IDTraduzione  ,@DataIns  ,@DataMod  )";
                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", SqlDbType.Int);
                param.Value = oggetto_letto.ID;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Descrizione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDTraduzione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.IDTraduzione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataIns;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataMod;
                cmd_ins.Parameters.Add(param);
                try
                {
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.ID, err.Message));
                    righe_errate++;
                }
            }
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // tblVersioniDiagnosi carries Path, Url, Utente and Password as NVarChar values, which
            // this method copies from the saved record without change.
            tabella = "tblVersioniDiagnosi";
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + tabella;
            cmd_del.ExecuteNonQuery();
            foreach (tblVersioniDiagnosi oggetto_letto in old_data.tblVersioniDiagnosi)
            {
                cmd_ins = con_db.CreateCommand();
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (   ID  ,Descrizione  ,Path  ,Url  ,Utente  ,Password  ,DataIns  ,DataMod  ) VALUES(   @ID  ,@Descrizione  ,@Path  ,@Url  ,@Utente  ,@Password  ,@DataIns  ,@DataMod  )";
                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", SqlDbType.Int);
                param.Value = oggetto_letto.ID;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Descrizione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Path", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Path;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Url", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Url;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Utente", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Utente;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Password", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Password;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataIns;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataMod;
                cmd_ins.Parameters.Add(param);
                try
                {
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.ID, err.Message));
                    righe_errate++;
                }
            }
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // tblVersioniSW uses a TinyInt ID, the same type as IDVersioneSW in
            // tblVersioniMinimeSWArticoli and in tblPratiche.
            tabella = "tblVersioniSW";
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + tabella;
            cmd_del.ExecuteNonQuery();
            foreach (tblVersioniSW oggetto_letto in old_data.tblVersioniSW)
            {
                cmd_ins = con_db.CreateCommand();
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (   ID  ,Descrizione  ,DataIns  ,DataMod  ) VALUES(   @ID  ,@Descrizione  ,@DataIns  ,@DataMod  )";
                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", SqlDbType.TinyInt);
                param.Value = oggetto_letto.ID;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Descrizione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataIns;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataMod;
                cmd_ins.Parameters.Add(param);
                try
                {
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.ID, err.Message));
                    righe_errate++;
                }
            }
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // tblVersioniMinimeSWArticoli is filled after both tblArticoli and tblVersioniSW. Its
            // IDArticolo is SmallInt and its IDVersioneSW is TinyInt, which are the ID types of
            // those two tables.
            tabella = "tblVersioniMinimeSWArticoli";
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + tabella;
            cmd_del.ExecuteNonQuery();
            foreach (tblVersioniMinimeSWArticoli oggetto_letto in old_data.tblVersioniMinimeSWArticoli)
            {
                cmd_ins = con_db.CreateCommand();
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (   ID  ,IDArticolo  ,IDVersioneSW  ,VersioneMin  ,DataIns  ,DataMod  ) VALUES(   @ID  ,@IDArticolo  ,@IDVersioneSW  ,@VersioneMin  ,@DataIns  ,@DataMod  )";
                SqlCeParameter param = null;
                // The row's own ID is SmallInt in this table.
                param = new SqlCeParameter("@ID", SqlDbType.SmallInt);
                param.Value = oggetto_letto.ID;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDArticolo", SqlDbType.SmallInt);
                param.Value = oggetto_letto.IDArticolo;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDVersioneSW", SqlDbType.TinyInt);
                param.Value = oggetto_letto.IDVersioneSW;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@VersioneMin", SqlDbType.NVarChar);
                // VersioneMin is copied as text. No comparison with db_version or with any other
                // version is made here.
                param.Value = oggetto_letto.VersioneMin;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataIns;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataMod;
                cmd_ins.Parameters.Add(param);
                try
                {
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.ID, err.Message));
                    righe_errate++;
                }
            }
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // tblInstallatori has no date columns, so unlike most blocks no DataIns or DataMod
            // parameters are built. It is filled before tblPratiche, which sends IDInstallatore as
            // Int, the same type as this ID.
            tabella = "tblInstallatori";
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + tabella;
            cmd_del.ExecuteNonQuery();
            foreach (tblInstallatori oggetto_letto in old_data.tblInstallatori)
            {
                cmd_ins = con_db.CreateCommand();
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (   ID  ,UserName  ,Password  ,Descrizione  ,EMail  ,Telefono  ,Stato  ) VALUES(   @ID  ,@UserName  ,@Password  ,@Descrizione  ,@EMail  ,@Telefono  ,@Stato  )";
                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", SqlDbType.Int);
                param.Value = oggetto_letto.ID;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@UserName", SqlDbType.NVarChar);
                param.Value = oggetto_letto.UserName;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Password", SqlDbType.NVarChar);
                // UserName and Password are copied as stored text, and nothing in this method
                // transforms them.
                param.Value = oggetto_letto.Password;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Descrizione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@EMail", SqlDbType.NVarChar);
                param.Value = oggetto_letto.EMail;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Telefono", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Telefono;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Stato", SqlDbType.Int);
                param.Value = oggetto_letto.Stato;
                cmd_ins.Parameters.Add(param);
                try
                {
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.ID, err.Message));
                    righe_errate++;
                }
            }
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // The job rows are refilled after installers, job types and job states, which their ID
            // columns refer to.
            tabella = "tblPratiche";
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + tabella;
            cmd_del.ExecuteNonQuery();
            // Each record in old_data.tblPratiche becomes one INSERT. The flag defaults below are
            // computed per record, so records in the same run can get different defaults.
            foreach (tblPratiche oggetto_letto in old_data.tblPratiche)
            {
                cmd_ins = con_db.CreateCommand();

                // The statement for tblPratiche names 20 optional columns only when they hold a
                // value: 18 nullable fields tested with HasValue, plus Targa and Telaio tested
                // against null. Every other column is always named. Example: a record with only
                // Odometro and IDVersioneSW set adds Odometro after IDTipologiaPratica and
                // IDVersioneSW after TemplateConfigurazioneTBUSOutput in the column list, with the
                // matching placeholders at the same positions in VALUES.
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (  ID  ,NumeroPratica  ,DataIns  ,DataMod  ,IDInstallatore  ,DescCliente  ,IDTipologiaPratica " + (oggetto_letto.Odometro.HasValue ? @" ,Odometro " : "") + (oggetto_letto.PosInstX.HasValue ? @" ,PosInstX " : "") + (oggetto_letto.PosInstY.HasValue ? @" ,PosInstY " : "") + (oggetto_letto.PosInstGPSX.HasValue ? @" ,PosInstGPSX " : "") + (oggetto_letto.PosInstGPSY.HasValue ? @" ,PosInstGPSY " : "") + (oggetto_letto.CapacitaSerbatoio.HasValue ? @" ,CapacitaSerbatoio " : "") + (oggetto_letto.Targa != null ? @" ,Targa " : "") + (oggetto_letto.Telaio != null ? @" ,Telaio " : "") + @" ,IDStatoPratica  ,DataStato  ,ColoreVeicolo  ,IDCategoria  ,DescCategoria  ,IDMarca  ,DescMarca  ,IDModello  ,DescModello  ,IDMotorizzazione  ,DescMotorizzazione  ,IDCodiceVeicolo  ,DescCodiceVeicolo  ,IDLinea  ,DescLinea  ,IDPeriodo  ,DescPeriodo " + (oggetto_letto.AccGX.HasValue ? @" ,AccGX " : "") + (oggetto_letto.AccGY.HasValue ? @" ,AccGY " : "") + (oggetto_letto.AccGZ.HasValue ? @" ,AccGZ " : "") + (oggetto_letto.IDAngoloInstallazione.HasValue ? @" ,IDAngoloInstallazione " : "") + (oggetto_letto.IDEsito.HasValue ? @" ,IDEsito " : "") + @" ,DescrizioneEsito  ,CodicePratica  ,NoteCollaudo  ,DescrizioneInstallazione  ,TemplateConfigurazioneCompleto  ,TemplateConfigurazioneParziale " + (oggetto_letto.AccAsseInvalido.HasValue ? @" ,AccAsseInvalido " : "") + @" ,DataAutorizzazionePratica  ,DataScadenzaPratica  ,DocumentazioneInstallazione  ,NumeroOrdine  ,CodicePacchettoOrdine " + (oggetto_letto.DataFineCollaudo.HasValue ? @" ,DataFineCollaudo " : "") + @" ,PDFCollaudo  ,TemplateConfigurazioneTBUSInput  ,TemplateConfigurazioneTBUSOutput " + (oggetto_letto.IDVersioneSW.HasValue ? @" ,IDVersioneSW " : "") + (oggetto_letto.ConsumoUrbano.HasValue ? @" ,ConsumoUrbano " : "") + (oggetto_letto.ConsumoExtraurbano.HasValue ? @" ,ConsumoExtraurbano " : "") + (oggetto_letto.ConsumoMisto.HasValue ? @" ,ConsumoMisto " : "") + (oggetto_letto.IDTipoCarburante.HasValue ? @" ,IDTipoCarburante " : "") + @" ,SNSbloccati  ,TargaBloccata  ,DatiConsumiInseribili  ) VALUES(  @ID  ,@NumeroPratica  ,@DataIns  ,@DataMod  ,@IDInstallatore  ,@DescCliente  ,@IDTipologiaPratica " + (oggetto_letto.Odometro.HasValue ? @" ,@Odometro " : "") + (oggetto_letto.PosInstX.HasValue ? @" ,@PosInstX " : "") + (oggetto_letto.PosInstY.HasValue ? @" ,@PosInstY " : "") + (oggetto_letto.PosInstGPSX.HasValue ? @" ,@PosInstGPSX " : "") + (oggetto_letto.PosInstGPSY.HasValue ? @" ,@PosInstGPSY " : "") + (oggetto_letto.CapacitaSerbatoio.HasValue ? @" ,@CapacitaSerbatoio " : "") + (oggetto_letto.Targa != null ? @" ,@Targa " : "") + (oggetto_letto.Telaio != null ? @" ,@Telaio " : "") + @" ,@IDStatoPratica  ,@DataStato  ,@ColoreVeicolo  ,@IDCategoria  ,@DescCategoria  ,@IDMarca  ,@DescMarca  ,@IDModello  ,@DescModello  ,@IDMotorizzazione  ,@DescMotorizzazione  ,@IDCodiceVeicolo  ,@DescCodiceVeicolo  ,@IDLinea  ,@DescLinea  ,@IDPeriodo  ,@DescPeriodo " + (oggetto_letto.AccGX.HasValue ? @" ,@AccGX " : "") + (oggetto_letto.AccGY.HasValue ? @" ,@AccGY " : "") + (oggetto_letto.AccGZ.HasValue ? @" ,@AccGZ " : "") + (oggetto_letto.IDAngoloInstallazione.HasValue ? @" ,@IDAngoloInstallazione " : "") + (oggetto_letto.IDEsito.HasValue ? @" ,@IDEsito " : "") + @" ,@DescrizioneEsito  ,@CodicePratica  ,@NoteCollaudo  ,@DescrizioneInstallazione  ,@TemplateConfigurazioneCompleto  ,@TemplateConfigurazioneParziale " + (oggetto_letto.AccAsseInvalido.HasValue ? @" ,@AccAsseInvalido " : "") + @" ,@DataAutorizzazionePratica  ,@DataScadenzaPratica  ,@DocumentazioneInstallazione  ,@NumeroOrdine  ,@CodicePacchettoOrdine " + (oggetto_letto.DataFineCollaudo.HasValue ? @" ,@DataFineCollaudo " : "") + @" ,@PDFCollaudo  ,@TemplateConfigurazioneTBUSInput  ,@TemplateConfigurazioneTBUSOutput " + (oggetto_letto.IDVersioneSW.HasValue ? @" ,@IDVersioneSW " : "") + (oggetto_letto.ConsumoUrbano.HasValue ? @" ,@ConsumoUrbano " : "") + (oggetto_letto.ConsumoExtraurbano.HasValue ? @" ,@ConsumoExtraurbano " : "") + (oggetto_letto.ConsumoMisto.HasValue ? @" ,@ConsumoMisto " : "") + (oggetto_letto.IDTipoCarburante.HasValue ? @" ,@IDTipoCarburante " : "") + @" ,@SNSbloccati  ,@TargaBloccata  ,@DatiConsumiInseribili  )";

                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", SqlDbType.Int);
                param.Value = oggetto_letto.ID;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@NumeroPratica", SqlDbType.NVarChar);
                param.Value = oggetto_letto.NumeroPratica;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataIns;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataMod;
                cmd_ins.Parameters.Add(param);
                // IDInstallatore is always named for tblPratiche, unlike in tblLOG where it is
                // optional.
                param = new SqlCeParameter("@IDInstallatore", SqlDbType.Int);
                param.Value = oggetto_letto.IDInstallatore;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DescCliente", SqlDbType.NVarChar);
                param.Value = oggetto_letto.DescCliente;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDTipologiaPratica", SqlDbType.TinyInt);
                param.Value = oggetto_letto.IDTipologiaPratica;
                cmd_ins.Parameters.Add(param);
                // Each optional numeric field follows one pattern. The parameter holds the
                // unwrapped value when there is one and null otherwise, and the column is named in
                // the text only when there is a value.
                param = new SqlCeParameter("@Odometro", SqlDbType.Int);
                if (oggetto_letto.Odometro != null)
                    param.Value = oggetto_letto.Odometro.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                // PosInstX, PosInstY, PosInstGPSX and PosInstGPSY are all sent as SmallInt, whose
                // range is -32768 to 32767.
                param = new SqlCeParameter("@PosInstX", SqlDbType.SmallInt);
                if (oggetto_letto.PosInstX != null)
                    param.Value = oggetto_letto.PosInstX.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@PosInstY", SqlDbType.SmallInt);
                if (oggetto_letto.PosInstY != null)
                    param.Value = oggetto_letto.PosInstY.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@PosInstGPSX", SqlDbType.SmallInt);
                if (oggetto_letto.PosInstGPSX != null)
                    param.Value = oggetto_letto.PosInstGPSX.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@PosInstGPSY", SqlDbType.SmallInt);
                if (oggetto_letto.PosInstGPSY != null)
                    param.Value = oggetto_letto.PosInstGPSY.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@CapacitaSerbatoio", SqlDbType.Int);
                if (oggetto_letto.CapacitaSerbatoio != null)
                    param.Value = oggetto_letto.CapacitaSerbatoio.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                // Targa and Telaio are tested against null in the column list. An empty string
                // still names the column and is written as an empty value, while null leaves the
                // column out.
                param = new SqlCeParameter("@Targa", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Targa;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Telaio", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Telaio;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDStatoPratica", SqlDbType.TinyInt);
                param.Value = oggetto_letto.IDStatoPratica;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataStato", SqlDbType.DateTime);
                // DataStato and the other non-optional fields are always named and assigned
                // directly, whatever their value.
                param.Value = oggetto_letto.DataStato;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@ColoreVeicolo", SqlDbType.NVarChar);
                param.Value = oggetto_letto.ColoreVeicolo;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDCategoria", SqlDbType.Int);
                param.Value = oggetto_letto.IDCategoria;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DescCategoria", SqlDbType.NVarChar);
                param.Value = oggetto_letto.DescCategoria;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDMarca", SqlDbType.Int);
                param.Value = oggetto_letto.IDMarca;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DescMarca", SqlDbType.NVarChar);
                param.Value = oggetto_letto.DescMarca;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDModello", SqlDbType.Int);
                param.Value = oggetto_letto.IDModello;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DescModello", SqlDbType.NVarChar);
                param.Value = oggetto_letto.DescModello;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDMotorizzazione", SqlDbType.Int);
                param.Value = oggetto_letto.IDMotorizzazione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DescMotorizzazione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.DescMotorizzazione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDCodiceVeicolo", SqlDbType.Int);
                param.Value = oggetto_letto.IDCodiceVeicolo;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DescCodiceVeicolo", SqlDbType.NVarChar);
                param.Value = oggetto_letto.DescCodiceVeicolo;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDLinea", SqlDbType.Int);
                param.Value = oggetto_letto.IDLinea;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DescLinea", SqlDbType.NVarChar);
                param.Value = oggetto_letto.DescLinea;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDPeriodo", SqlDbType.Int);
                param.Value = oggetto_letto.IDPeriodo;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DescPeriodo", SqlDbType.NVarChar);
                param.Value = oggetto_letto.DescPeriodo;
                cmd_ins.Parameters.Add(param);
                // AccGX, AccGY and AccGZ are sent as Float, and each is named in the statement
                // only when it has a value.
                param = new SqlCeParameter("@AccGX", SqlDbType.Float);
                if (oggetto_letto.AccGX != null)
                    param.Value = oggetto_letto.AccGX.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@AccGY", SqlDbType.Float);
                if (oggetto_letto.AccGY != null)
                    param.Value = oggetto_letto.AccGY.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@AccGZ", SqlDbType.Float);
                if (oggetto_letto.AccGZ != null)
                    param.Value = oggetto_letto.AccGZ.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDAngoloInstallazione", SqlDbType.TinyInt);
                if (oggetto_letto.IDAngoloInstallazione != null)
                    param.Value = oggetto_letto.IDAngoloInstallazione.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDEsito", SqlDbType.Int);
                if (oggetto_letto.IDEsito != null)
                    param.Value = oggetto_letto.IDEsito.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DescrizioneEsito", SqlDbType.NVarChar);
                param.Value = oggetto_letto.DescrizioneEsito;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@CodicePratica", SqlDbType.NVarChar);
                param.Value = oggetto_letto.CodicePratica;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@NoteCollaudo", SqlDbType.NVarChar);
                param.Value = oggetto_letto.NoteCollaudo;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DescrizioneInstallazione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.DescrizioneInstallazione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@TemplateConfigurazioneCompleto", SqlDbType.NVarChar);
                param.Value = oggetto_letto.TemplateConfigurazioneCompleto;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@TemplateConfigurazioneParziale", SqlDbType.NVarChar);
                param.Value = oggetto_letto.TemplateConfigurazioneParziale;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@AccAsseInvalido", SqlDbType.SmallInt);
                if (oggetto_letto.AccAsseInvalido != null)
                    param.Value = oggetto_letto.AccAsseInvalido.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                // DataAutorizzazionePratica and DataScadenzaPratica are always named, unlike
                // DataFineCollaudo, which is included only when it has a value.
                param = new SqlCeParameter("@DataAutorizzazionePratica", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataAutorizzazionePratica;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataScadenzaPratica", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataScadenzaPratica;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DocumentazioneInstallazione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.DocumentazioneInstallazione;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@NumeroOrdine", SqlDbType.NVarChar);
                param.Value = oggetto_letto.NumeroOrdine;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@CodicePacchettoOrdine", SqlDbType.NVarChar);
                param.Value = oggetto_letto.CodicePacchettoOrdine;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataFineCollaudo", SqlDbType.DateTime);
                if (oggetto_letto.DataFineCollaudo != null)
                    param.Value = oggetto_letto.DataFineCollaudo.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@PDFCollaudo", SqlDbType.NVarChar);
                param.Value = oggetto_letto.PDFCollaudo;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@TemplateConfigurazioneTBUSInput", SqlDbType.NVarChar);
                param.Value = oggetto_letto.TemplateConfigurazioneTBUSInput;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@TemplateConfigurazioneTBUSOutput", SqlDbType.NVarChar);
                param.Value = oggetto_letto.TemplateConfigurazioneTBUSOutput;
                cmd_ins.Parameters.Add(param);
                // IDVersioneSW is optional in the column list, but it is also read below to choose
                // the default for the three flag columns. Its value therefore affects those flags
                // even when its own column is left out.
                param = new SqlCeParameter("@IDVersioneSW", SqlDbType.TinyInt);
                if (oggetto_letto.IDVersioneSW != null)
                    param.Value = oggetto_letto.IDVersioneSW.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                // ConsumoUrbano, ConsumoExtraurbano and ConsumoMisto are Float, and each is left
                // out of the statement when it is empty.
                param = new SqlCeParameter("@ConsumoUrbano", SqlDbType.Float);
                if (oggetto_letto.ConsumoUrbano != null)
                    param.Value = oggetto_letto.ConsumoUrbano.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@ConsumoExtraurbano", SqlDbType.Float);
                if (oggetto_letto.ConsumoExtraurbano != null)
                    param.Value = oggetto_letto.ConsumoExtraurbano.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@ConsumoMisto", SqlDbType.Float);
                if (oggetto_letto.ConsumoMisto != null)
                    param.Value = oggetto_letto.ConsumoMisto.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDTipoCarburante", SqlDbType.TinyInt);
                if (oggetto_letto.IDTipoCarburante != null)
                    param.Value = oggetto_letto.IDTipoCarburante.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                // Each of the three flags takes the record's own value when it has one. Otherwise
                // it is 1 when IDVersioneSW holds 4, and 0 in every other case, including when
                // IDVersioneSW is empty. Example: SNSbloccati null with IDVersioneSW 4 gives 1,
                // SNSbloccati null with IDVersioneSW 2 gives 0, and SNSbloccati 0 with
                // IDVersioneSW 4 gives 0, since a stored value always takes precedence.
                param = new SqlCeParameter("@SNSbloccati", SqlDbType.TinyInt);
                // These three flags are always written and never depend on the optional column
                // logic above.
                if (oggetto_letto.SNSbloccati != null)
                    param.Value = oggetto_letto.SNSbloccati.Value;
                else if (oggetto_letto.IDVersioneSW != null && oggetto_letto.IDVersioneSW.Value == (byte)4)
                    param.Value = 1;
                else
                    param.Value = 0;
                cmd_ins.Parameters.Add(param);
                // TargaBloccata follows the same rule as SNSbloccati: the stored value first, then
                // 1 when IDVersioneSW equals 4, then 0.
                param = new SqlCeParameter("@TargaBloccata", SqlDbType.TinyInt);
                if (oggetto_letto.TargaBloccata != null)
                    param.Value = oggetto_letto.TargaBloccata.Value;
                else if (oggetto_letto.IDVersioneSW != null && oggetto_letto.IDVersioneSW.Value == (byte)4)
                    param.Value = 1;
                else
                    param.Value = 0;
                cmd_ins.Parameters.Add(param);
                // DatiConsumiInseribili uses the same fallback. A record that has none of the
                // three flags and has IDVersioneSW 4 therefore gets all three columns written as
                // 1.
                param = new SqlCeParameter("@DatiConsumiInseribili", SqlDbType.TinyInt);
                if (oggetto_letto.DatiConsumiInseribili != null)
                    param.Value = oggetto_letto.DatiConsumiInseribili.Value;
                else if (oggetto_letto.IDVersioneSW != null && oggetto_letto.IDVersioneSW.Value == (byte)4)
                    param.Value = 1;
                else
                    param.Value = 0;
                cmd_ins.Parameters.Add(param);
                try
                {
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    // A failed tblPratiche insert is logged under its ID. Rows in later tables
                    // that carry that value in IDPratica are still attempted.
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.ID, err.Message));
                    righe_errate++;
                }
            }
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // The state history refers to IDPratica, so it is rebuilt after tblPratiche.
            tabella = "tblStoricoStatiPratica";
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + tabella;
            cmd_del.ExecuteNonQuery();
            // Every history record is inserted with its own ID and IDPratica as stored, whether or
            // not the matching tblPratiche row was inserted above.
            foreach (tblStoricoStatiPratica oggetto_letto in old_data.tblStoricoStatiPratica)
            {
                cmd_ins = con_db.CreateCommand();
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (   ID  ,IDPratica  ,IDStatoPratica  ,DataIns  ,Note  ) VALUES(   @ID  ,@IDPratica  ,@IDStatoPratica  ,@DataIns  ,@Note  )";
                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", SqlDbType.Int);
                param.Value = oggetto_letto.ID;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDPratica", SqlDbType.Int);
                param.Value = oggetto_letto.IDPratica;
                cmd_ins.Parameters.Add(param);
                // IDStatoPratica is TinyInt here, as it is in tblPratiche. Note is added before
                // DataIns although the column list names DataIns first, and each placeholder has a
                // parameter of the same name.
                param = new SqlCeParameter("@IDStatoPratica", SqlDbType.TinyInt);
                param.Value = oggetto_letto.IDStatoPratica;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Note", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Note;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataIns;
                cmd_ins.Parameters.Add(param);
                try
                {
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.ID, err.Message));
                    righe_errate++;
                }
            }
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // tblSistemi is filled after tblPratiche and before tblStatiParametri, which carries
            // IDSistema.
            tabella = "tblSistemi";
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            cmd_del = con_db.CreateCommand();
            // This table is emptied before its own children (parameter states) are refilled. The
            // fixed order of the blocks should be kept when adding tables.
            cmd_del.CommandText = "DELETE FROM " + tabella;
            cmd_del.ExecuteNonQuery();
            foreach (tblSistemi oggetto_letto in old_data.tblSistemi)
            {
                cmd_ins = con_db.CreateCommand();
                // Only IDVersioneDiagnosi and IDEsito are optional in tblSistemi, and the text
                // field VersioneDiagnosi is always written next to the optional
                // IDVersioneDiagnosi. Example: a record with IDEsito 2 and no IDVersioneDiagnosi
                // names IDEsito after FLAG_INIT and skips IDVersioneDiagnosi in both lists.
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (  ID  ,Sistema  ,Impianto  ,Variante  ,CP5  ,CFG_Errori  ,CFG_Timing  ,Delay  ,Batch  ,DIA_Timing  ,MAP  ,CFG  ,IDPratica  ,VersioneDiagnosi " + (oggetto_letto.IDVersioneDiagnosi.HasValue ? @" ,IDVersioneDiagnosi " : "") + @" ,DataIns  ,DataMod  ,FLAG_INIT " + (oggetto_letto.IDEsito.HasValue ? @" ,IDEsito " : "") + @" ,DescrizioneEsito  ,CodErrore  ) VALUES(  @ID  ,@Sistema  ,@Impianto  ,@Variante  ,@CP5  ,@CFG_Errori  ,@CFG_Timing  ,@Delay  ,@Batch  ,@DIA_Timing  ,@MAP  ,@CFG  ,@IDPratica  ,@VersioneDiagnosi " + (oggetto_letto.IDVersioneDiagnosi.HasValue ? @" ,@IDVersioneDiagnosi " : "") + @" ,@DataIns  ,@DataMod  ,@FLAG_INIT " + (oggetto_letto.IDEsito.HasValue ? @" ,@IDEsito " : "") + @" ,@DescrizioneEsito  ,@CodErrore  )";
                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", SqlDbType.Int);
                param.Value = oggetto_letto.ID;
                cmd_ins.Parameters.Add(param);
                // The fields from Sistema through CFG are all sent as NVarChar, and each one is
                // copied from the record without change.
                param = new SqlCeParameter("@Sistema", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Sistema;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Impianto", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Impianto;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Variante", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Variante;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@CP5", SqlDbType.NVarChar);
                param.Value = oggetto_letto.CP5;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@CFG_Errori", SqlDbType.NVarChar);
                param.Value = oggetto_letto.CFG_Errori;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@CFG_Timing", SqlDbType.NVarChar);
                param.Value = oggetto_letto.CFG_Timing;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Delay", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Delay;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Batch", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Batch;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DIA_Timing", SqlDbType.NVarChar);
                param.Value = oggetto_letto.DIA_Timing;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@MAP", SqlDbType.NVarChar);
                param.Value = oggetto_letto.MAP;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@CFG", SqlDbType.NVarChar);
                param.Value = oggetto_letto.CFG;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDPratica", SqlDbType.Int);
                param.Value = oggetto_letto.IDPratica;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@VersioneDiagnosi", SqlDbType.NVarChar);
                param.Value = oggetto_letto.VersioneDiagnosi;
                cmd_ins.Parameters.Add(param);
                // IDVersioneDiagnosi is Int, the type of the ID in tblVersioniDiagnosi, which was
                // filled earlier.
                param = new SqlCeParameter("@IDVersioneDiagnosi", SqlDbType.Int);
                if (oggetto_letto.IDVersioneDiagnosi != null)
                    param.Value = oggetto_letto.IDVersioneDiagnosi.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataIns;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataMod;
                cmd_ins.Parameters.Add(param);
                // FLAG_INIT is always named and is sent as text.
                param = new SqlCeParameter("@FLAG_INIT", SqlDbType.NVarChar);
                param.Value = oggetto_letto.FLAG_INIT;
                cmd_ins.Parameters.Add(param);
                // IDEsito for tblSistemi is declared TinyInt, so the parameter type covers values
                // from 0 to 255.
                param = new SqlCeParameter("@IDEsito", SqlDbType.TinyInt);
                if (oggetto_letto.IDEsito != null)
                    param.Value = oggetto_letto.IDEsito.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DescrizioneEsito", SqlDbType.NVarChar);
                param.Value = oggetto_letto.DescrizioneEsito;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@CodErrore", SqlDbType.NVarChar);
                param.Value = oggetto_letto.CodErrore;
                cmd_ins.Parameters.Add(param);
                try
                {
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.ID, err.Message));
                    righe_errate++;
                }
            }
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // The parameter states refer to IDSistema, so this block comes after tblSistemi has
            // been refilled.
            tabella = "tblStatiParametri";
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + tabella;
            cmd_del.ExecuteNonQuery();
            foreach (tblStatiParametri oggetto_letto in old_data.tblStatiParametri)
            {
                cmd_ins = con_db.CreateCommand();
                // In tblStatiParametri, Low and Hi are tested against null and Mapped is tested
                // with HasValue, and each is named only when it is present. Example: Low "10", Hi
                // null and Mapped 1 add Low and Mapped to both lists but not Hi.
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (   ID  ,IDSistema  ,IDVoce  ,Tipo " + (oggetto_letto.Low != null ? @" ,Low " : "") + (oggetto_letto.Hi != null ? @" ,Hi " : "") + (oggetto_letto.Mapped.HasValue ? @" ,Mapped " : "") + @" ,DataIns  ,DataMod  ) VALUES(   @ID  ,@IDSistema  ,@IDVoce  ,@Tipo " + (oggetto_letto.Low != null ? @" ,@Low " : "") + (oggetto_letto.Hi != null ? @" ,@Hi " : "") + (oggetto_letto.Mapped.HasValue ? @" ,@Mapped " : "") + @" ,@DataIns  ,@DataMod  )";
                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", SqlDbType.Int);
                param.Value = oggetto_letto.ID;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDSistema", SqlDbType.Int);
                param.Value = oggetto_letto.IDSistema;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDVoce", SqlDbType.Int);
                param.Value = oggetto_letto.IDVoce;
                cmd_ins.Parameters.Add(param);
                // Tipo is always written as TinyInt. Only Low, Hi and Mapped vary from one row to
                // the next.
                param = new SqlCeParameter("@Tipo", SqlDbType.TinyInt);
                param.Value = oggetto_letto.Tipo;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Low", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Low;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Hi", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Hi;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Mapped", SqlDbType.TinyInt);
                if (oggetto_letto.Mapped != null)
                    param.Value = oggetto_letto.Mapped.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataIns;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataMod;
                cmd_ins.Parameters.Add(param);
                try
                {
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.ID, err.Message));
                    righe_errate++;
                }
            }
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // Installed articles refer to both IDArticolo and IDPratica, so they follow
            // tblArticoli and tblPratiche.
            tabella = "tblArticoliInstallati";
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + tabella;
            cmd_del.ExecuteNonQuery();
            foreach (tblArticoliInstallati oggetto_letto in old_data.tblArticoliInstallati)
            {
                cmd_ins = con_db.CreateCommand();
                // tblArticoliInstallati has no optional columns, and NSerie and VersioneFW are
                // copied as text.
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (   ID  ,IDArticolo  ,NSerie  ,IDPratica  ,DataIns  ,DataMod  ,VersioneFW  ) VALUES(   @ID  ,@IDArticolo  ,@NSerie  ,@IDPratica  ,@DataIns  ,@DataMod  ,@VersioneFW  )";
                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", SqlDbType.Int);
                param.Value = oggetto_letto.ID;
                cmd_ins.Parameters.Add(param);
                // IDArticolo is SmallInt, the type of the ID in tblArticoli, and IDPratica is Int,
                // the type of the ID in tblPratiche.
                param = new SqlCeParameter("@IDArticolo", SqlDbType.SmallInt);
                param.Value = oggetto_letto.IDArticolo;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDPratica", SqlDbType.Int);
                param.Value = oggetto_letto.IDPratica;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@NSerie", SqlDbType.NVarChar);
                param.Value = oggetto_letto.NSerie;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@VersioneFW", SqlDbType.NVarChar);
                param.Value = oggetto_letto.VersioneFW;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataIns;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", SqlDbType.DateTime);
                param.Value = oggetto_letto.DataMod;
                cmd_ins.Parameters.Add(param);
                try
                {
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.ID, err.Message));
                    righe_errate++;
                }
            }
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // tblArticoliPratiche has no DataIns or DataMod columns, and only Quantita is
            // optional. Example: Quantita null gives the columns ID, IDPratica, IDArticolo,
            // NSerie, MACAddress.
            tabella = "tblArticoliPratiche";
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + tabella;
            cmd_del.ExecuteNonQuery();
            foreach (tblArticoliPratiche oggetto_letto in old_data.tblArticoliPratiche)
            {
                cmd_ins = con_db.CreateCommand();
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (   ID  ,IDPratica  ,IDArticolo " + (oggetto_letto.Quantita.HasValue ? @" ,Quantita " : "") + @" ,NSerie  ,MACAddress  ) VALUES(   @ID  ,@IDPratica  ,@IDArticolo " + (oggetto_letto.Quantita.HasValue ? @" ,@Quantita " : "") + @" ,@NSerie  ,@MACAddress  )";
                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", SqlDbType.Int);
                param.Value = oggetto_letto.ID;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDArticolo", SqlDbType.SmallInt);
                param.Value = oggetto_letto.IDArticolo;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@IDPratica", SqlDbType.Int);
                param.Value = oggetto_letto.IDPratica;
                cmd_ins.Parameters.Add(param);
                // Quantita is SmallInt. When it has a value it is named between IDArticolo and
                // NSerie in both lists.
                param = new SqlCeParameter("@Quantita", SqlDbType.SmallInt);
                if (oggetto_letto.Quantita != null)
                    param.Value = oggetto_letto.Quantita.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@NSerie", SqlDbType.NVarChar);
                param.Value = oggetto_letto.NSerie;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@MACAddress", SqlDbType.NVarChar);
                param.Value = oggetto_letto.MACAddress;
                cmd_ins.Parameters.Add(param);
                try
                {
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.ID, err.Message));
                    righe_errate++;
                }
            }
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // Tests refer to IDArticoloInstallato, so this table is rebuilt last.
            tabella = "tblCollaudi";
            Program.Tracer_Trace_Information("Start saving data to " + tabella);
            righe_inserite = 0;
            righe_errate = 0;
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + tabella;
            cmd_del.ExecuteNonQuery();
            // This is the last loop. After it come only the summary, the update of the totals and
            // the disposal of the commands.
            foreach (tblCollaudi oggetto_letto in old_data.tblCollaudi)
            {
                cmd_ins = con_db.CreateCommand();
                // In tblCollaudi even DataIns and DataMod are optional, together with Esito,
                // Durata and Ordine, while ID, IDArticoloInstallato and Descrizione are always
                // named. Example: a record with only DataIns and Esito set yields the columns ID,
                // IDArticoloInstallato, DataIns, Esito, Descrizione.
                cmd_ins.CommandText =
@"INSERT INTO " + tabella + @" (   ID  ,IDArticoloInstallato " + (oggetto_letto.DataIns.HasValue ? @" ,DataIns " : "") + (oggetto_letto.DataMod.HasValue ? @" ,DataMod " : "") + (oggetto_letto.Esito.HasValue ? @" ,Esito " : "") + (oggetto_letto.Durata.HasValue ? @" ,Durata " : "") + @" ,Descrizione " + (oggetto_letto.Ordine.HasValue ? @" ,Ordine " : "") + @" ) VALUES(   @ID  ,@IDArticoloInstallato " + (oggetto_letto.DataIns.HasValue ? @" ,@DataIns " : "") + (oggetto_letto.DataMod.HasValue ? @" ,@DataMod " : "") + (oggetto_letto.Esito.HasValue ? @" ,@Esito " : "") + (oggetto_letto.Durata.HasValue ? @" ,@Durata " : "") + @" ,@Descrizione " + (oggetto_letto.Ordine.HasValue ? @" ,@Ordine " : "") + @" )";
                SqlCeParameter param = null;
                param = new SqlCeParameter("@ID", SqlDbType.Int);
                param.Value = oggetto_letto.ID;
                cmd_ins.Parameters.Add(param);
                // IDArticoloInstallato is Int, the type of the ID in tblArticoliInstallati, which
                // was filled earlier in this method.
                param = new SqlCeParameter("@IDArticoloInstallato", SqlDbType.Int);
                param.Value = oggetto_letto.IDArticoloInstallato;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Esito", SqlDbType.TinyInt);
                if (oggetto_letto.Esito != null)
                    param.Value = oggetto_letto.Esito.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Durata", SqlDbType.Int);
                if (oggetto_letto.Durata != null)
                    param.Value = oggetto_letto.Durata.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@Descrizione", SqlDbType.NVarChar);
                param.Value = oggetto_letto.Descrizione;
                cmd_ins.Parameters.Add(param);
                // Esito and Ordine are TinyInt and Durata is Int, and each appears in the
                // statement only when it has a value.
                param = new SqlCeParameter("@Ordine", SqlDbType.TinyInt);
                if (oggetto_letto.Ordine != null)
                    param.Value = oggetto_letto.Ordine.Value;
                else
                    param.Value = null;
                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataIns", SqlDbType.DateTime);
                // Nullable dates are unwrapped with .Value before being assigned, the same as the
                // other nullable fields in this table.
                if (oggetto_letto.DataIns != null)
                    param.Value = oggetto_letto.DataIns.Value;
                else
                    param.Value = null;

                cmd_ins.Parameters.Add(param);
                param = new SqlCeParameter("@DataMod", SqlDbType.DateTime);
                if (oggetto_letto.DataMod != null)
                    param.Value = oggetto_letto.DataMod.Value;
                else
                    param.Value = null;

                cmd_ins.Parameters.Add(param);
                try
                {
                    int righe_interessate = cmd_ins.ExecuteNonQuery();
                    if (righe_interessate == 0)
                        throw new Exception("No row inserted.");

                    righe_inserite += righe_interessate;
                }
                catch (Exception err)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", oggetto_letto.ID, err.Message));
                    righe_errate++;
                }
            }
            // After this last summary the two ref totals hold the sums over all twenty tables.
            // Example: if only tblLOG and tblPratiche had records, with 4 inserted and 1 failed
            // and with 10 inserted and 2 failed, the caller sees 14 and 3.
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe_inserite, righe_errate));
            righe_inserite_totali += righe_inserite;
            righe_errate_totali += righe_errate;

            // Only the last created commands are disposed here. The commands created for earlier
            // rows and tables are left to the connection and the garbage collector.
            cmd_ins.Dispose();
            cmd_del.Dispose();
        }
    }
}
