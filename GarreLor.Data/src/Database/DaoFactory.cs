/*
 * Reads records from an Entity Framework model stored in a SQL Server Compact 3.5 database, whose
 * file path and optional password come through the constructor. The constructor builds one
 * EntityConnection and keeps it for the object's lifetime. Each query method opens a fresh
 * Entities context on that shared connection, turns the result into a list, and disposes the
 * context. The id_installatore value, set through Installatore, narrows most practice queries to
 * one installer. Every query returns an empty list when there is no connection, and raises
 * NotifyError before returning an empty list when the query fails, so callers can use
 * TryConnection first to learn why no data arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.EntityClient;
using GarreLor.Database;
using System.Globalization;

namespace GarreLor.Database
{
    public partial class DaoFactory
    {
        /// <summary>
        /// La connessione Entity al database.
        /// </summary>
        private EntityConnection connection;

        /// <summary>
        /// Ritorna la connessione Entity al database
        /// </summary>
        public EntityConnection Connection
        {
            // This can be null: it stays null when the constructor got an empty path or when
            // CreateEntityConnection failed, which is why every query method checks it before use.
            get { return connection; }
        }

        /// <summary>
        /// Id dell'installatore in servizio.
        /// Se > 0 nelle pratiche saranno visibili solo le pratiche di quell'installatore.
        /// Altrimenti tutte le pratiche.
        /// </summary>
        private int id_installatore;

        /// <summary>
        /// Evento sollevato in caso di errori
        /// </summary>
        /// <param name="error_description"></param>
        public delegate void NotifyErrorEventHandler(string error_description);
        public event NotifyErrorEventHandler NotifyError;
        private void Do_NotifyError(string error_description)
        {
            // With no subscribers the delegate is null and the message is dropped, so query
            // failures go unseen unless a caller attaches to NotifyError.
            if (NotifyError != null)
            {
                NotifyError(error_description);
            }
        }

        /// <summary>
        /// Evento sollevato in caso di informazioni di debug
        /// </summary>
        /// <param name="debug_description"></param>
        public delegate void NotifyDebugEventHandler(string debug_description);
        public event NotifyDebugEventHandler NotifyDebug;
        private void Do_NotifyDebug(string debug_description)
        {
            if (NotifyDebug != null)
            {
                NotifyDebug(debug_description);
            }
        }

        /// <summary>
        /// Impostazione della lingua
        /// </summary>
        /// <param name="culture_info"></param>
        public DaoFactory(string db_path, string db_pwd, System.Globalization.CultureInfo culture_info)
            : this(db_path, db_pwd, (short)culture_info.LCID, "")
        { }

        /// <summary>
        /// Impostazione della lingua
        /// </summary>
        /// <param name="lang"></param>
        public DaoFactory(string db_path, string db_pwd, short lang)
            : this(db_path, db_pwd, lang, "")
        { }

        private string db_path = string.Empty;
        private string db_pwd = string.Empty;
        private string operatore = string.Empty;
        /// <summary>
        /// This initial value is always replaced, because every constructor ends up assigning Lang.
        /// </summary>
        private short lang_lcid = 1040;
        /// <summary>
        /// The other two constructors forward here with an empty operatore; the CultureInfo
        /// overload narrows LCID to short first.
        /// </summary>
        public DaoFactory(string db_path, string db_pwd, short lang, string operatore)
        {
            this.DB_Path = db_path;
            this.DB_Pwd = db_pwd;
            this.Lang = lang;
            this.operatore = operatore;
            
            // Only a non-empty path gets a connection; with an empty path every query returns an
            // empty list and TryConnection reports "Path DB error.".
            if (db_path != string.Empty)
            {
                // Building the EntityConnection does not open the database, so a wrong file or
                // password shows up only when TryConnection or a query opens it.
                this.connection = this.CreateEntityConnection(this.CreateConnectionString(db_path, db_pwd));
            }
        }

        #region Proprietà
        /// <summary>
        /// Proprietà - lingua in uso (LCID).
        /// </summary>
        public short Lang
        {
            get { return this.lang_lcid; }
            set { this.lang_lcid=value; }
        }

        /// <summary>
        /// Percorso DB CDA
        /// </summary>
        private string DB_Path
        {
            get { return this.db_path; }
            set { this.db_path = value; }
        }

        /// <summary>
        /// Password DB CDA
        /// </summary>
        private string DB_Pwd
        {
            get { return this.db_pwd; }
            set { this.db_pwd = value; }
        }

        /// <summary>
        /// Imposta l'installatore con cui si sta lavorando
        /// </summary>
        public tblInstallatori Installatore
        {
            // A null value is ignored and the previous filter stays. An installer with ID greater
            // than 0 restricts Pratiche_GetAll, Pratiche_GetByState and
            // Pratiche_GetByNumeroPratica to its records, and one with ID 0 or less turns the
            // filter off again.
            set { if (value != null)
                  { this.id_installatore = value.ID;
                    this.operatore = value.Descrizione;
                  }
            }
        }
        #endregion

        #region Private

        //Creazione della stringa di conessione
        private string CreateConnectionString(string path_db, string db_pwd)
        {
            // The password key is added only for a non-empty password: ("dati.sdf", "") gives
            // "Data Source=dati.sdf", while ("dati.sdf", "x") gives "Data
            // Source=dati.sdf;password=x".
            if (db_pwd != string.Empty)
            {
                return string.Format("Data Source={0};password={1}", path_db, db_pwd);
            }
            else
            {
                return string.Format("Data Source={0}", path_db);
            }
        }

        /// <summary>
        /// Holds the text of the last failure in CreateEntityConnection, because the constructor
        /// cannot return it; TryConnection hands it to the caller.
        /// </summary>
        private string error_connection = "";
        //Ritorna la connessione 
        private EntityConnection CreateEntityConnection(string connectionString)
        {
            // Cleared first so that a successful build leaves no old error text behind for
            // TryConnection.
            this.error_connection = "";
            string providerName = "System.Data.SqlServerCe.3.5";

            var entityBuilder = new EntityConnectionStringBuilder
            {
                Provider = providerName,
                ProviderConnectionString = connectionString,
                Metadata = @"res://*/Model1.csdl
                    |res://*/Model1.ssdl
                    |res://*/Model1.msl"
            };
                 
            string entityConnectionString = entityBuilder.ToString();
            try
            {
                return new EntityConnection(entityConnectionString);
            }
            catch (Exception ex)
            {
                // The inner exception usually carries the real cause, and its ToString includes
                // type and stack trace; the method then returns null, leaving the connection field
                // null.
                this.error_connection = ex.InnerException != null ? ex.InnerException.ToString() : ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Prova la connessione al DB
        /// </summary>
        public bool TryConnection(out string error)
        {
            error = "";
            // Checks run in order: a missing path first, then a failed connection build, and only
            // then a real open of the file.
            if (this.DB_Path == string.Empty)
            {
                error = "Path DB error.";
                return false;
            }

            if (this.connection == null)
            {
                error = this.error_connection;
                return false;
            }

            try
            {
                // Opened and closed at once, so the connection is left closed and the check only
                // proves that the file opens with the stored password.
                this.connection.Open();
                this.connection.Close();

                return true;
                
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    // Same rule as CreateEntityConnection: the inner exception's full text when
                    // present, otherwise the outer message.
                    error = ex.InnerException.ToString();
                }
                else
                {
                    error = ex.Message;
                }

                return false;
            }
        }

        #endregion

        #region StatiPratica
        /// <summary>
        /// Ritorna la lista degli stati pratica
        /// </summary>
        public List<GarreLor.Database.tblStatiPratica> StatiPratica_GetAll()
        {
            List<GarreLor.Database.tblStatiPratica> stati=new List<tblStatiPratica>();
            
            // Callers get an empty list rather than null, so an empty result alone cannot tell a
            // missing database from an empty table.
            if (this.connection == null)
            { return stati; }

            try
            {   
                // A new context per call over the shared connection; ToList runs inside the using
                // block, so the rows are fully loaded before the context is disposed.
                using (Entities context = new Entities(this.connection))
                {
			        var query = from cu in context.tblStatiPratica
                                orderby cu.Descrizione
				                select cu;

			        stati = query.ToList();
                }
            }
            catch (Exception exc)
            {
                // The list is assigned only after ToList succeeds, so on failure stati is still
                // empty when returned.
                this.Do_NotifyError(exc.Message);
            }

            return stati;
        }
        #endregion

        #region Installatori
        /// <summary>
        /// Ritorna la lista di tutti gli installatori
        /// </summary>
        public List<GarreLor.Database.tblInstallatori> Installatori_GetAll()
        {
			List<GarreLor.Database.tblInstallatori> items = new List<tblInstallatori>();

            if (this.connection == null)
            { return items; }

            try
            {
                using (Entities context = new Entities(this.connection))
                {
                    // Sorted by Descrizione and never narrowed by id_installatore.
                    var query = from cu in context.tblInstallatori
                                orderby cu.Descrizione
                                select cu;

                    items = query.ToList();
                }
            }
            catch (Exception exc)
            {
                this.Do_NotifyError(exc.Message);
            }

            return items;
        }

        /// <summary>
        /// Gli installatori con lo stato indicato
        /// </summary>
        public List<tblInstallatori> Installatori_GetByState(IDStatiInstallatoreEnum stato)
        {
            List<GarreLor.Database.tblInstallatori> items = new List<tblInstallatori>();

            if (this.connection == null)
            { return items; }

            try
            {
                using (Entities context = new Entities(this.connection))
                {
                    //Converto l'enum in int
                    int id_stato = (int)stato;

			        // Stato is compared with the enum converted to int above, so the query gets a
			        // plain integer value rather than the enum.
			        var query = from cu in context.tblInstallatori
                                where cu.Stato==id_stato
                                orderby cu.Descrizione
				                select cu;

			        items = query.ToList();
                }
            }
            catch (Exception exc)
            {
                this.Do_NotifyError(exc.Message);
            }

            return items;
        }

        /// <summary>
        /// Tutti gli installatori attivi
        /// </summary>
        public List<tblInstallatori> Installatori_GetActive()
        {
            // The same query as Installatori_GetByState, fixed to the Active state.
            return this.Installatori_GetByState(IDStatiInstallatoreEnum.Active);
        }


        /// <summary>
        /// Tutti gli installatori cancellati
        /// </summary>
        public List<tblInstallatori> Installatori_GetDeleted()
        {
            // The same query fixed to the Deleted state.
            return this.Installatori_GetByState(IDStatiInstallatoreEnum.Deleted);
        }
        #endregion

        #region Pratiche
        /// <summary>
        /// Ritorna tutte le pratiche.
        /// </summary>
        public List<GarreLor.Database.tblPratiche> Pratiche_GetAll()
        {
            List<GarreLor.Database.tblPratiche> risultato = new List<tblPratiche>();

            if (this.connection == null)
            { return risultato; }

            try
            {   
                using (Entities context = new Entities(this.connection))
                {
                	// A positive id_installatore picks the filtered query. Both branches use
                	// Include to load the state and type navigation properties, so they are filled
                	// in before the context is disposed.
                	if (this.id_installatore > 0) //installatore specifico
			        {
                        // Sorted by DataScadenzaPratica, earliest first.
                        var query = from cu in context.tblPratiche.Include("tblStatiPratica").Include("tblTipologiePratica")
                                    where cu.tblInstallatori.ID == this.id_installatore
                                    orderby cu.DataScadenzaPratica
				                    select cu;
				
				        risultato = query.ToList();
			        }
			        else //tutti gli istallatori
			        {
                        var query = from cu in context.tblPratiche.Include("tblStatiPratica").Include("tblTipologiePratica")
                                    orderby cu.DataScadenzaPratica
				                    select cu;
                       
				        risultato = query.ToList();
			        }   
                }
            }
            catch (Exception exc)
            {
                this.Do_NotifyError(exc.Message);
            }

            return risultato;
        }

        /// <summary>
        /// Ritorna tutte le pratiche di tut gli installatori.
        /// </summary>
        public List<GarreLor.Database.tblPratiche> Pratiche_GetAll_AllInstallatori()
        {
            List<GarreLor.Database.tblPratiche> risultato = new List<tblPratiche>();

            if (this.connection == null)
            { return risultato; }

            try
            {
                using (Entities context = new Entities(this.connection))
                {
                    // Ignores id_installatore, unlike Pratiche_GetAll, so it returns every
                    // installer's records even after Installatore has been set.
                    var query = from cu in context.tblPratiche.Include("tblStatiPratica").Include("tblTipologiePratica")
                                orderby cu.DataScadenzaPratica
                                select cu;

                    risultato = query.ToList();
                }
            }
            catch (Exception exc)
            {
                this.Do_NotifyError(exc.Message);
            }

            return risultato;
        }

        /// <summary>
        /// Ritorna le pratiche con stato filtrato.
        /// </summary>
        public List<GarreLor.Database.tblPratiche> Pratiche_GetByState(IDStatiPraticaEnum state)
        {
            List<GarreLor.Database.tblPratiche> risultato = new List<tblPratiche>();

            if (this.connection == null)
            { return risultato; }

            try
            {
                using (Entities context = new Entities(this.connection))
                {
                    //Cerca il ID corrispondente al codice stato
                    tblStatiPratica stato_pratica = this.StatiPratica_GetByID((byte)state);
                    
                    // The enum value, narrowed to byte, is looked up with StatiPratica_GetByID.
                    // When that returns null, no query runs and the empty list comes back without
                    // any NotifyError.
                    if (stato_pratica != null)
                    {
                        //installatore specifico
                        if (this.id_installatore > 0)
			            {
                            // Matches on the ID of the looked-up state record, combined with the
                            // installer filter.
                            var query = from cu in context.tblPratiche.Include("tblStatiPratica").Include("tblTipologiePratica")
                                        where cu.tblStatiPratica.ID == stato_pratica.ID && cu.tblInstallatori.ID == this.id_installatore
                                        orderby cu.DataScadenzaPratica
					                    select cu;
					
				            risultato = query.ToList();
				        
			            }
			            else //tutti gli istallatori
			            {
                            var query = from cu in context.tblPratiche.Include("tblStatiPratica").Include("tblTipologiePratica")
                                        where cu.tblStatiPratica.ID == stato_pratica.ID
                                        orderby cu.DataScadenzaPratica
					                    select cu;
				            risultato = query.ToList();
			            }
                    }
                }
            }
            catch (Exception exc)
            {
                this.Do_NotifyError(exc.Message);
            }

            return risultato;
        }
       
        /// <summary>
        /// Ritorna le pratiche filtrate per numero pratica ed eventualmente per stato.
        /// </summary>
        public List<GarreLor.Database.tblPratiche> Pratiche_GetByNumeroPratica(string NumeroPratica, IDStatiPraticaEnum? state)
        {
            List<GarreLor.Database.tblPratiche> risultato = new List<tblPratiche>();

            if (this.connection == null)
            { return risultato; }

            try
            {
                using (Entities context = new Entities(this.connection))
                {
                     // A null state drops the state condition. Otherwise the byte value is
                     // compared directly with tblStatiPratica.ID, with no lookup, unlike
                     // Pratiche_GetByState.
                     if (state != null)
                     {
                         //Converto l'enum in byte
                         byte state_byte = (byte)state;

                         if (this.id_installatore > 0) //installatore specifico
                         {
                             // Contains makes this a substring match on the trimmed input: "  12 "
                             // becomes "12" and matches numbers such as "12", "112/A" or "2012".
                             var query = from cu in context.tblPratiche.Include("tblStatiPratica").Include("tblTipologiePratica")
                                         where cu.tblStatiPratica.ID == state_byte && cu.tblInstallatori.ID == this.id_installatore &&
                                               cu.NumeroPratica.Contains(NumeroPratica.Trim())
                                         orderby cu.DataScadenzaPratica
						                   select cu;
                  
                            risultato = query.ToList();
                        }
                        else
                        {
                            // The same state and number conditions without the installer filter,
                            // used while id_installatore is 0 or less.
                            var query = from cu in context.tblPratiche.Include("tblStatiPratica").Include("tblTipologiePratica")
                                        where cu.tblStatiPratica.ID == state_byte &&
                                              cu.NumeroPratica.Contains(NumeroPratica.Trim())
                                        orderby cu.DataScadenzaPratica
						                select cu;
                  
                            risultato = query.ToList();
                        }
                    }
                    else
                    {
                        if (this.id_installatore > 0) //installatore specifico
                        {
                            // No state given: only the installer and the number narrow the result.
                            var query = from cu in context.tblPratiche.Include("tblStatiPratica").Include("tblTipologiePratica")
                                        where cu.tblInstallatori.ID == this.id_installatore && cu.NumeroPratica.Contains(NumeroPratica.Trim())
                                        orderby cu.DataScadenzaPratica
						                select cu;
					
				            risultato = query.ToList();
                        }
                        else
                        {
                            // With neither a state nor an installer filter, only the number match
                            // applies.
                            var query = from cu in context.tblPratiche.Include("tblStatiPratica").Include("tblTipologiePratica")
                                        where cu.NumeroPratica.Contains(NumeroPratica.Trim())
                                        orderby cu.DataScadenzaPratica
						                select cu;
					
				            risultato = query.ToList();
                    	}
                    }
			    }
            }
            catch (Exception exc)
            {
                // As in the other queries, the error goes to NotifyError and the method returns an
                // empty list.
                this.Do_NotifyError(exc.Message);
            }

            return risultato;
        }
        #endregion
    }
}
