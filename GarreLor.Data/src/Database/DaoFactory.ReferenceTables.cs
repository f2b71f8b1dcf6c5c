/*
 * Reads and maintains installers and the reference tables: practice states and types, vehicle
 * categories, languages, diagnosis versions, translation keys and per-language texts. Most tables
 * share one set of methods. GetByID opens its own context, and an overload runs in the caller's
 * context without catching errors. GetMaxDateMod returns the newest DataMod. Add stores the
 * caller's ID and dates as given, and Mod reloads the row by ID in a fresh context and overwrites
 * its fields. Methods with their own context return null or false without a connection, and report
 * any exception through Do_NotifyError before returning that value.
 */
using System;
using System.Linq;

namespace GarreLor.Database
{
    public partial class DaoFactory
    {
        #region Installatori

        /// <summary>
        /// L'installatore con il nome utente dato, null se non c'è.
        /// </summary>
        public tblInstallatori Installatori_GetByUserName(string user_name)
        {
            // Null is returned when no row matches, when there is no connection and when the read
            // fails.
            tblInstallatori result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // UserName must be equal, not just contain the text. If several rows share the
                    // name, FirstOrDefault without an order returns any one of them, whatever its
                    // state.
                    result = ctx.tblInstallatori.Where(cu => cu.UserName == user_name).FirstOrDefault();
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        /// <summary>
        /// L'installatore con l'ID dato: con tutti_gli_stati a false solo se attivo, altrimenti in
        /// qualunque stato (AuthenticationDao riattiva così un installatore cancellato).
        /// </summary>
        public tblInstallatori Installatori_GetByID(long id, bool tutti_gli_stati)
        {
            tblInstallatori result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // Delegates to the overload below. The row is returned after its context is
                    // disposed, with no related rows loaded.
                    result = this.Installatori_GetByID(id, tutti_gli_stati, ctx);
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        public tblInstallatori Installatori_GetByID(long id, bool tutti_gli_stati, Entities ctx)
        {
            // The Active value is cast outside the lambda, so it reaches the query as a plain int.
            int id_attivo = (int)IDStatiInstallatoreEnum.Active;
            // With tutti_gli_stati true the state test is skipped. For example, an installer whose
            // Stato is not Active is found with true and gives null with false.
            return ctx.tblInstallatori.Where(cu => cu.ID == id && (tutti_gli_stati || cu.Stato == id_attivo)).FirstOrDefault();
        }

        /// <summary>
        /// Aggiunge l'installatore (attivo) con l'ID del server; null se non riesce.
        /// </summary>
        public tblInstallatori Installatori_Add(int id, string descrizione, string user_name, string password, string email, string telefono)
        {
            if (connection == null)
            {
                return null;
            }
            try
            {
                // The entity is built before any context is opened, and the server's ID becomes
                // its key.
                tblInstallatori installatore = tblInstallatori.CreatetblInstallatori(id);
                installatore.Descrizione = descrizione;
                installatore.UserName = user_name;
                installatore.Password = password;
                installatore.EMail = email;
                installatore.Telefono = telefono;
                // A new installer always starts as Active, so the active-only lookup finds it
                // right away.
                installatore.Stato = (int)IDStatiInstallatoreEnum.Active;
                using (Entities ctx = new Entities(this.connection))
                {
                    ctx.AddTotblInstallatori(installatore);
                    ctx.SaveChanges();
                }
                // The returned object is the one that was just saved, not a reloaded copy.
                return installatore;
            }
            catch (Exception Ex)
            {
                // A duplicate ID or any other failure in SaveChanges is reported, and null is
                // returned.
                Do_NotifyError(Ex.Message);
                return null;
            }
        }

        public bool Installatori_ChangeState(int id, IDStatiInstallatoreEnum stato)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // Passing true finds the row in any state, so an installer that is not active
                    // can be set back to Active.
                    tblInstallatori installatore = this.Installatori_GetByID(id, true, ctx);
                    if (installatore == null)
                    {
                        // An unknown ID returns false without Do_NotifyError; returning inside the
                        // using block still disposes the context.
                        return false;
                    }
                    // Only Stato changes. The row was loaded in this context, so it is tracked and
                    // needs no attach.
                    installatore.Stato = (int)stato;
                    ctx.SaveChanges();
                }
                return true;
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Salva i dati modificati dell'installatore (letto in un altro contesto).
        /// </summary>
        public bool Installatori_Mod(tblInstallatori installatore)
        {
            if ((connection == null) || (installatore == null))
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // Every column is rewritten from the caller's object, and no modification date
                    // is set here, unlike Pratiche_Save.
                    this.AttachUpdated(ctx, installatore);
                    ctx.SaveChanges();
                }
                return true;
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
                return false;
            }
        }

