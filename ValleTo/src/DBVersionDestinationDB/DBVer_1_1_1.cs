/*
 * Copies a snapshot of old data into a SQL Server Compact database for the schema step tagged
 * 1.1.1, one table after another. CheckParameterService reports whether this step answers to the
 * version being processed. SetDataToDB empties each destination table and then reinserts the rows
 * held in the matching OldData collection, tallying successes and failures per table and overall.
 * The constructor chains this step to a DBVer_1_1_2 instance through the inherited nextService
 * field and fixes the step's own version in the inherited db_version field. A failing insert is
 * logged, counted and skipped, while a failing DELETE ends the whole copy at once.
 */
using System;
using System.Data.SqlServerCe;

namespace ValleTo.DBVersionDestinationDB
{
    /// <summary>
    /// Overrides two members of DBVersionDestinationDBServiceBase: a version test and the data
    /// copy. It declares no fields of its own. It sets the inherited db_version and nextService in
    /// the constructor, and it reads db_version in CheckParameterService.
    /// </summary>
    public class DBVer_1_1_1 : DBVersionDestinationDBServiceBase
    {

        /// <summary>
        /// Building this step builds a DBVer_1_1_2 immediately, so the cost and any exception of
        /// that constructor occur here as well. Nothing in the chain link is created lazily.
        /// </summary>
        public DBVer_1_1_1()
        {
            // nextService is the following link of the chain. This class sets it once, here, and
            // never changes it afterwards.
            nextService = new DBVer_1_1_2();

            // The literal is parsed by SWVersion into the value that CheckParameterService
            // compares against. Editing "1.1.1" here changes which processed version makes this
            // step return true, without touching any other logic in the class.
            db_version = new SWVersion.SWVersion("1.1.1");
        }

        /// <summary>
        /// Returns true only when SWVersion.ConfrontaVersioni returns exactly 0, given this step's
        /// db_version first and the processed version second. Any other result, positive or
        /// negative, gives false. For example, a processed version for which the comparison yields
        /// 1 or -1 is rejected, while one yielding 0 selects this step. The method reads db_version
        /// and changes no state, so calling it several times has no side effect in this class.
        /// </summary>
        public override bool CheckParameterService(SWVersion.SWVersion db_version_processed)
        {
            if (SWVersion.SWVersion.ConfrontaVersioni(db_version, db_version_processed) == 0) return true;

            return false;
        }

        /// <summary>
        /// Rebuilds twenty tables of the destination database from old_data in a fixed order on
        /// con_db. The connection must already be open, because the method only creates and
        /// executes commands on it and begins no transaction of its own. Each table is emptied with
        /// DELETE, then filled with one INSERT per source row. On return the two ref counters hold
        /// the number of rows stored and the number of rows whose insert threw or affected nothing,
        /// summed over every table that was reached.
        /// </summary>
        public override void SetDataToDB(SqlCeConnection con_db, OldData old_data, ref int righe_inserite_totali, ref int righe_errate_totali)
        {
            // Both variables are reassigned for every table and every row. The delete command
            // created on the next line is always replaced before its first use. This insert
            // command is replaced as soon as the first source row arrives.
            SqlCeCommand cmd = con_db.CreateCommand();
            SqlCeCommand cmd_del = con_db.CreateCommand();

            // Both ref outputs start from zero here, so values passed in by the caller are
            // discarded and each call reports only its own work. Example: 5 log rows with 1
            // failure, followed by 3 LCID rows that all succeed, leave the totals at 7 inserted
            // and 1 in error after the second table.
            righe_inserite_totali = 0;
            righe_errate_totali = 0;
            // righe and righe_errate are per-table tallies. They are reset at the start of each
            // table's block, printed in that table's summary trace, and then added to the ref
            // totals.
            int righe;
            int righe_errate;

            // table names the current target. It is concatenated into both the DELETE and the
            // INSERT text, so it must match the destination table name exactly. It is always one
            // of the literals assigned below and never comes from the data.
            string table = "";

            #region tblLOG
            // Log rows come first. IDInstallatore, DataIns and IDErrore are nullable. Each of them
            // enters the column list only when it holds a value, so a missing value leaves that
            // column out of the INSERT, and the table supplies whatever it gives an omitted
            // column. ID and Descrizione are always listed.
            table = "tblLOG";
            // The start marker pairs with the summary written after the loop, so the two lines
            // bracket each table's work in the trace. Any per-row errors appear between them.
            Program.Tracer_Trace_Information("Start saving data to "+table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            // Every existing row is removed before inserting, so the table ends up mirroring
            // old_data rather than merging with it. Rows that exist only in the destination are
            // lost. The DELETE sits outside any try, so a failure here propagates to the caller
            // and the remaining tables are skipped. Each table is emptied just before its own
            // inserts, not all tables up front.
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();

            // Each element of old_data.tblLOG becomes one INSERT. An empty collection leaves the
            // table empty and produces a summary of zero new rows and zero errors.
            foreach (DataStructure.tblLOG row in old_data.tblLOG) 
            {
                // A fresh command per row keeps each row's parameters separate. Reusing one
                // command without clearing Parameters would keep piling up the parameters of
                // earlier rows.
                cmd = con_db.CreateCommand();

                // The column list and the VALUES list are built with the same conditions in the
                // same order, so the nth column always lines up with the nth placeholder. Example:
                // a row with IDInstallatore set, DataIns null and IDErrore set yields columns ID,
                // IDInstallatore, Descrizione, IDErrore and placeholders @ID, @IDInstallatore,
                // @Descrizione, @IDErrore. Any edit to one list needs the identical edit to the
                // other.
                cmd.CommandText = "INSERT INTO " + table + @" (
	   ID "
            + (row.IDInstallatore.HasValue ? " ,IDInstallatore " : "")
            + (row.DataIns.HasValue ? " ,DataIns " : "")
            + @" ,Descrizione "
            + (row.IDErrore.HasValue ? " ,IDErrore " : "")
            
            + @" ) VALUES(
	   @ID "
            + (row.IDInstallatore.HasValue ? " ,@IDInstallatore " : "")
            + (row.DataIns.HasValue ? " ,@DataIns " : "")
            + @" ,@Descrizione "
            + (row.IDErrore.HasValue ? " ,@IDErrore " : "")
            + @" )";
                SqlCeParameter par;
                par = null;
                // ID values are copied from the source instead of being generated, so keys that
                // other tables point at keep their old numbers. Values travel as parameters rather
                // than being spliced into the SQL text, so quotes inside strings such as
                // Descrizione do not change the statement.
                par = new SqlCeParameter("@ID", System.Data.SqlDbType.Int); par.Value = row.ID; cmd.Parameters.Add(par);

                // The parameter is added whether or not its column was included above. When
                // IDInstallatore has no value, the SQL text never mentions @IDInstallatore, so the
                // null assigned below never reaches the table.
                par = new SqlCeParameter("@IDInstallatore", System.Data.SqlDbType.Int); 
                if(row.IDInstallatore.HasValue)  par.Value = row.IDInstallatore.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);

                par = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime); 
                // DataIns is assigned as the nullable itself. When it has a value, this boxes to
                // the underlying DateTime, the same value that .Value would give.
                if(row.DataIns.HasValue)  par.Value = row.DataIns; 
                else par.Value= null;
                cmd.Parameters.Add(par);
			
                par = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar); 
                par.Value = row.Descrizione; 
                cmd.Parameters.Add(par);
			
