/*
 * Migrates the data of an existing SQL Server Compact database into a fresh copy of a newer
 * template database, keeping the old file under a timestamped backup name. Main parses the -dbold,
 * -db and -log options, checks that both files exist, and reads the DB_VERSION row of tblInfo from
 * the old database and from a temporary copy of the template. The template version must equal
 * LastDBVersion, and the comparison of the two versions then decides whether data is migrated or
 * the run is refused; each outcome ends in an ExitCodes value passed to Environment.Exit. Data
 * moves through an OldData object: a source service chosen by the old version reads it, and a
 * destination service chosen by the template version writes it. Both services are found through
 * the static version fields, so Main must set those fields before it calls GetDataFromDB and
 * SetDataToDB.
 */
using System;
using System.Data.SqlServerCe;
using System.IO ;
using SWVersion;
using LogTracerPack;

namespace ValleTo
{
    class Program
    {
        /// <summary>
        /// The only template version accepted; db_last_ver_version_compatible is built from it when
        /// the type is initialized.
        /// </summary>
        public static String LastDBVersion = "1.1.4" ;

        //DEBUG
        public static LogTracer myLogTracer = null;
        /// <summary>
        /// Set from the -log option; an empty value leaves tracing switched off.
        /// </summary>
        public static string log_trace_file = "";
        public static bool LOG_TRACE_RUN = false;
        public static bool LOG_TRACE_RUN_DEBUGMODE = false; 
        /// <summary>
        /// Version read from the old database; GetDataFromDB uses it to pick the source service.
        /// </summary>
        public static SWVersion.SWVersion db_prec_ver_version = new SWVersion.SWVersion(); 
        /// <summary>
        /// Version read from the template copy; SetDataToDB uses it to pick the destination
        /// service.
        /// </summary>
        public static SWVersion.SWVersion db_last_ver_version = new SWVersion.SWVersion(); 
        public static SWVersion.SWVersion db_last_ver_version_compatible = new SWVersion.SWVersion(LastDBVersion);