        #endregion

        #region StatiPratica

        /// <summary>
        /// Opens its own context for one lookup; null when the ID is missing, there is no
        /// connection or the read fails.
        /// </summary>
        public tblStatiPratica StatiPratica_GetByID(byte id)
        {
            tblStatiPratica result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    result = this.StatiPratica_GetByID(id, ctx);
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Uses the caller's context and catches nothing, so exceptions reach the caller; returns
        /// null when no row has the ID.
        /// </summary>
        public tblStatiPratica StatiPratica_GetByID(byte id, Entities ctx)
        {
            return ctx.tblStatiPratica.Where(cu => cu.ID == id).FirstOrDefault();
        }

        /// <summary>
        /// DataMod più recente della tabella, null se vuota, senza connessione o in caso di errore.
        /// </summary>
        public DateTime? StatiPratica_GetMaxDateMod()
        {
            DateTime? result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // The Count check gives null for an empty table without relying on how Max
                    // handles no rows. Count and Max run as two separate queries.
                    if (ctx.tblStatiPratica.Count() > 0)
                    {
                        result = ctx.tblStatiPratica.Max(p => p.DataMod);
                    }
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        public bool StatiPratica_Add(byte id, String descrizione, String id_traduzione, DateTime data_ins, DateTime data_mod)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    tblStatiPratica record = new tblStatiPratica();
                    // The ID and both dates are stored as supplied, not generated. A later
                    // GetMaxDateMod therefore reflects the caller's data_mod.
                    record.ID = id;
                    record.Descrizione = descrizione;
                    record.IDTraduzione = id_traduzione;
                    record.DataIns = data_ins;
                    record.DataMod = data_mod;
                    ctx.AddTotblStatiPratica(record);
                    // Adding an ID that already exists makes SaveChanges throw; the error is
                    // reported and false is returned.
                    ctx.SaveChanges();
                }
                return true;
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Aggiorna la riga letta nello stesso contesto; false se l'ID non esiste.
        /// </summary>
        public bool StatiPratica_Mod(byte id, String descrizione, String id_traduzione, DateTime data_ins, DateTime data_mod)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // The row is read and changed in the same context, so it is tracked and
                    // SaveChanges writes the new values without AttachUpdated.
                    tblStatiPratica record = this.StatiPratica_GetByID(id, ctx);
                    if (record == null)
                    {
                        return false;
                    }
                    record.Descrizione = descrizione;
                    record.IDTraduzione = id_traduzione;
                    // DataIns is overwritten as well, with the value the caller passes.
                    record.DataIns = data_ins;
                    record.DataMod = data_mod;
                    ctx.SaveChanges();
                }
                return true;
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
                return false;
            }
        }

        #endregion

        #region TipologiePratica

        /// <summary>
        /// Same pattern as StatiPratica_GetByID: a private context, and null on a missing ID or an
        /// error.
        /// </summary>
        public tblTipologiePratica TipologiePratica_GetByID(byte id)
        {
            tblTipologiePratica result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    result = this.TipologiePratica_GetByID(id, ctx);
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Runs in the caller's context without a catch; null when no row has the ID.
        /// </summary>
        public tblTipologiePratica TipologiePratica_GetByID(byte id, Entities ctx)
        {
            return ctx.tblTipologiePratica.Where(cu => cu.ID == id).FirstOrDefault();
        }

        /// <summary>
        /// DataMod più recente della tabella, null se vuota, senza connessione o in caso di errore.
        /// </summary>
        public DateTime? TipologiePratica_GetMaxDateMod()
        {
            DateTime? result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // An empty table leaves the result null; otherwise this returns the largest
                    // DataMod among the types.
                    if (ctx.tblTipologiePratica.Count() > 0)
                    {
                        result = ctx.tblTipologiePratica.Max(p => p.DataMod);
                    }
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        public bool TipologiePratica_Add(byte id, String descrizione, String id_traduzione, DateTime data_ins, DateTime data_mod)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    tblTipologiePratica record = new tblTipologiePratica();
                    // The byte ID and both dates come from the caller unchanged.
                    record.ID = id;
                    record.Descrizione = descrizione;
                    record.IDTraduzione = id_traduzione;
                    record.DataIns = data_ins;
                    record.DataMod = data_mod;
                    ctx.AddTotblTipologiePratica(record);
                    // A duplicate ID fails here, which is reported and gives false.
                    ctx.SaveChanges();
                }
                return true;
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Aggiorna la riga letta nello stesso contesto; false se l'ID non esiste.
        /// </summary>
        public bool TipologiePratica_Mod(byte id, String descrizione, String id_traduzione, DateTime data_ins, DateTime data_mod)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // Loaded in this context, so the assignments below are tracked and saved
                    // without an attach.
                    tblTipologiePratica record = this.TipologiePratica_GetByID(id, ctx);
                    if (record == null)
                    {
                        return false;
                    }
                    record.Descrizione = descrizione;
                    record.IDTraduzione = id_traduzione;
                    // Both dates are replaced with the caller's values, not stamped with the
                    // current time.
                    record.DataIns = data_ins;
                    record.DataMod = data_mod;
                    ctx.SaveChanges();
                }
                return true;
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
                return false;
            }
        }

        #endregion

        #region CategorieVeicoli

        /// <summary>
        /// Vehicle categories use an int key; a missing ID or a failed read gives null.
        /// </summary>
        public tblCategorieVeicoli CategorieVeicoli_GetByID(int id)
        {
            tblCategorieVeicoli result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    result = this.CategorieVeicoli_GetByID(id, ctx);
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        public tblCategorieVeicoli CategorieVeicoli_GetByID(int id, Entities ctx)
        {
            // No catch here, so the caller's own handling deals with errors.
            return ctx.tblCategorieVeicoli.Where(cu => cu.ID == id).FirstOrDefault();
        }

        /// <summary>
        /// DataMod più recente della tabella, null se vuota, senza connessione o in caso di errore.
        /// </summary>
        public DateTime? CategorieVeicoli_GetMaxDateMod()
        {
            DateTime? result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // Null stays the result for an empty table, a missing connection or an error.
                    if (ctx.tblCategorieVeicoli.Count() > 0)
                    {
                        result = ctx.tblCategorieVeicoli.Max(p => p.DataMod);
                    }
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        public bool CategorieVeicoli_Add(int id, String descrizione, String id_traduzione, DateTime data_ins, DateTime data_mod)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    tblCategorieVeicoli record = new tblCategorieVeicoli();
                    // The caller's int ID becomes the key, and the dates are stored unchanged.
                    record.ID = id;
                    record.Descrizione = descrizione;
                    record.IDTraduzione = id_traduzione;
                    record.DataIns = data_ins;
                    record.DataMod = data_mod;
                    ctx.AddTotblCategorieVeicoli(record);
                    // A duplicate key makes this throw, and the method reports it and returns
                    // false.
                    ctx.SaveChanges();
                }
                return true;
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Aggiorna la riga letta nello stesso contesto; false se l'ID non esiste.
        /// </summary>
        public bool CategorieVeicoli_Mod(int id, String descrizione, String id_traduzione, DateTime data_ins, DateTime data_mod)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // False comes back without Do_NotifyError when the ID is missing, and nothing
                    // is saved.
                    tblCategorieVeicoli record = this.CategorieVeicoli_GetByID(id, ctx);
                    if (record == null)
                    {
                        return false;
                    }
                    record.Descrizione = descrizione;
                    record.IDTraduzione = id_traduzione;
                    // DataIns and DataMod both take the caller's values.
                    record.DataIns = data_ins;
                    record.DataMod = data_mod;
                    ctx.SaveChanges();
                }
                return true;
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
                return false;
            }
        }

        #endregion

        #region LCID

        /// <summary>
        /// Languages are keyed by the Int16 LCID column rather than by an ID column.
        /// </summary>
        public tblLCID LCID_GetByID(Int16 id)
        {
            tblLCID result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    result = this.LCID_GetByID(id, ctx);
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        public tblLCID LCID_GetByID(Int16 id, Entities ctx)
        {
            // Matches the LCID column itself, in the caller's context and without a catch.
            return ctx.tblLCID.Where(cu => cu.LCID == id).FirstOrDefault();
        }

        /// <summary>
        /// DataMod più recente della tabella, null se vuota, senza connessione o in caso di errore.
        /// </summary>
        public DateTime? LCID_GetMaxDateMod()
        {
            DateTime? result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // The Count guard keeps an empty language table at null.
                    if (ctx.tblLCID.Count() > 0)
                    {
                        result = ctx.tblLCID.Max(p => p.DataMod);
                    }
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        public bool LCID_Add(Int16 id, String lingua, String descrizione, String culture_info, DateTime data_ins, DateTime data_mod)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    tblLCID record = new tblLCID();
                    // The caller's LCID becomes the key, and the culture name is stored as given.
                    record.LCID = id;
                    record.Lingua = lingua;
                    record.Descrizione = descrizione;
                    record.CultureInfo = culture_info;
                    record.DataIns = data_ins;
                    record.DataMod = data_mod;
                    ctx.AddTotblLCID(record);
                    // A language code that already exists makes SaveChanges throw; the error is
                    // reported and false is returned.
                    ctx.SaveChanges();
                }
                return true;
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Aggiorna la riga letta nello stesso contesto; false se l'ID non esiste.
        /// </summary>
        public bool LCID_Mod(Int16 id, String lingua, String descrizione, String culture_info, DateTime data_ins, DateTime data_mod)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // The key itself is not changed; only the other fields and both dates are
                    // overwritten.
                    tblLCID record = this.LCID_GetByID(id, ctx);
                    if (record == null)
                    {
                        return false;
                    }
                    record.Lingua = lingua;
                    record.Descrizione = descrizione;
                    record.CultureInfo = culture_info;
                    record.DataIns = data_ins;
                    record.DataMod = data_mod;
                    ctx.SaveChanges();
                }
                return true;
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
                return false;
            }
        }

        #endregion

        #region VersioniDiagnosi

        /// <summary>
        /// Same lookup pattern with an int key; null when missing or on error.
        /// </summary>
        public tblVersioniDiagnosi VersioniDiagnosi_GetByID(int id)
        {
            tblVersioniDiagnosi result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    result = this.VersioniDiagnosi_GetByID(id, ctx);
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Caller's context, no catch, and null when no row has the ID.
        /// </summary>
        public tblVersioniDiagnosi VersioniDiagnosi_GetByID(int id, Entities ctx)
        {
            return ctx.tblVersioniDiagnosi.Where(cu => cu.ID == id).FirstOrDefault();
        }

        /// <summary>
        /// DataMod più recente della tabella, null se vuota, senza connessione o in caso di errore.
        /// </summary>
        public DateTime? VersioniDiagnosi_GetMaxDateMod()
        {
            DateTime? result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // The newest DataMod among diagnosis versions, or null when there are none.
                    if (ctx.tblVersioniDiagnosi.Count() > 0)
                    {
                        result = ctx.tblVersioniDiagnosi.Max(p => p.DataMod);
                    }
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        public bool VersioniDiagnosi_Add(int id, String descrizione, String path, String url, String utente, String password, DateTime data_ins, DateTime data_mod)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    tblVersioniDiagnosi record = new tblVersioniDiagnosi();
                    // Every field, including the four text values after the description, is stored
                    // exactly as received.
                    record.ID = id;
                    record.Descrizione = descrizione;
                    record.Path = path;
                    record.Url = url;
                    record.Utente = utente;
                    record.Password = password;
                    record.DataIns = data_ins;
                    record.DataMod = data_mod;
                    ctx.AddTotblVersioniDiagnosi(record);
                    // A duplicate ID is reported through Do_NotifyError and gives false.
                    ctx.SaveChanges();
                }
                return true;
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Aggiorna la riga letta nello stesso contesto; false se l'ID non esiste.
        /// </summary>
        public bool VersioniDiagnosi_Mod(int id, String descrizione, String path, String url, String utente, String password, DateTime data_ins, DateTime data_mod)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // A missing ID returns false before any field is touched.
                    tblVersioniDiagnosi record = this.VersioniDiagnosi_GetByID(id, ctx);
                    if (record == null)
                    {
                        return false;
                    }
                    record.Descrizione = descrizione;
                    record.Path = path;
                    record.Url = url;
                    record.Utente = utente;
                    record.Password = password;
                    // Dates are overwritten with the caller's values, like the other Mod methods.
                    record.DataIns = data_ins;
                    record.DataMod = data_mod;
                    ctx.SaveChanges();
                }
                return true;
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
                return false;
            }
        }

        #endregion

        #region Traduzioni

        /// <summary>
        /// Translation keys are strings; the lookup returns null when missing, without a connection
        /// or on error.
        /// </summary>
        public tblTraduzioni Traduzioni_GetByID(String id)
        {
            tblTraduzioni result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    result = this.Traduzioni_GetByID(id, ctx);
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        public tblTraduzioni Traduzioni_GetByID(String id, Entities ctx)
        {
            // String key compared for equality in the caller's context, with no catch.
            return ctx.tblTraduzioni.Where(cu => cu.ID == id).FirstOrDefault();
        }

        /// <summary>
        /// DataMod più recente della tabella, null se vuota, senza connessione o in caso di errore.
        /// </summary>
        public DateTime? Traduzioni_GetMaxDateMod()
        {
            DateTime? result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // An empty table leaves the result null.
                    if (ctx.tblTraduzioni.Count() > 0)
                    {
                        result = ctx.tblTraduzioni.Max(p => p.DataMod);
                    }
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        public bool Traduzioni_Add(String id, String descrizione, DateTime data_ins, DateTime data_mod)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    tblTraduzioni record = new tblTraduzioni();
                    // The string key and both dates are stored as supplied.
                    record.ID = id;
                    record.Descrizione = descrizione;
                    record.DataIns = data_ins;
                    record.DataMod = data_mod;
                    ctx.AddTotblTraduzioni(record);
                    // Adding a key that already exists fails here; the failure is reported and
                    // false is returned.
                    ctx.SaveChanges();
                }
                return true;
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Aggiorna la riga letta nello stesso contesto; false se l'ID non esiste.
        /// </summary>
        public bool Traduzioni_Mod(String id, String descrizione, DateTime data_ins, DateTime data_mod)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // The row is reloaded in this context, so only a key that already exists can
                    // be updated.
                    tblTraduzioni record = this.Traduzioni_GetByID(id, ctx);
                    if (record == null)
                    {
                        return false;
                    }
                    record.Descrizione = descrizione;
                    record.DataIns = data_ins;
                    // DataMod takes the caller's value, so GetMaxDateMod then reflects it.
                    record.DataMod = data_mod;
                    ctx.SaveChanges();
                }
                return true;
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
                return false;
            }
        }

        #endregion

        #region Traduzioni_LCID

        /// <summary>
        /// Per-language texts use an int ID of their own; null when missing or on error.
        /// </summary>
        public tblTraduzioni_LCID Traduzioni_LCID_GetByID(int id)
        {
            tblTraduzioni_LCID result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    result = this.Traduzioni_LCID_GetByID(id, ctx);
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        public tblTraduzioni_LCID Traduzioni_LCID_GetByID(int id, Entities ctx)
        {
            // Looked up only by its own ID, in the caller's context and without a catch.
            return ctx.tblTraduzioni_LCID.Where(cu => cu.ID == id).FirstOrDefault();
        }

        /// <summary>
        /// DataMod più recente della tabella, null se vuota, senza connessione o in caso di errore.
        /// </summary>
        public DateTime? Traduzioni_LCID_GetMaxDateMod()
        {
            DateTime? result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // Null for an empty table; otherwise the newest DataMod among per-language
                    // texts.
                    if (ctx.tblTraduzioni_LCID.Count() > 0)
                    {
                        result = ctx.tblTraduzioni_LCID.Max(p => p.DataMod);
                    }
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        public bool Traduzioni_LCID_Add(int id, String descrizione, DateTime data_ins, DateTime data_mod, Int16 lcid, String id_traduzione)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // Both parent rows must already exist in this context before a text can be
                    // linked to them.
                    tblLCID lingua = this.LCID_GetByID(lcid, ctx);
                    tblTraduzioni traduzione = this.Traduzioni_GetByID(id_traduzione, ctx);
                    if ((lingua == null) || (traduzione == null))
                    {
                        // A missing language or key returns false without Do_NotifyError, and
                        // nothing is added.
                        return false;
                    }
                    tblTraduzioni_LCID record = new tblTraduzioni_LCID();
                    record.ID = id;
                    record.Descrizione = descrizione;
                    record.DataIns = data_ins;
                    record.DataMod = data_mod;
                    // The links point to rows tracked in this context, so no extra attach is
                    // needed for the parents.
                    record.tblLCID = lingua;
                    record.tblTraduzioni = traduzione;
                    ctx.AddTotblTraduzioni_LCID(record);
                    // A duplicate ID makes this call throw, and false is returned after the error
                    // is reported.
                    ctx.SaveChanges();
                }
                return true;
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Aggiorna la riga letta nello stesso contesto; false se l'ID non esiste.
        /// </summary>
        public bool Traduzioni_LCID_Mod(int id, String descrizione, DateTime data_ins, DateTime data_mod, Int16 lcid, String id_traduzione)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // The parents are checked first, so an unknown language or key gives false
                    // even when the row itself exists.
                    tblLCID lingua = this.LCID_GetByID(lcid, ctx);
                    tblTraduzioni traduzione = this.Traduzioni_GetByID(id_traduzione, ctx);
                    if ((lingua == null) || (traduzione == null))
                    {
                        return false;
                    }
                    // Only after both parents are found is the row itself loaded; a missing row
                    // also gives false.
                    tblTraduzioni_LCID record = this.Traduzioni_LCID_GetByID(id, ctx);
                    if (record == null)
                    {
                        return false;
                    }
                    record.Descrizione = descrizione;
                    record.DataIns = data_ins;
                    record.DataMod = data_mod;
                    // The row can be moved to another language or key, and its text and dates are
                    // replaced.
                    record.tblLCID = lingua;
                    record.tblTraduzioni = traduzione;
                    ctx.SaveChanges();
                }
                return true;
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Traduzione nella lingua indicata del testo identificato da id_traduzione; null se manca.
        /// </summary>
        public string Traduzioni_LCID_GetDescriptionByLcidTraduzione(Int16 lcid, String id_traduzione)
        {
            string result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // Matches on both the language code and the key, and projects only
                    // Descrizione, so no entity is materialized. If several rows match, any one of
                    // them is returned, and null means there is no text for that pair.
                    result = ctx.tblTraduzioni_LCID.Where(cu => cu.tblLCID.LCID == lcid && cu.tblTraduzioni.ID == id_traduzione).Select(cu => cu.Descrizione).FirstOrDefault();
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }
    }
}