                par = new SqlCeParameter("@IDErrore", System.Data.SqlDbType.NVarChar); 
                if(row.IDErrore.HasValue)  par.Value = row.IDErrore.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
                
                try
                {
                    // ExecuteNonQuery returns the number of affected rows. A single-row INSERT
                    // reports 1 when it succeeds, so righe grows by one for each stored row.
                    int righe_corrente = cmd.ExecuteNonQuery();

                    // A zero count is turned into an exception so that it takes the same path as a
                    // driver error. It is logged with the row's ID and counted in righe_errate
                    // instead of righe.
                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;

                }
                catch (Exception ex)
                {
                    // Any exception raised for this row is logged as "ID:<id>;error:<message>" and
                    // swallowed, so the loop moves on to the next row without retrying. The
                    // exception may come from the database, from converting a parameter value, or
                    // from the zero-count check above. Example: a failure on row 42 writes a trace
                    // starting "ID:42;" and raises righe_errate by one.
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.ID, ex.Message));
                    righe_errate++;
                }
            }

            // The summary covers this table only. For example, it reads "New rows:4 ; Rows with
            // errors:1" when one of five rows failed.
            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            // Adding each table's tallies to the ref totals is what makes the final values a sum
            // over all tables. A table never reached, because an earlier DELETE threw, contributes
            // nothing.
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;

            #endregion 

            #region tblLCID
            // Locales are keyed by LCID rather than by an ID column. All six columns are always
            // listed, with no conditional parts, so every bound value is named in the statement.
            table = "tblLCID";
            Program.Tracer_Trace_Information("Start saving data to "+table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();

            foreach (DataStructure.tblLCID row in old_data.tblLCID) 
            {
                cmd = con_db.CreateCommand();

                cmd.CommandText = "INSERT INTO " + table + @" (
	   LCID  ,Lingua  ,Descrizione  ,CultureInfo  ,DataIns  ,DataMod  
            ) VALUES(
	   @LCID  ,@Lingua  ,@Descrizione  ,@CultureInfo  ,@DataIns  ,@DataMod  
            )";
                SqlCeParameter par;
                par = null;
                // LCID is bound as SmallInt here and again as SmallInt in tblTraduzioni_LCID, so
                // both tables carry the key with the same parameter type.
                par = new SqlCeParameter("@LCID", System.Data.SqlDbType.SmallInt); par.Value = row.LCID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Lingua", System.Data.SqlDbType.NVarChar); par.Value = row.Lingua; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar); par.Value = row.Descrizione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@CultureInfo", System.Data.SqlDbType.NVarChar); par.Value = row.CultureInfo; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime); par.Value = row.DataIns; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime); par.Value = row.DataMod; cmd.Parameters.Add(par);

                try
                {
                    int righe_corrente = cmd.ExecuteNonQuery();

                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;

                }
                catch (Exception ex)
                {
                    // This trace prints row.LCID under the "ID:" label because this row type has
                    // no ID member. It is the only table that logs a different key.
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.LCID, ex.Message));
                    righe_errate++;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;

            #endregion 

            #region tblTraduzioni
            // Translation entries are keyed by a string ID. Several later tables refer to these
            // keys through an IDTraduzione column that is also bound as NVarChar.
            table = "tblTraduzioni";
            Program.Tracer_Trace_Information("Start saving data to "+table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();

            foreach (DataStructure.tblTraduzioni row in old_data.tblTraduzioni) 
            {
                cmd = con_db.CreateCommand();

                // Unlike the log table, the column list is fixed. Every column is named in the
                // statement and receives its bound value as it stands.
                cmd.CommandText = "INSERT INTO " + table + @" (
	   ID  ,Descrizione  ,DataIns  ,DataMod  
            ) VALUES(
	   @ID  ,@Descrizione  ,@DataIns  ,@DataMod  
            )";
                SqlCeParameter par;
                par = null;
                par = new SqlCeParameter("@ID", System.Data.SqlDbType.NVarChar); par.Value = row.ID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar); par.Value = row.Descrizione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime); par.Value = row.DataIns; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime); par.Value = row.DataMod; cmd.Parameters.Add(par);

                try
                {
                    int righe_corrente = cmd.ExecuteNonQuery();

                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;

                }
                catch (Exception ex)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.ID, ex.Message));
                    righe_errate++;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;

            #endregion 

            #region tblTraduzioni_LCID
            // This table links a translation key to a locale. IDTraduzione pairs with
            // tblTraduzioni.ID (both NVarChar) and LCID pairs with tblLCID.LCID (both SmallInt).
            // Both of those tables are refilled earlier in this method, so their keys are already
            // back in place when these rows go in.
            table = "tblTraduzioni_LCID";
            Program.Tracer_Trace_Information("Start saving data to "+table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();

            foreach (DataStructure.tblTraduzioni_LCID row in old_data.tblTraduzioni_LCID) 
            {
                cmd = con_db.CreateCommand();

                cmd.CommandText = "INSERT INTO " + table + @" (
	   ID  ,IDTraduzione  ,LCID  ,Descrizione  ,DataIns  ,DataMod  
            ) VALUES(
	   @ID  ,@IDTraduzione  ,@LCID  ,@Descrizione  ,@DataIns  ,@DataMod  
            )";
                SqlCeParameter par;
                par = null;
                par = new SqlCeParameter("@ID", System.Data.SqlDbType.Int); par.Value = row.ID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDTraduzione", System.Data.SqlDbType.NVarChar); par.Value = row.IDTraduzione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@LCID", System.Data.SqlDbType.SmallInt); par.Value = row.LCID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar); par.Value = row.Descrizione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime); par.Value = row.DataIns; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime); par.Value = row.DataMod; cmd.Parameters.Add(par);

                try
                {
                    int righe_corrente = cmd.ExecuteNonQuery();

                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;

                }
                catch (Exception ex)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.ID, ex.Message));
                    righe_errate++;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;

            #endregion 

            #region tblTipologiePratica
            // Practice types use a TinyInt ID. tblPratiche binds IDTipologiaPratica with the same
            // type, and this table is filled before it.
            table = "tblTipologiePratica";
            Program.Tracer_Trace_Information("Start saving data to " + table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();

            foreach (DataStructure.tblTipologiePratica row in old_data.tblTipologiePratica) 
            {
                cmd = con_db.CreateCommand();

                cmd.CommandText = "INSERT INTO " + table + @" (
	   ID  ,Descrizione  ,IDTraduzione  ,DataIns  ,DataMod  
            ) VALUES(
	   @ID  ,@Descrizione  ,@IDTraduzione  ,@DataIns  ,@DataMod  
            )";
                SqlCeParameter par;
                par = null;
                // TinyInt is the SQL Server type for whole numbers from 0 to 255. Every parameter
                // that refers to this key elsewhere in the method uses TinyInt as well.
                par = new SqlCeParameter("@ID", System.Data.SqlDbType.TinyInt); par.Value = row.ID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar); par.Value = row.Descrizione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDTraduzione", System.Data.SqlDbType.NVarChar); par.Value = row.IDTraduzione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime); par.Value = row.DataIns; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime); par.Value = row.DataMod; cmd.Parameters.Add(par);

                try
                {
                    int righe_corrente = cmd.ExecuteNonQuery();

                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;

                }
                catch (Exception ex)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.ID, ex.Message));
                    righe_errate++;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;

            #endregion 

            #region tblStatiPratica
            // Practice states have the same shape as practice types. Their TinyInt ID is matched
            // by IDStatoPratica in tblPratiche and in tblStoricoStatiPratica, both of which are
            // filled later.
            table = "tblStatiPratica";
            Program.Tracer_Trace_Information("Start saving data to " + table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();

            foreach (DataStructure.tblStatiPratica row in old_data.tblStatiPratica) 
            {
                cmd = con_db.CreateCommand();

                cmd.CommandText = "INSERT INTO " + table + @" (
	   ID  ,Descrizione  ,IDTraduzione  ,DataIns  ,DataMod  
            ) VALUES(
	   @ID  ,@Descrizione  ,@IDTraduzione  ,@DataIns  ,@DataMod  
            )";
                SqlCeParameter par;
                par = null;
                par = new SqlCeParameter("@ID", System.Data.SqlDbType.TinyInt); par.Value = row.ID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar); par.Value = row.Descrizione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDTraduzione", System.Data.SqlDbType.NVarChar); par.Value = row.IDTraduzione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime); par.Value = row.DataIns; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime); par.Value = row.DataMod; cmd.Parameters.Add(par);

                try
                {
                    int righe_corrente = cmd.ExecuteNonQuery();

                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;

                }
                catch (Exception ex)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.ID, ex.Message));
                    righe_errate++;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;

            #endregion 

            #region tblFamiglieArticoli
            // Article families use an Int ID. tblArticoli refers to it through IDFamigliaArticoli,
            // also bound as Int, and is filled right after this table.
            table = "tblFamiglieArticoli";
            Program.Tracer_Trace_Information("Start saving data to "+table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();

            foreach (DataStructure.tblFamiglieArticoli row in old_data.tblFamiglieArticoli) 
            {
                cmd = con_db.CreateCommand();

                cmd.CommandText = "INSERT INTO " + table + @" (
	   ID  ,Descrizione  ,IDTraduzione  ,DataIns  ,DataMod  
            ) VALUES(
	   @ID  ,@Descrizione  ,@IDTraduzione  ,@DataIns  ,@DataMod  
            )";
                SqlCeParameter par;
                par = null;
                par = new SqlCeParameter("@ID", System.Data.SqlDbType.Int); par.Value = row.ID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar); par.Value = row.Descrizione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDTraduzione", System.Data.SqlDbType.NVarChar); par.Value = row.IDTraduzione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime); par.Value = row.DataIns; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime); par.Value = row.DataMod; cmd.Parameters.Add(par);

                try
                {
                    int righe_corrente = cmd.ExecuteNonQuery();

                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;
                }
                catch (Exception ex)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.ID, ex.Message));
                    righe_errate++;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;

            #endregion 

            #region tblArticoli
            // Articles use a SmallInt ID. The IDArticolo parameters in
            // tblVersioniMinimeSWArticoli, tblArticoliInstallati and tblArticoliPratiche are
            // SmallInt too.
            table = "tblArticoli";
            Program.Tracer_Trace_Information("Start saving data to "+table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();

            foreach (DataStructure.tblArticoli row in old_data.tblArticoli) 
            {
                cmd = con_db.CreateCommand();

                cmd.CommandText = "INSERT INTO " + table + @" (
	   ID  ,CodiceArticolo  ,Descrizione  ,IDFamigliaArticoli  ,IDTraduzione  ,DataIns  ,DataMod  ,VersioneSWMinima  
            ) VALUES(
	   @ID  ,@CodiceArticolo  ,@Descrizione  ,@IDFamigliaArticoli  ,@IDTraduzione  ,@DataIns  ,@DataMod  ,@VersioneSWMinima  
            )";
                SqlCeParameter par;
                par = null;
                par = new SqlCeParameter("@ID", System.Data.SqlDbType.SmallInt); par.Value = row.ID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@CodiceArticolo", System.Data.SqlDbType.NVarChar); par.Value = row.CodiceArticolo; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar); par.Value = row.Descrizione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDFamigliaArticoli", System.Data.SqlDbType.Int); par.Value = row.IDFamigliaArticoli; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDTraduzione", System.Data.SqlDbType.NVarChar); par.Value = row.IDTraduzione; cmd.Parameters.Add(par);
                // VersioneSWMinima is added before DataIns and DataMod, although the column list
                // names it last. Placeholders are matched by name, so the order of Parameters.Add
                // does not need to follow the column order.
                par = new SqlCeParameter("@VersioneSWMinima", System.Data.SqlDbType.NVarChar); par.Value = row.VersioneSWMinima; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime); par.Value = row.DataIns; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime); par.Value = row.DataMod; cmd.Parameters.Add(par);

                try
                {
                    int righe_corrente = cmd.ExecuteNonQuery();

                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;

                }
                catch (Exception ex)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.ID, ex.Message));
                    righe_errate++;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;

            #endregion 

            #region tblCategorieVeicoli
            // Vehicle categories use an Int ID. tblPratiche binds IDCategoria as Int, alongside a
            // DescCategoria text copied into the same row.
            table = "tblCategorieVeicoli";
            Program.Tracer_Trace_Information("Start saving data to "+table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();

            foreach (DataStructure.tblCategorieVeicoli row in old_data.tblCategorieVeicoli) 
            {
                cmd = con_db.CreateCommand();

                cmd.CommandText = "INSERT INTO " + table + @" (
	   ID  ,Descrizione  ,IDTraduzione  ,DataIns  ,DataMod  
            ) VALUES(
	   @ID  ,@Descrizione  ,@IDTraduzione  ,@DataIns  ,@DataMod  
            )";
                SqlCeParameter par;
                par = null;
                par = new SqlCeParameter("@ID", System.Data.SqlDbType.Int); par.Value = row.ID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar); par.Value = row.Descrizione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDTraduzione", System.Data.SqlDbType.NVarChar); par.Value = row.IDTraduzione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime); par.Value = row.DataIns; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime); par.Value = row.DataMod; cmd.Parameters.Add(par);

                try
                {
                    int righe_corrente = cmd.ExecuteNonQuery();

                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;

                }
                catch (Exception ex)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.ID, ex.Message));
                    righe_errate++;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;

            #endregion 

            #region tblVersioniDiagnosi
            // Diagnosis versions carry Path, Url, Utente and Password strings, copied verbatim
            // from the source. Their Int ID is what tblSistemi refers to through
            // IDVersioneDiagnosi.
            table = "tblVersioniDiagnosi";
            Program.Tracer_Trace_Information("Start saving data to "+table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();

            foreach (DataStructure.tblVersioniDiagnosi row in old_data.tblVersioniDiagnosi) 
            {
                cmd = con_db.CreateCommand();

                cmd.CommandText = "INSERT INTO " + table + @" (
	   ID  ,Descrizione  ,Path  ,Url  ,Utente  ,Password  ,DataIns  ,DataMod  
            ) VALUES(
	   @ID  ,@Descrizione  ,@Path  ,@Url  ,@Utente  ,@Password  ,@DataIns  ,@DataMod  
            )";
                SqlCeParameter par;
                par = null;
                par = new SqlCeParameter("@ID", System.Data.SqlDbType.Int); par.Value = row.ID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar); par.Value = row.Descrizione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Path", System.Data.SqlDbType.NVarChar); par.Value = row.Path; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Url", System.Data.SqlDbType.NVarChar); par.Value = row.Url; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Utente", System.Data.SqlDbType.NVarChar); par.Value = row.Utente; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Password", System.Data.SqlDbType.NVarChar); par.Value = row.Password; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime); par.Value = row.DataIns; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime); par.Value = row.DataMod; cmd.Parameters.Add(par);

                try
                {
                    int righe_corrente = cmd.ExecuteNonQuery();

                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;

                }
                catch (Exception ex)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.ID, ex.Message));
                    righe_errate++;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;
            #endregion 

            #region tblVersioniSW
            // Software versions use a TinyInt ID. IDVersioneSW is also TinyInt in
            // tblVersioniMinimeSWArticoli and in tblPratiche, both of which come after this table.
            table = "tblVersioniSW";
            Program.Tracer_Trace_Information("Start saving data to "+table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();

            foreach (DataStructure.tblVersioniSW row in old_data.tblVersioniSW) 
            {
                cmd = con_db.CreateCommand();

                cmd.CommandText = "INSERT INTO " + table + @" (
	   ID  ,Descrizione  ,DataIns  ,DataMod  
            ) VALUES(
	   @ID  ,@Descrizione  ,@DataIns  ,@DataMod  
            )";
                SqlCeParameter par;
                par = null;
                par = new SqlCeParameter("@ID", System.Data.SqlDbType.TinyInt); par.Value = row.ID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar); par.Value = row.Descrizione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime); par.Value = row.DataIns; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime); par.Value = row.DataMod; cmd.Parameters.Add(par);

                try
                {
                    int righe_corrente = cmd.ExecuteNonQuery();

                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;
                    
                }
                catch (Exception ex)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.ID, ex.Message));
                    righe_errate++;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;

            #endregion 

            #region tblVersioniMinimeSWArticoli
            // Each row ties an article (IDArticolo, SmallInt) and a software version
            // (IDVersioneSW, TinyInt) to a VersioneMin string. Both referenced tables are refilled
            // above this point, and the row's own ID is SmallInt.
            table = "tblVersioniMinimeSWArticoli";
            Program.Tracer_Trace_Information("Start saving data to "+table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();

            foreach (DataStructure.tblVersioniMinimeSWArticoli row in old_data.tblVersioniMinimeSWArticoli) 
            {
                cmd = con_db.CreateCommand();

                cmd.CommandText = "INSERT INTO " + table + @" (
	   ID  ,IDArticolo  ,IDVersioneSW  ,VersioneMin  ,DataIns  ,DataMod  
            ) VALUES(
	   @ID  ,@IDArticolo  ,@IDVersioneSW  ,@VersioneMin  ,@DataIns  ,@DataMod  
            )";
                SqlCeParameter par;
                par = null;
                par = new SqlCeParameter("@ID", System.Data.SqlDbType.SmallInt); par.Value = row.ID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDArticolo", System.Data.SqlDbType.SmallInt); par.Value = row.IDArticolo; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDVersioneSW", System.Data.SqlDbType.TinyInt); par.Value = row.IDVersioneSW; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@VersioneMin", System.Data.SqlDbType.NVarChar); par.Value = row.VersioneMin; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime); par.Value = row.DataIns; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime); par.Value = row.DataMod; cmd.Parameters.Add(par);

                try
                {
                    int righe_corrente = cmd.ExecuteNonQuery();

                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;

                }
                catch (Exception ex)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.ID, ex.Message));
                    righe_errate++;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;

            #endregion 

            #region tblInstallatori
            // Installers use an Int ID. That ID matches IDInstallatore in tblPratiche, filled
            // later, and in tblLOG, which this method writes first of all, before this table.
            table = "tblInstallatori";
            Program.Tracer_Trace_Information("Start saving data to "+table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();

            foreach (DataStructure.tblInstallatori row in old_data.tblInstallatori) 
            {
                cmd = con_db.CreateCommand();

                cmd.CommandText = "INSERT INTO " + table + @" (
	   ID  ,UserName  ,Password  ,Descrizione  ,EMail  ,Telefono  ,Stato  
            ) VALUES(
	   @ID  ,@UserName  ,@Password  ,@Descrizione  ,@EMail  ,@Telefono  ,@Stato  
            )";
                SqlCeParameter par;
                par = null;
                par = new SqlCeParameter("@ID", System.Data.SqlDbType.Int); par.Value = row.ID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@UserName", System.Data.SqlDbType.NVarChar); par.Value = row.UserName; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Password", System.Data.SqlDbType.NVarChar); par.Value = row.Password; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar); par.Value = row.Descrizione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@EMail", System.Data.SqlDbType.NVarChar); par.Value = row.EMail; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Telefono", System.Data.SqlDbType.NVarChar); par.Value = row.Telefono; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Stato", System.Data.SqlDbType.Int); par.Value = row.Stato; cmd.Parameters.Add(par);

                try
                {
                    int righe_corrente = cmd.ExecuteNonQuery();

                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;

                }
                catch (Exception ex)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.ID, ex.Message));
                    righe_errate++;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;

            #endregion 

            #region tblPratiche
            // This is the widest table. Its nullable numeric and date fields, together with the
            // string fields Targa and Telaio, enter the statement only when present. All other
            // columns are always listed and receive their values directly.
            table = "tblPratiche";
            Program.Tracer_Trace_Information("Start saving data to " + table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();

            foreach (DataStructure.tblPratiche row in old_data.tblPratiche) 
            {
                cmd = con_db.CreateCommand();

                // Both halves repeat the same sixteen conditions in the same sequence. Example:
                // Odometro set, all positions and CapacitaSerbatoio null, Targa set, Telaio null
                // gives "...IDTipologiaPratica, Odometro, Targa, IDStatoPratica..." with matching
                // placeholders. A condition added to only one half would misalign every later
                // column or make the two counts differ.
                cmd.CommandText = "INSERT INTO " + table + @" (
	  ID  ,NumeroPratica  ,DataIns  ,DataMod  ,IDInstallatore  ,DescCliente  ,IDTipologiaPratica "
            + (row.Odometro.HasValue ? " ,Odometro " : "")
            + (row.PosInstX.HasValue ? " ,PosInstX " : "")
            + (row.PosInstY.HasValue ? " ,PosInstY " : "")
            + (row.PosInstGPSX.HasValue ? " ,PosInstGPSX " : "")
            + (row.PosInstGPSY.HasValue ? " ,PosInstGPSY " : "")
            + (row.CapacitaSerbatoio.HasValue ? " ,CapacitaSerbatoio " : "")
            + (row.Targa != null ? " ,Targa " : "")
            + (row.Telaio != null ? " ,Telaio " : "")
            + @" ,IDStatoPratica  ,DataStato  ,ColoreVeicolo  ,IDCategoria  ,DescCategoria  ,IDMarca  ,DescMarca  ,IDModello  ,DescModello  ,IDMotorizzazione  ,DescMotorizzazione  ,IDCodiceVeicolo  ,DescCodiceVeicolo  ,IDLinea  ,DescLinea  ,IDPeriodo  ,DescPeriodo "
            + (row.AccGX.HasValue ? " ,AccGX " : "")
            + (row.AccGY.HasValue ? " ,AccGY " : "")
            + (row.AccGZ.HasValue ? " ,AccGZ " : "")
            + (row.IDAngoloInstallazione.HasValue ? " ,IDAngoloInstallazione " : "")
            + (row.IDEsito.HasValue ? " ,IDEsito " : "")
            + @" ,DescrizioneEsito  ,CodicePratica  ,NoteCollaudo  ,DescrizioneInstallazione  ,TemplateConfigurazioneCompleto  ,TemplateConfigurazioneParziale "
            + (row.AccAsseInvalido.HasValue ? " ,AccAsseInvalido " : "")
            + @" ,DataAutorizzazionePratica  ,DataScadenzaPratica  ,DocumentazioneInstallazione  ,NumeroOrdine  ,CodicePacchettoOrdine "
            + (row.DataFineCollaudo.HasValue ? " ,DataFineCollaudo " : "")
            + @" ,PDFCollaudo  ,TemplateConfigurazioneTBUSInput  ,TemplateConfigurazioneTBUSOutput "
            + (row.IDVersioneSW.HasValue ? " ,IDVersioneSW " : "")
            + @" ) VALUES(
	  @ID  ,@NumeroPratica  ,@DataIns  ,@DataMod  ,@IDInstallatore  ,@DescCliente  ,@IDTipologiaPratica "
            + (row.Odometro.HasValue ? " ,@Odometro " : "")
            + (row.PosInstX.HasValue ? " ,@PosInstX " : "")
            + (row.PosInstY.HasValue ? " ,@PosInstY " : "")
            + (row.PosInstGPSX.HasValue ? " ,@PosInstGPSX " : "")
            + (row.PosInstGPSY.HasValue ? " ,@PosInstGPSY " : "")
            + (row.CapacitaSerbatoio.HasValue ? " ,@CapacitaSerbatoio " : "")
            + (row.Targa != null ? " ,@Targa " : "")
            + (row.Telaio != null ? " ,@Telaio " : "")
            + @" ,@IDStatoPratica  ,@DataStato  ,@ColoreVeicolo  ,@IDCategoria  ,@DescCategoria  ,@IDMarca  ,@DescMarca  ,@IDModello  ,@DescModello  ,@IDMotorizzazione  ,@DescMotorizzazione  ,@IDCodiceVeicolo  ,@DescCodiceVeicolo  ,@IDLinea  ,@DescLinea  ,@IDPeriodo  ,@DescPeriodo "
            + (row.AccGX.HasValue ? " ,@AccGX " : "")
            + (row.AccGY.HasValue ? " ,@AccGY " : "")
            + (row.AccGZ.HasValue ? " ,@AccGZ " : "")
            + (row.IDAngoloInstallazione.HasValue ? " ,@IDAngoloInstallazione " : "")
            + (row.IDEsito.HasValue ? " ,@IDEsito " : "")
            + @" ,@DescrizioneEsito  ,@CodicePratica  ,@NoteCollaudo  ,@DescrizioneInstallazione  ,@TemplateConfigurazioneCompleto  ,@TemplateConfigurazioneParziale "
            + (row.AccAsseInvalido.HasValue ? " ,@AccAsseInvalido " : "")
            + @" ,@DataAutorizzazionePratica  ,@DataScadenzaPratica  ,@DocumentazioneInstallazione  ,@NumeroOrdine  ,@CodicePacchettoOrdine "
            + (row.DataFineCollaudo.HasValue ? " ,@DataFineCollaudo " : "")
            + @" ,@PDFCollaudo  ,@TemplateConfigurazioneTBUSInput  ,@TemplateConfigurazioneTBUSOutput "
            + (row.IDVersioneSW.HasValue ? " ,@IDVersioneSW " : "")
            + @" )";
                SqlCeParameter par;
                par = null;
                // IDInstallatore below is bound as Int, IDTipologiaPratica as TinyInt and
                // IDStatoPratica as TinyInt. These are the same types their source tables bind as
                // ID, filled earlier.
                par = new SqlCeParameter("@ID", System.Data.SqlDbType.Int); par.Value = row.ID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@NumeroPratica", System.Data.SqlDbType.NVarChar); par.Value = row.NumeroPratica; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime); par.Value = row.DataIns; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime); par.Value = row.DataMod; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDInstallatore", System.Data.SqlDbType.Int); par.Value = row.IDInstallatore; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DescCliente", System.Data.SqlDbType.NVarChar); par.Value = row.DescCliente; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDTipologiaPratica", System.Data.SqlDbType.TinyInt); par.Value = row.IDTipologiaPratica; cmd.Parameters.Add(par);
                // Nullable fields follow the same pattern throughout this block. Value takes
                // .Value when the field is present. Otherwise it is set to null, and the
                // placeholder does not appear in the SQL text.
                par = new SqlCeParameter("@Odometro", System.Data.SqlDbType.Int);
                if(row.Odometro.HasValue)  par.Value = row.Odometro.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
			
                par = new SqlCeParameter("@PosInstX", System.Data.SqlDbType.SmallInt);
                if(row.PosInstX.HasValue)  par.Value = row.PosInstX.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
			
                par = new SqlCeParameter("@PosInstY", System.Data.SqlDbType.SmallInt);
                if(row.PosInstY.HasValue)  par.Value = row.PosInstY.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
			
                par = new SqlCeParameter("@PosInstGPSX", System.Data.SqlDbType.SmallInt);
                if(row.PosInstGPSX.HasValue)  par.Value = row.PosInstGPSX.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
			
                par = new SqlCeParameter("@PosInstGPSY", System.Data.SqlDbType.SmallInt);
                if(row.PosInstGPSY.HasValue)  par.Value = row.PosInstGPSY.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
			
                par = new SqlCeParameter("@CapacitaSerbatoio", System.Data.SqlDbType.Int);
                if(row.CapacitaSerbatoio.HasValue)  par.Value = row.CapacitaSerbatoio.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
                // Targa and Telaio are tested against null rather than HasValue because they are
                // references, so an empty string counts as present and is written. When either one
                // is null, its placeholder is absent from the statement.
                par = new SqlCeParameter("@Targa", System.Data.SqlDbType.NVarChar); par.Value = row.Targa; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Telaio", System.Data.SqlDbType.NVarChar); par.Value = row.Telaio; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDStatoPratica", System.Data.SqlDbType.TinyInt); par.Value = row.IDStatoPratica; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataStato", System.Data.SqlDbType.DateTime); par.Value = row.DataStato; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@ColoreVeicolo", System.Data.SqlDbType.NVarChar); par.Value = row.ColoreVeicolo; 
                par.ParameterName = "@ColoreVeicolo";
                par.SqlDbType = System.Data.SqlDbType.NVarChar;
                cmd.Parameters.Add(par);

                par = new SqlCeParameter("@IDCategoria", System.Data.SqlDbType.Int); par.Value = row.IDCategoria; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DescCategoria", System.Data.SqlDbType.NVarChar); par.Value = row.DescCategoria; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDMarca", System.Data.SqlDbType.Int); par.Value = row.IDMarca; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DescMarca", System.Data.SqlDbType.NVarChar); par.Value = row.DescMarca; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDModello", System.Data.SqlDbType.Int); par.Value = row.IDModello; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DescModello", System.Data.SqlDbType.NVarChar); par.Value = row.DescModello; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDMotorizzazione", System.Data.SqlDbType.Int); par.Value = row.IDMotorizzazione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DescMotorizzazione", System.Data.SqlDbType.NVarChar); par.Value = row.DescMotorizzazione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDCodiceVeicolo", System.Data.SqlDbType.Int); par.Value = row.IDCodiceVeicolo; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DescCodiceVeicolo", System.Data.SqlDbType.NVarChar); par.Value = row.DescCodiceVeicolo; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDLinea", System.Data.SqlDbType.Int); par.Value = row.IDLinea; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DescLinea", System.Data.SqlDbType.NVarChar); par.Value = row.DescLinea; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDPeriodo", System.Data.SqlDbType.Int); par.Value = row.IDPeriodo; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DescPeriodo", System.Data.SqlDbType.NVarChar); par.Value = row.DescPeriodo; cmd.Parameters.Add(par);
                // Float is the SQL Server eight-byte floating type. The three acceleration axes
                // are bound with it and are each listed only when they hold a value.
                par = new SqlCeParameter("@AccGX", System.Data.SqlDbType.Float);
                if(row.AccGX.HasValue)  par.Value = row.AccGX.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
			
                par = new SqlCeParameter("@AccGY", System.Data.SqlDbType.Float);
                if(row.AccGY.HasValue)  par.Value = row.AccGY.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
			
                par = new SqlCeParameter("@AccGZ", System.Data.SqlDbType.Float);
                if(row.AccGZ.HasValue)  par.Value = row.AccGZ.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
			
                par = new SqlCeParameter("@IDAngoloInstallazione", System.Data.SqlDbType.TinyInt);
                if(row.IDAngoloInstallazione.HasValue)  par.Value = row.IDAngoloInstallazione.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
			
                par = new SqlCeParameter("@IDEsito", System.Data.SqlDbType.Int);
                if(row.IDEsito.HasValue)  par.Value = row.IDEsito.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DescrizioneEsito", System.Data.SqlDbType.NVarChar); par.Value = row.DescrizioneEsito; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@CodicePratica", System.Data.SqlDbType.NVarChar); par.Value = row.CodicePratica; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@NoteCollaudo", System.Data.SqlDbType.NVarChar); 
                par.Value = row.NoteCollaudo;
                cmd.Parameters.Add(par);

                par = new SqlCeParameter("@DescrizioneInstallazione", System.Data.SqlDbType.NVarChar); par.Value = row.DescrizioneInstallazione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@TemplateConfigurazioneCompleto", System.Data.SqlDbType.NVarChar); 
                par.Value = row.TemplateConfigurazioneCompleto; 
                cmd.Parameters.Add(par);

                par = new SqlCeParameter("@TemplateConfigurazioneParziale", System.Data.SqlDbType.NVarChar); 
                par.Value = row.TemplateConfigurazioneParziale;
                cmd.Parameters.Add(par);

                // AccAsseInvalido is bound as SmallInt and is optional like the acceleration axes.
                // Its column sits between TemplateConfigurazioneParziale and
                // DataAutorizzazionePratica in both halves of the statement.
                par = new SqlCeParameter("@AccAsseInvalido", System.Data.SqlDbType.SmallInt);
                if(row.AccAsseInvalido.HasValue)  par.Value = row.AccAsseInvalido.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataAutorizzazionePratica", System.Data.SqlDbType.DateTime); par.Value = row.DataAutorizzazionePratica; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataScadenzaPratica", System.Data.SqlDbType.DateTime); par.Value = row.DataScadenzaPratica; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DocumentazioneInstallazione", System.Data.SqlDbType.NVarChar); par.Value = row.DocumentazioneInstallazione; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@NumeroOrdine", System.Data.SqlDbType.NVarChar); par.Value = row.NumeroOrdine; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@CodicePacchettoOrdine", System.Data.SqlDbType.NVarChar); par.Value = row.CodicePacchettoOrdine; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataFineCollaudo", System.Data.SqlDbType.DateTime); 
                if(row.DataFineCollaudo.HasValue) 
                    par.Value = row.DataFineCollaudo.Value; 
                else 
                    par.Value= null;
                cmd.Parameters.Add(par);
                par = new SqlCeParameter("@PDFCollaudo", System.Data.SqlDbType.NVarChar); 
                par.Value = row.PDFCollaudo; 
                cmd.Parameters.Add(par);
                par = new SqlCeParameter("@TemplateConfigurazioneTBUSInput", System.Data.SqlDbType.NVarChar); 
                par.Value = row.TemplateConfigurazioneTBUSInput; 
                cmd.Parameters.Add(par);

                par = new SqlCeParameter("@TemplateConfigurazioneTBUSOutput", System.Data.SqlDbType.NVarChar);
                par.Value = row.TemplateConfigurazioneTBUSOutput; 
                cmd.Parameters.Add(par);

                // IDVersioneSW uses TinyInt, the type tblVersioniSW binds for its ID. Its column
                // is the last one in the statement, so when it is absent the VALUES list ends at
                // @TemplateConfigurazioneTBUSOutput.
                par = new SqlCeParameter("@IDVersioneSW", System.Data.SqlDbType.TinyInt);
                if(row.IDVersioneSW.HasValue)  par.Value = row.IDVersioneSW.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
                
                try
                {
                    int righe_corrente = cmd.ExecuteNonQuery();

                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;

                }
                catch (Exception ex)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.ID, ex.Message));
                    righe_errate++;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;

            #endregion 

            #region tblStoricoStatiPratica
            // The state history refers to tblPratiche through IDPratica (Int) and to
            // tblStatiPratica through IDStatoPratica (TinyInt). Both tables are filled before this
            // one.
            table = "tblStoricoStatiPratica";
            Program.Tracer_Trace_Information("Start saving data to "+table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();

            foreach (DataStructure.tblStoricoStatiPratica row in old_data.tblStoricoStatiPratica) 
            {
                cmd = con_db.CreateCommand();

                cmd.CommandText = "INSERT INTO " + table + @" (
	   ID  ,IDPratica  ,IDStatoPratica  ,DataIns  ,Note  
            ) VALUES(
	   @ID  ,@IDPratica  ,@IDStatoPratica  ,@DataIns  ,@Note  
            )";
                SqlCeParameter par;
                par = null;
                par = new SqlCeParameter("@ID", System.Data.SqlDbType.Int); par.Value = row.ID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDPratica", System.Data.SqlDbType.Int); par.Value = row.IDPratica; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDStatoPratica", System.Data.SqlDbType.TinyInt); par.Value = row.IDStatoPratica; cmd.Parameters.Add(par);
                // Note is added before DataIns even though the column list has them the other way
                // round. Binding is by name, so this has no effect on which column receives which
                // value.
                par = new SqlCeParameter("@Note", System.Data.SqlDbType.NVarChar); par.Value = row.Note; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime); par.Value = row.DataIns; cmd.Parameters.Add(par);

                try
                {
                    int righe_corrente = cmd.ExecuteNonQuery();

                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;

                }
                catch (Exception ex)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.ID, ex.Message));
                    righe_errate++;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;

            #endregion 

            #region tblSistemi
            // System rows refer to tblPratiche through IDPratica (Int), which is already refilled
            // at this point. Only IDVersioneDiagnosi and IDEsito are conditional, and every
            // configuration text column is always listed.
            table = "tblSistemi";
            Program.Tracer_Trace_Information("Start saving data to "+table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();

            foreach (DataStructure.tblSistemi row in old_data.tblSistemi) 
            {
                cmd = con_db.CreateCommand();

                // Example: IDVersioneDiagnosi null and IDEsito set gives "...VersioneDiagnosi,
                // DataIns, DataMod, FLAG_INIT, IDEsito, DescrizioneEsito, CodErrore". The
                // placeholders follow in the same order.
                cmd.CommandText = "INSERT INTO " + table + @" (
	  ID  ,Sistema  ,Impianto  ,Variante  ,CP5  ,CFG_Errori  ,CFG_Timing  ,Delay  ,Batch  ,DIA_Timing  ,MAP  ,CFG  ,IDPratica  ,VersioneDiagnosi "
            + (row.IDVersioneDiagnosi.HasValue ? " ,IDVersioneDiagnosi " : "")
            + @" ,DataIns  ,DataMod  ,FLAG_INIT "
            + (row.IDEsito.HasValue ? " ,IDEsito " : "")
            + @" ,DescrizioneEsito  ,CodErrore  ) VALUES(
	  @ID  ,@Sistema  ,@Impianto  ,@Variante  ,@CP5  ,@CFG_Errori  ,@CFG_Timing  ,@Delay  ,@Batch  ,@DIA_Timing  ,@MAP  ,@CFG  ,@IDPratica  ,@VersioneDiagnosi "
            + (row.IDVersioneDiagnosi.HasValue ? " ,@IDVersioneDiagnosi " : "")
            + @" ,@DataIns  ,@DataMod  ,@FLAG_INIT "
            + (row.IDEsito.HasValue ? " ,@IDEsito " : "")
            + @" ,@DescrizioneEsito  ,@CodErrore  )";
                SqlCeParameter par;
                par = null;
                par = new SqlCeParameter("@ID", System.Data.SqlDbType.Int); par.Value = row.ID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Sistema", System.Data.SqlDbType.NVarChar); par.Value = row.Sistema; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Impianto", System.Data.SqlDbType.NVarChar); par.Value = row.Impianto; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Variante", System.Data.SqlDbType.NVarChar); par.Value = row.Variante; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@CP5", System.Data.SqlDbType.NVarChar); par.Value = row.CP5; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@CFG_Errori", System.Data.SqlDbType.NVarChar); par.Value = row.CFG_Errori; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@CFG_Timing", System.Data.SqlDbType.NVarChar); par.Value = row.CFG_Timing; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Delay", System.Data.SqlDbType.NVarChar); par.Value = row.Delay; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Batch", System.Data.SqlDbType.NVarChar); par.Value = row.Batch; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DIA_Timing", System.Data.SqlDbType.NVarChar); par.Value = row.DIA_Timing; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@MAP", System.Data.SqlDbType.NVarChar); par.Value = row.MAP; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@CFG", System.Data.SqlDbType.NVarChar); par.Value = row.CFG; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDPratica", System.Data.SqlDbType.Int); par.Value = row.IDPratica; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@VersioneDiagnosi", System.Data.SqlDbType.NVarChar); 
                par.Value = row.VersioneDiagnosi; 
                cmd.Parameters.Add(par);

                par = new SqlCeParameter("@IDVersioneDiagnosi", System.Data.SqlDbType.Int);
                if(row.IDVersioneDiagnosi.HasValue)  par.Value = row.IDVersioneDiagnosi.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime); par.Value = row.DataIns; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime); par.Value = row.DataMod; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@FLAG_INIT", System.Data.SqlDbType.NVarChar); par.Value = row.FLAG_INIT; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDEsito", System.Data.SqlDbType.TinyInt); 
                if(row.IDEsito.HasValue)  par.Value = row.IDEsito.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DescrizioneEsito", System.Data.SqlDbType.NVarChar); par.Value = row.DescrizioneEsito; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@CodErrore", System.Data.SqlDbType.NVarChar); par.Value = row.CodErrore; cmd.Parameters.Add(par);

                try
                {
                    int righe_corrente = cmd.ExecuteNonQuery();

                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;

                }
                catch (Exception ex)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.ID, ex.Message));
                    righe_errate++;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;

            #endregion 

            #region tblStatiParametri
            // Parameter states refer to tblSistemi through IDSistema (Int), filled just before.
            // Low and Hi are strings tested against null, and Mapped is an optional TinyInt.
            table = "tblStatiParametri";
            Program.Tracer_Trace_Information("Start saving data to "+table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();

            foreach (DataStructure.tblStatiParametri row in old_data.tblStatiParametri) 
            {
                cmd = con_db.CreateCommand();

                cmd.CommandText = "INSERT INTO " + table + @" (
	   ID  ,IDSistema  ,IDVoce  ,Tipo "
            + (row.Low != null ? " ,Low " : "")
            + (row.Hi != null ? " ,Hi " : "")
            + (row.Mapped.HasValue ? " ,Mapped " : "")
            + @" ,DataIns  ,DataMod  ) VALUES(
	   @ID  ,@IDSistema  ,@IDVoce  ,@Tipo "
            + (row.Low != null ? " ,@Low " : "")
            + (row.Hi != null ? " ,@Hi " : "")
            + (row.Mapped.HasValue ? " ,@Mapped " : "")
            + @" ,@DataIns  ,@DataMod  )";
                SqlCeParameter par;
                par = null;
                par = new SqlCeParameter("@ID", System.Data.SqlDbType.Int); par.Value = row.ID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDSistema", System.Data.SqlDbType.Int); par.Value = row.IDSistema; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDVoce", System.Data.SqlDbType.Int); par.Value = row.IDVoce; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Tipo", System.Data.SqlDbType.TinyInt); par.Value = row.Tipo; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Low", System.Data.SqlDbType.NVarChar); par.Value = row.Low; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Hi", System.Data.SqlDbType.NVarChar); par.Value = row.Hi; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Mapped", System.Data.SqlDbType.TinyInt); 
                if(row.Mapped.HasValue)  par.Value = row.Mapped.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime); par.Value = row.DataIns; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime); par.Value = row.DataMod; cmd.Parameters.Add(par);

                try
                {
                    int righe_corrente = cmd.ExecuteNonQuery();

                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;

                }
                catch (Exception ex)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.ID, ex.Message));
                    righe_errate++;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;
            #endregion 

            #region tblArticoliInstallati
            // Installed articles link an article (SmallInt) and a practice (Int) by their copied
            // IDs. Their Int ID is the key that tblCollaudi refers to through
            // IDArticoloInstallato.
            table = "tblArticoliInstallati";
            Program.Tracer_Trace_Information("Start saving data to "+table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();


            foreach (DataStructure.tblArticoliInstallati row in old_data.tblArticoliInstallati) 
            {
                cmd = con_db.CreateCommand();

                cmd.CommandText = "INSERT INTO " + table + @" (
	   ID  ,IDArticolo  ,NSerie  ,IDPratica  ,DataIns  ,DataMod  ,VersioneFW  ) VALUES(
	   @ID  ,@IDArticolo  ,@NSerie  ,@IDPratica  ,@DataIns  ,@DataMod  ,@VersioneFW  )";
                SqlCeParameter par;
                par = null;
                par = new SqlCeParameter("@ID", System.Data.SqlDbType.Int); par.Value = row.ID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDArticolo", System.Data.SqlDbType.SmallInt); par.Value = row.IDArticolo; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDPratica", System.Data.SqlDbType.Int); par.Value = row.IDPratica; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@NSerie", System.Data.SqlDbType.NVarChar); 
                par.Value = row.NSerie;
                cmd.Parameters.Add(par);

                par = new SqlCeParameter("@VersioneFW", System.Data.SqlDbType.NVarChar); 
                par.Value = row.VersioneFW; 
                cmd.Parameters.Add(par);

                par = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime); par.Value = row.DataIns; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime); par.Value = row.DataMod; cmd.Parameters.Add(par);

                try
                {
                    int righe_corrente = cmd.ExecuteNonQuery();

                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;

                }
                catch (Exception ex)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.ID, ex.Message));
                    righe_errate++;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;
            
            #endregion 

            #region tblArticoliPratiche
            // Article-practice links make Quantita the only optional column, bound as SmallInt.
            // NSerie and MACAddress are always listed, whatever their value.
            table = "tblArticoliPratiche";
            Program.Tracer_Trace_Information("Start saving data to "+table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();

            foreach (DataStructure.tblArticoliPratiche row in old_data.tblArticoliPratiche) 
            {
                cmd = con_db.CreateCommand();

                cmd.CommandText = "INSERT INTO " + table + @" (
	   ID  ,IDPratica  ,IDArticolo "
            + (row.Quantita.HasValue ? " ,Quantita " : "")
            + @" ,NSerie  ,MACAddress  ) VALUES(
	   @ID  ,@IDPratica  ,@IDArticolo "
            + (row.Quantita.HasValue ? " ,@Quantita " : "")
            + @" ,@NSerie  ,@MACAddress  )";
                SqlCeParameter par;
                par = null;
                par = new SqlCeParameter("@ID", System.Data.SqlDbType.Int); par.Value = row.ID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDArticolo", System.Data.SqlDbType.SmallInt); par.Value = row.IDArticolo; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDPratica", System.Data.SqlDbType.Int); par.Value = row.IDPratica; cmd.Parameters.Add(par);

                par = new SqlCeParameter("@Quantita", System.Data.SqlDbType.SmallInt);
                if(row.Quantita.HasValue)  par.Value = row.Quantita.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);

                par = new SqlCeParameter("@NSerie", System.Data.SqlDbType.NVarChar); 
                par.Value = row.NSerie; 
                cmd.Parameters.Add(par);

                par = new SqlCeParameter("@MACAddress", System.Data.SqlDbType.NVarChar); 
                par.Value = row.MACAddress;
                cmd.Parameters.Add(par);
                
                try
                {
                    int righe_corrente = cmd.ExecuteNonQuery();

                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;

                }
                catch (Exception ex)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.ID, ex.Message));
                    righe_errate++;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;
            
            #endregion 

            #region tblCollaudi
            // Tests are the last table. Here DataIns and DataMod are themselves nullable and
            // optional, along with Esito, Durata and Ordine. Example: a row with only Esito set
            // lists ID, IDArticoloInstallato, Esito, Descrizione.
            table = "tblCollaudi";
            Program.Tracer_Trace_Information("Start saving data to "+table);
            righe = 0;
            righe_errate = 0;

            // cancello i dati presenti nella tabella
            cmd_del = con_db.CreateCommand();
            cmd_del.CommandText = "DELETE FROM " + table;
            cmd_del.ExecuteNonQuery();

            foreach (DataStructure.tblCollaudi row in old_data.tblCollaudi) 
            {
                cmd = con_db.CreateCommand();

                cmd.CommandText = "INSERT INTO " + table + @" (
	   ID  ,IDArticoloInstallato "
            + (row.DataIns.HasValue ? " ,DataIns " : "")
            + (row.DataMod.HasValue ? " ,DataMod " : "")
            + (row.Esito.HasValue ? " ,Esito " : "")
            + (row.Durata.HasValue ? " ,Durata " : "")
            + @" ,Descrizione "
            + (row.Ordine.HasValue ? " ,Ordine " : "")
            + @" ) VALUES(
	   @ID  ,@IDArticoloInstallato "
            + (row.DataIns.HasValue ? " ,@DataIns " : "")
            + (row.DataMod.HasValue ? " ,@DataMod " : "")
            + (row.Esito.HasValue ? " ,@Esito " : "")
            + (row.Durata.HasValue ? " ,@Durata " : "")
            + @" ,@Descrizione "
            + (row.Ordine.HasValue ? " ,@Ordine " : "")
            + @" )";
                SqlCeParameter par;
                par = null;
                par = new SqlCeParameter("@ID", System.Data.SqlDbType.Int); par.Value = row.ID; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@IDArticoloInstallato", System.Data.SqlDbType.Int); par.Value = row.IDArticoloInstallato; cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Esito", System.Data.SqlDbType.TinyInt);
                if(row.Esito.HasValue)  par.Value = row.Esito.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
			
                par = new SqlCeParameter("@Durata", System.Data.SqlDbType.Int);
                if(row.Durata.HasValue)  par.Value = row.Durata.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
                par = new SqlCeParameter("@Descrizione", System.Data.SqlDbType.NVarChar); 
                par.Value = row.Descrizione;
                cmd.Parameters.Add(par);
			
                par = new SqlCeParameter("@Ordine", System.Data.SqlDbType.TinyInt);
                if(row.Ordine.HasValue)  par.Value = row.Ordine.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
			
                par = new SqlCeParameter("@DataIns", System.Data.SqlDbType.DateTime);
                if(row.DataIns.HasValue)  par.Value = row.DataIns.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);
			
                par = new SqlCeParameter("@DataMod", System.Data.SqlDbType.DateTime);
                if(row.DataMod.HasValue)  par.Value = row.DataMod.Value; 
                else par.Value= null;
                cmd.Parameters.Add(par);

                try
                {
                    int righe_corrente = cmd.ExecuteNonQuery();

                    if (righe_corrente == 0) throw new Exception("No row inserted.");

                    righe += righe_corrente;

                }
                catch (Exception ex)
                {
                    Program.Tracer_Trace_Error(string.Format("ID:{0};error:{1}", row.ID, ex.Message));
                    righe_errate++;
                }
            }

            Program.Tracer_Trace_Information(string.Format("New rows:{0} ; Rows with errors:{1}", righe, righe_errate));
            righe_inserite_totali += righe;
            righe_errate_totali += righe_errate;

            #endregion 

            // This disposes the insert and delete commands that the two variables hold at this
            // point. The line is reached only when every DELETE succeeded, because nothing in this
            // method catches a DELETE failure.
            cmd.Dispose();
            cmd_del.Dispose();

        }
    }
}