        static void Main(string[] args)
        {
            string db_path_from = "";
            string db_path_to = "";

            //Concateno la linea di comando in una stringa
            String cmd_line = String.Empty ;
            // The arguments are joined with spaces and then split where an option starts (" -"),
            // so a quoted path that was split by the shell is rebuilt, and a '-' inside a path
            // stays part of it.
            foreach(string ss in args)
            {
                cmd_line += String.Format("{0} ", ss) ;
            }
            //Toglie il realtivo spazio da ultimo
            cmd_line = cmd_line.Trim() ;

            //Scanning parameter:
            string[] single_param = (" " + cmd_line).Split(new string[] { " -" }, StringSplitOptions.None) ;
            // Options match by case-insensitive prefix, and when an option is repeated the last
            // one wins; the empty first element of the split matches none of them.
            String par_str = "" ;
            foreach (String par in single_param)
            {
                par_str = "dbold";
                if (par.StartsWith(par_str, StringComparison.CurrentCultureIgnoreCase))
                {
                    // Substring skips the option name plus the space after it. For example, "dbold
                    // C:\My Data\a.sdf" becomes "C:\My Data\a.sdf", and any surrounding double
                    // quotes are then removed.
                    String comp_par = par.Substring(par_str.Length+1).Trim() ;
                    db_path_from = comp_par.Trim('"') ;
                }
                par_str = "db" ;
                // "dbold ..." also starts with "db", so the second test stops the old path from
                // overwriting db_path_to.
                if (par.StartsWith(par_str, StringComparison.CurrentCultureIgnoreCase) && !par.StartsWith("dbold", StringComparison.CurrentCultureIgnoreCase))
                {
                    String comp_par = par.Substring(par_str.Length+1).Trim() ;
                    db_path_to = comp_par.Trim('"') ;
                }
                par_str = "log" ;
                if (par.StartsWith(par_str, StringComparison.CurrentCultureIgnoreCase))
                {
                    String comp_par = par.Substring(par_str.Length+1).Trim() ;
                    log_trace_file = comp_par.Trim('"') ;
                }
            }
            // Tracing is enabled only when -log gave a non-empty value.
            if (log_trace_file != String.Empty) LOG_TRACE_RUN = true; 

            //Init
            LogTracerInit();
            Tracer_Trace_Start("Application start");

            //Checking parameter
            if (db_path_from == String.Empty)
            {
                // CloseApplication ends the process, so none of the later checks run after a
                // failure here.
                Tracer_Trace_Error("Error parameter DB OLD.");
                LogTracerStop();
                CloseApplication( ExitCodes.ParameterError);
            }
            if (db_path_to   == String.Empty)
            {
                Tracer_Trace_Error("Error parameter DB NEW.");
                LogTracerStop();
                CloseApplication(ExitCodes.ParameterError);
            }

            if (!System.IO.File.Exists(db_path_from))
            {
                Tracer_Trace_Error("DB OLD not exist.");
                LogTracerStop();
                CloseApplication(ExitCodes.DBOldNotFound);
            }

            if (!System.IO.File.Exists(db_path_to))
            {
                Tracer_Trace_Error("DB NEW not exist.");
                LogTracerStop();
                CloseApplication(ExitCodes.DBNewNotFound);
            }

            //Copia il DB nuovo per operare con il DBv0 sul DVv0 e con il DBv1 sul DBv1
            string db_path_DBv0_empty = Path.Combine(Path.GetDirectoryName(db_path_from), string.Format("{0}_empty_{1}{2}", Path.GetFileNameWithoutExtension(db_path_to), DateTime.Now.ToString("yyyyMMddHHmmss"), Path.GetExtension(db_path_to)));
            // The version of the template is read from this copy, so db_path_to itself is never
            // opened. The copy is named like "new_empty_yyyyMMddHHmmss.sdf" and placed in the old
            // database's folder.
            System.IO.File.Copy(db_path_to, db_path_DBv0_empty);
            if (!System.IO.File.Exists(db_path_DBv0_empty))
            {
                Tracer_Trace_Error("DB NEW not exist.");
                LogTracerStop();
                CloseApplication(ExitCodes.DBNewNotFound);
            }

            //Stringa di connessione a database
            string db_password = "<db-password>";
            // The same password is used to open the old database, the template copy and, later,
            // the migrated file.
            string db_path_DBv0_conn_string = String.Format("Data Source={0};Password={1};", db_path_from, db_password);
            string db_path_DBv0_empty_conn_string = String.Format("Data Source={0};Password={1};", db_path_DBv0_empty, db_password);

            //Connessione a database
            SqlCeConnection conDBsource = new SqlCeConnection(db_path_DBv0_conn_string);
            SqlCeConnection conDBDestination = new SqlCeConnection(db_path_DBv0_empty_conn_string);

            // Stays GenericError for any exception other than those thrown by the version checks
            // below, because the catch only records the message.
            ExitCodes return_value = ExitCodes.GenericError;
            string ret_message = string.Empty;
            
            try
            {
                conDBsource.Open();
                conDBDestination.Open();
               
                SqlCeCommand cmd_select_tblInfoEmpty =
                        new SqlCeCommand("SELECT Valore FROM tblInfo WHERE ID='DB_VERSION'", conDBsource);
                SqlCeDataReader dbreader = cmd_select_tblInfoEmpty.ExecuteReader();
                // If several rows match, the last one wins. If none match, the field keeps the
                // instance built with the parameterless constructor, the same kind of value
                // SWversioneZero holds for the check below.
                while (dbreader.Read())
                {
                    //Versione precedente
                    db_prec_ver_version = new SWVersion.SWVersion((dbreader["Valore"]).ToString());
                }
                dbreader.Dispose();

                cmd_select_tblInfoEmpty = new SqlCeCommand("SELECT Valore FROM tblInfo WHERE ID='DB_VERSION'", conDBDestination);
                dbreader = cmd_select_tblInfoEmpty.ExecuteReader();
                while (dbreader.Read())
                {
                    //Versione attuale
                    db_last_ver_version = new SWVersion.SWVersion((dbreader["Valore"]).ToString());
                }
                dbreader.Dispose() ;
                // Only the version was needed from the copy, so it is closed and deleted here;
                // conDBDestination is later reassigned to a different file.
                conDBDestination.Close();

                // Elimina il DB nuovo
                if (System.IO.File.Exists(db_path_DBv0_empty))
                {
                    System.IO.File.Delete(db_path_DBv0_empty);
                }

                int cmp = 0;
                SWVersion.SWVersion SWversioneZero = new SWVersion.SWVersion();
                //Compono le informazioni sulle versioni
                if (0 == SWVersion.SWVersion.ConfrontaVersioni(db_last_ver_version, SWversioneZero) ||
                    0 == SWVersion.SWVersion.ConfrontaVersioni(db_prec_ver_version, SWversioneZero))
                {
                    return_value = ExitCodes.DBError ;
                    throw new System.Exception("DB error.");
                }
                // An exact match is required: for example, "1.1.4" passes, while any other
                // template version, newer or older, exits with DBNewNotCompatible.
                if (0 != SWVersion.SWVersion.ConfrontaVersioni(db_last_ver_version, db_last_ver_version_compatible))
                {
                    return_value = ExitCodes.DBNewNotCompatible ;
                    throw new System.Exception("DB New not compatible.");
                }
                cmp = SWVersion.SWVersion.ConfrontaVersioni(db_last_ver_version, db_prec_ver_version);
    
                // Only a negative comparison result migrates data; a positive one is refused as
                // DBNewNotCompatible and zero as SameDBVersion.
                if (cmp < 0)
                {
                    //Copia i dati dal vecchio database
                    OldData olddata = new OldData();
                    // All rows are read into memory before the old file is touched, and the source
                    // connection is closed before that file is renamed.
                    int righe_lette_totali = 0;
                    int righe_errate_totali = 0;
                    
                    //Legge la sorgente e carica i dati da trasferire
                    GetDataFromDB(conDBsource, ref olddata, ref righe_lette_totali, ref righe_errate_totali);
                   
                    //Chiudo la connessione al database
                    conDBsource.Close();

                    //Backup DB
                    string db_path_bak = Path.Combine(Path.GetDirectoryName(db_path_from), string.Format("{0}_{1}{2}", Path.GetFileNameWithoutExtension(db_path_from), DateTime.Now.ToString("yyyyMMddHHmmss"), Path.GetExtension(db_path_from)));
                    // The old file keeps its data under a name like "old_yyyyMMddHHmmss.sdf", and
                    // the template is then copied to the old path. The -dbold path therefore ends
                    // up holding the new schema, while db_path_to is left unchanged.
                    System.IO.File.Move(db_path_from, db_path_bak); 

                    //Copia il database nuovo
                    System.IO.File.Copy(db_path_to, db_path_from);

                    //Connessione al nuovo database
                    db_path_DBv0_conn_string = String.Format("Data Source={0};Password={1};", db_path_from, db_password);
                    // The connection string is rebuilt for the old path, which now contains the
                    // template copy; the earlier destination connection was already closed.
                    conDBDestination = new SqlCeConnection(db_path_DBv0_conn_string);
                    conDBDestination.Open();

                    int righe_inserite_totali = 0;
                    int righe_errate_inserite_totali = 0;

                    //Scrive nella destinazione i dati ricavati dalla sorgente
                    SetDataToDB(conDBDestination, olddata, ref righe_inserite_totali, ref righe_errate_inserite_totali);
                    Tracer_Trace_Information("righe_inserite_totali:" + righe_inserite_totali);
                    Tracer_Trace_Information("righe_errate_inserite_totali:" + righe_errate_inserite_totali);
                    
                    // Reached only after SetDataToDB returns; its error count is logged but does
                    // not change the exit code.
                    return_value = ExitCodes.Success;
                } 
                else if (cmp > 0) 
                {
                    //Il database passato come parametro ha versione maggiore dell'ultimo definito nel motore di copia database
                    return_value = ExitCodes.DBNewNotCompatible ;
                    throw new System.Exception("DB version error.");
                } 
                else 
                {
                    return_value = ExitCodes.SameDBVersion ;
                    throw new System.Exception("Same DB version.");
                }
            }
            catch (Exception excp)
            {
                // return_value already holds the code set by whichever branch threw.
                ret_message = excp.Message;
            }
            finally
            {
                // Closes whichever file conDBDestination currently points to, and the source
                // connection when the migration branch has not already closed it.
                if (conDBsource.State != System.Data.ConnectionState.Closed) conDBsource.Close();
                if (conDBDestination.State != System.Data.ConnectionState.Closed) conDBDestination.Close();
            }
            
            // Only Success logs "Done."; every other code logs the message of the exception that
            // was caught.
            if (return_value == ExitCodes.Success)
            {
                Tracer_Trace_Information("Done.");
            }
            else
            {
                Tracer_Trace_Error(ret_message);
            }
            CloseApplication(return_value); 
        }

        static void CloseApplication(ExitCodes return_value)
        {
            LogTracerStop();
            // The exit code is the integer value of the ExitCodes member, and nothing after a call
            // to CloseApplication runs.
            System.Environment.Exit((int)return_value);
        }


        private static void LogTracerInit()
        {
            string log_trace_connection_string = "";
            // The tracer is always created, even without -log; LOG_TRACE_RUN carries whether
            // logging was requested.
            myLogTracer = new LogTracer(log_trace_file, LOG_TRACE_RUN, LOG_TRACE_RUN_DEBUGMODE, log_trace_connection_string, false, 1, 15);
        }

        static void Tracer_Trace_Start(string text_to_log)
        {
            // Guards calls made before LogTracerInit has created the tracer.
            if (myLogTracer == null) return;
            myLogTracer.Trace_Start(text_to_log);
        }

        public static void Tracer_Trace_Error(string text_to_log)
        {
            if (myLogTracer == null) return;
            myLogTracer.Trace_Error(text_to_log);
        }

        public static void Tracer_Trace_Information(string text_to_log)
        {
            if (myLogTracer == null) return;
            myLogTracer.Trace_Information(text_to_log);
        }

        static void LogTracerStop()
        {
            // Error paths in Main call this directly and then again through CloseApplication.
            if (myLogTracer == null) return;
            myLogTracer.Trace_Stop("Application stop");
            myLogTracer.StopLog();
        }


        /// <summary>
        ///     GetDataFromDB: chiama il servizio in base alla versione corrente del database sorgente
        /// </summary>
        /// <param name="con_db"></param>
        /// <param name="old_data"></param>
        /// <param name="righe_lette_totali"></param>
        /// <param name="righe_errate_totali"></param>
        static void GetDataFromDB(SqlCeConnection con_db, 
                                    ref OldData old_data,
                                    ref int righe_lette_totali,
                                    ref int righe_errate_totali)
        {
            // The counters are reset, so the caller's values are replaced rather than added to.
            righe_lette_totali = 0;
            righe_errate_totali = 0;

            // The services form a linked chain walked through nextService. The first service whose
            // check accepts db_prec_ver_version does the read, and break stops the walk.
            DBVersionSourceDB.DBVersionSourceDBServiceBase currentDBVersionSourceDBService = DBVersionSourceDB.DBVersionSourceDBServiceBase.GetHeadOfChain();
            
            // If no service accepts the version, old_data is left as passed in and both counts
            // stay zero, yet Main still goes on to replace the file and write.
            while (currentDBVersionSourceDBService != null)
            {
                if (currentDBVersionSourceDBService.CheckParameterService(db_prec_ver_version))
                {
                    currentDBVersionSourceDBService.GetDataFromDB(con_db, ref old_data, ref righe_lette_totali, ref righe_errate_totali);
                    break;
                }
                currentDBVersionSourceDBService = currentDBVersionSourceDBService.nextService;
            }
        }

        /// <summary>
        ///     SetDataToDB: chiama il servizio in base alla versione corrente del database di destinazione
        ///         per scrivere i dati nel database.
        /// </summary>
        /// <param name="con_db"></param>
        /// <param name="old_data"></param>
        /// <param name="righe_inserite_totali"></param>
        /// <param name="righe_errate_totali"></param>
        static void SetDataToDB(SqlCeConnection con_db, 
                                    OldData old_data, 
                                    ref int righe_inserite_totali, 
                                    ref int righe_errate_totali)
        {
            // Same reset as in GetDataFromDB, so the totals reflect this write alone.
            righe_inserite_totali = 0;
            righe_errate_totali = 0;

            DBVersionDestinationDB.DBVersionDestinationDBServiceBase currentDBVersionDBService = 
                DBVersionDestinationDB.DBVersionDestinationDBServiceBase.GetHeadOfChain();
            
            while (currentDBVersionDBService != null)
            {
                // Main has already required db_last_ver_version to equal LastDBVersion, so the
                // service chosen here is the one that accepts that version.
                if (currentDBVersionDBService.CheckParameterService(db_last_ver_version))
                {
                    currentDBVersionDBService.SetDataToDB(con_db, old_data, ref righe_inserite_totali, ref righe_errate_totali);
                    break;
                }
                currentDBVersionDBService = currentDBVersionDBService.nextService;
            }
       }
    }
}
