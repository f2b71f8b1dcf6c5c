/*
 * Reads and writes practice records (tblPratiche) and the rows that hang off them: practice
 * articles, installed articles with their tests, systems with parameter states, and state-history
 * entries. Every public method opens its own Entities context on the shared connection. When
 * connection is null it returns an empty list, null or false. When an exception is thrown it
 * passes the message to Do_NotifyError and returns that same value. Practice queries read the
 * id_installatore field, and only a value above zero limits them to one installer. An entity
 * loaded in an earlier context is saved through AttachUpdated, which rewrites all its columns; a
 * change that needs related lookups reloads the row by ID instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Linq.Expressions;

namespace GarreLor.Database
{
    public partial class DaoFactory
    {
        #region Pratiche

        /// <summary>
        /// Pratiche filtrate con il criterio dato, per l'installatore in servizio (se impostato) ed
        /// eventualmente per stato; stesse Include e ordinamento di Pratiche_GetByNumeroPratica.
        /// </summary>
        private List<tblPratiche> Pratiche_GetByFiltro(Expression<Func<tblPratiche, bool>> filtro, IDStatiPraticaEnum? state)
        {
            // Stays empty when there is no connection or the query throws, so callers get a list
            // in every case and never null.
            List<tblPratiche> risultato = new List<tblPratiche>();

            if (this.connection == null)
            { return risultato; }

            try
            {
                using (Entities context = new Entities(this.connection))
                {
                    // Both Include calls load the state and the type with each row, so these stay
                    // readable after the context below is disposed. The optional filters below are
                    // added as further Where clauses to the same query, which runs as a single SQL
                    // statement.
                    IQueryable<tblPratiche> query = context.tblPratiche.Include("tblStatiPratica").Include("tblTipologiePratica").Where(filtro);
                    // Zero or a negative value means no installer in service, and practices of
                    // every installer are returned.
                    if (this.id_installatore > 0) //installatore specifico
                    {
                        query = query.Where(cu => cu.tblInstallatori.ID == this.id_installatore);
                    }
                    // A null state skips this filter, so practices in every state are returned.
                    if (state != null)
                    {
                        //Converto l'enum in byte
                        byte state_byte = (byte)state;
                        // The byte is captured instead of the enum, so the query compares the
                        // state key with a plain value. For example, a state whose enum value is 2
                        // matches rows whose tblStatiPratica.ID is 2.
                        query = query.Where(cu => cu.tblStatiPratica.ID == state_byte);
                    }
                    // Sorted ascending by deadline, so the nearest deadline comes first. ToList
                    // runs the query here, while the context is still open.
                    risultato = query.OrderBy(cu => cu.DataScadenzaPratica).ToList();
                }
            }
            catch (Exception exc)
            {
                // Only the message is reported, and the caller gets an empty list that looks the
                // same as no matches.
                this.Do_NotifyError(exc.Message);
            }

            return risultato;
        }

        /// <summary>
        /// Ritorna le pratiche filtrate per numero ordine ed eventualmente per stato.
        /// </summary>
        public List<tblPratiche> Pratiche_GetByNumeroOrdine(string NumeroOrdine, IDStatiPraticaEnum? state)
        {
            // Surrounding blanks are dropped, so " AB12 " finds the same rows as "AB12". The match
            // is a substring test, so "AB" also finds "XAB99".
            string testo = NumeroOrdine == null ? null : NumeroOrdine.Trim();
            return this.Pratiche_GetByFiltro(cu => cu.NumeroOrdine.Contains(testo), state);
        }

        /// <summary>
        /// Ritorna le pratiche filtrate per targa ed eventualmente per stato.
        /// </summary>
        public List<tblPratiche> Pratiche_GetByTarga(string Targa, IDStatiPraticaEnum? state)
        {
            // Trimmed like the order number and matched as a substring of Targa, so a partial
            // plate finds every plate that contains it.
            string testo = Targa == null ? null : Targa.Trim();
            return this.Pratiche_GetByFiltro(cu => cu.Targa.Contains(testo), state);
        }

        /// <summary>
        /// Ritorna le pratiche filtrate per telaio ed eventualmente per stato.
        /// </summary>
        public List<tblPratiche> Pratiche_GetByTelaio(string Telaio, IDStatiPraticaEnum? state)
        {
            // Trimmed and matched as a substring of Telaio, so a fragment of a frame number
            // returns every practice whose value contains it.
            string testo = Telaio == null ? null : Telaio.Trim();
            return this.Pratiche_GetByFiltro(cu => cu.Telaio.Contains(testo), state);
        }

        /// <summary>
        /// Ritorna le pratiche con un articolo della famiglia indicata il cui numero di serie
        /// contiene quello cercato, eventualmente filtrate per stato.
        /// </summary>
        public List<tblPratiche> Pratiche_GetByDeviceSN(string DeviceSN, IDFamiglieArticoliEnum famiglia, IDStatiPraticaEnum? state)
        {
            string testo = DeviceSN == null ? null : DeviceSN.Trim();
            // The family is cast to int outside the lambda, so the query compares the family key
            // with a plain value.
            int id_famiglia = (int)famiglia;
            // A practice qualifies when at least one of its article rows belongs to this family
            // and has a serial containing the text. A matching serial on an article of another
            // family does not count.
            return this.Pratiche_GetByFiltro(cu => cu.tblArticoliPratiche.Any(ap => ap.tblArticoli.tblFamiglieArticoli.ID == id_famiglia && ap.NSerie.Contains(testo)), state);
        }

        /// <summary>
        /// Ritorna i clienti (DescCliente, senza ripetizioni e in ordine) delle pratiche, eventualmente
        /// filtrate per stato.
        /// </summary>
        public List<string> Pratiche_GetCustomers(IDStatiPraticaEnum? state)
        {
            // cu => true keeps every row, so only the installer and state filters apply. Select,
            // Distinct and OrderBy then run in memory on the full loaded list. A null DescCliente
            // appears once and sorts first.
            return this.Pratiche_GetByFiltro(cu => true, state).Select(cu => cu.DescCliente).Distinct().OrderBy(cu => cu).ToList();
        }

        /// <summary>
        /// Salva i dati modificati della pratica (caricata in un altro contesto).
        /// </summary>
        public bool Pratiche_Save(tblPratiche pratica)
        {
            if ((connection == null) || (pratica == null))
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // DataMod is set on the caller's object before the attach, so the object keeps
                    // the new time even if SaveChanges then fails.
                    pratica.DataMod = DateTime.UtcNow;
                    // Every column is written from the caller's object, so any field it holds with
                    // an old value overwrites the current database value.
                    this.AttachUpdated(ctx, pratica);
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
        /// Cancella gli articoli installati della pratica con i loro collaudi.
        /// </summary>
        public bool Pratiche_RemoveAllArticoliInstallati(tblPratiche pratica)
        {
            if ((connection == null) || (pratica == null))
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // The context is passed in, so the returned rows are tracked here and can be
                    // deleted.
                    foreach (tblArticoliInstallati articolo in this.Pratiche_GetArticoliInstallati(pratica, ctx))
                    {
                        // ToList copies the tests first, because DeleteObject removes each test
                        // from articolo.tblCollaudi and enumerating the live collection while it
                        // shrinks would throw.
                        foreach (tblCollaudi collaudo in articolo.tblCollaudi.ToList())
                        {
                            ctx.DeleteObject(collaudo);
                        }
                        // The article is deleted after its tests, so no test is left pointing at a
                        // removed article when the deletions are saved.
                        ctx.DeleteObject(articolo);
                    }
                    // One SaveChanges call covers every deletion, so a failure leaves all rows in
                    // place and the method returns false. With no installed articles nothing is
                    // deleted and the method still returns true.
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
        /// Cambia lo stato della pratica e ne registra il passaggio nello storico con la nota data.
        /// </summary>
        public bool Pratiche_ChangeState(tblPratiche pratica, IDStatiPraticaEnum stato, string note)
        {
            if ((connection == null) || (pratica == null))
            {
                return false;
            }
            try
            {
                bool result = false;
                using (Entities ctx = new Entities(this.connection))
                {
                    // The row is reloaded by ID in this context, so only the state, the dates and
                    // the history row are written. The caller's object is not changed and still
                    // shows the old state.
                    tblPratiche pratica_ctx = this.Pratiche_GetByID(pratica.ID, ctx);
                    tblStatiPratica stato_pratica = this.StatiPratica_GetByID((byte)stato, ctx);
                    // A practice or state that cannot be found returns false without
                    // Do_NotifyError and without saving anything.
                    if ((pratica_ctx != null) && (stato_pratica != null))
                    {
                        // One timestamp is shared, so DataStato, DataMod and the history row's
                        // DataIns are equal for this change.
                        DateTime adesso = DateTime.UtcNow;
                        pratica_ctx.tblStatiPratica = stato_pratica;
                        pratica_ctx.DataStato = adesso;
                        pratica_ctx.DataMod = adesso;
                        this.StoricoStatiPratica_Add(ctx, pratica_ctx, stato_pratica, adesso, note);
                        // The state change and its history row are written by the same call, so
                        // both are saved together or not at all.
                        ctx.SaveChanges();
                        result = true;
                    }
                }
                return result;
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Stessa regola di Collaudi_GetNextID: ID massimo più uno, 1 se la tabella è vuota.
        /// </summary>
        private int StoricoStatiPratica_GetNextID(Entities ctx)
        {
            // For example, saved IDs 1, 2 and 7 give 8. Only saved rows are counted, so two
            // history rows added to one context before SaveChanges would get the same ID.
            return ctx.tblStoricoStatiPratica.Count() > 0 ? ctx.tblStoricoStatiPratica.Max(p => p.ID) + 1 : 1;
        }

        /// <summary>
        /// Registra nello storico il passaggio della pratica allo stato dato.
        /// </summary>
        private void StoricoStatiPratica_Add(Entities ctx, tblPratiche pratica, tblStatiPratica stato, DateTime data, string note)
        {
            tblStoricoStatiPratica storico = new tblStoricoStatiPratica();
            // The ID comes from the saved rows when this row is built; both callers in this class
            // add one history row per context before saving.
            storico.ID = this.StoricoStatiPratica_GetNextID(ctx);
            storico.DataIns = data;
            storico.Note = note;
            storico.tblPratiche = pratica;
            storico.tblStatiPratica = stato;
            // The row is only queued in ctx, and the caller's SaveChanges writes it.
            ctx.AddTotblStoricoStatiPratica(storico);
        }

        /// <summary>
        /// Assegna la pratica all'installatore in servizio.
        /// </summary>
        public bool Pratiche_AssignToCurrentInstallatore(tblPratiche pratica)
        {
            if ((connection == null) || (pratica == null))
            {
                return false;
            }
            try
            {
                bool result = false;
                using (Entities ctx = new Entities(this.connection))
                {
                    tblPratiche pratica_ctx = this.Pratiche_GetByID(pratica.ID, ctx);
                    // Passing true finds the installer in any state, so an inactive installer can
                    // still receive the practice. If no row matches id_installatore, false is
                    // returned and nothing is saved.
                    tblInstallatori installatore = this.Installatori_GetByID(this.id_installatore, true, ctx);
                    if ((pratica_ctx != null) && (installatore != null))
                    {
                        pratica_ctx.tblInstallatori = installatore;
                        pratica_ctx.DataMod = DateTime.UtcNow;
                        ctx.SaveChanges();
                        result = true;
                    }
                }
                return result;
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Aggiunge la pratica scaricata dal server con i suoi articoli e i suoi sistemi.
        /// Autorizzata sul server, la pratica scaricata sul PC dell'installatore è Aperta: è lo stato
        /// che la lista pratiche mostra e che la sincronizzazione rimanda al server.
        /// </summary>
        public bool Pratiche_Add(int ID, string NumeroPratica, string CodicePratica, string NumeroOrdine, string CodicePacchettoOrdine,
            DateTime DataAutorizzazionePratica, DateTime DataScadenzaPratica, int IDInstallatore, string DescrizioneCliente,
            string Targa, string Telaio, string ColoreVeicolo, byte IDTipologiaPratica, byte IDStatoPratica,
            int IDCategoria, string DescCategoria, int IDMarca, string DescMarca, int IDModello, string DescModello,
            int IDMotorizzazione, string DescMotorizzazione, int IDCodiceVeicolo, string DescCodiceVeicolo,
            int IDLinea, string DescLinea, int IDPeriodo, string DescPeriodo, string TemplateConfigurazioneParziale,
            string TemplateConfigurazioneTBUSInput, string DocumentazioneInstallazione, byte IDVersioneSW,
            byte SNSbloccati, byte TargaBloccata, byte DatiConsumiInseribili, byte RichiestaOdometro,
            GarreLorWebService.ArticoliPratiche[] ArticoliPratica, GarreLorWebService.SistemiPratiche[] Sistemi)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    DateTime adesso = DateTime.UtcNow;
                    // The factory receives the required values, and the current UTC time fills
                    // three of its date arguments.
                    tblPratiche pratica = tblPratiche.CreatetblPratiche(ID, adesso, adesso, IDMarca, IDModello, IDMotorizzazione,
                        IDCodiceVeicolo, IDLinea, adesso, IDPeriodo, DataAutorizzazionePratica, DataScadenzaPratica);
                    pratica.NumeroPratica = NumeroPratica;
                    pratica.CodicePratica = CodicePratica;
                    pratica.NumeroOrdine = NumeroOrdine;
                    pratica.CodicePacchettoOrdine = CodicePacchettoOrdine;
                    pratica.DescCliente = DescrizioneCliente;
                    pratica.Targa = Targa;
                    pratica.Telaio = Telaio;
                    pratica.ColoreVeicolo = ColoreVeicolo;
                    pratica.DescCategoria = DescCategoria;
                    pratica.DescMarca = DescMarca;
                    pratica.DescModello = DescModello;
                    pratica.DescMotorizzazione = DescMotorizzazione;
                    pratica.DescCodiceVeicolo = DescCodiceVeicolo;
                    pratica.DescLinea = DescLinea;
                    pratica.DescPeriodo = DescPeriodo;
                    pratica.TemplateConfigurazioneParziale = TemplateConfigurazioneParziale;
                    pratica.TemplateConfigurazioneTBUSInput = TemplateConfigurazioneTBUSInput;
                    pratica.DocumentazioneInstallazione = DocumentazioneInstallazione;
                    pratica.SNSbloccati = SNSbloccati;
                    pratica.TargaBloccata = TargaBloccata;
                    pratica.DatiConsumiInseribili = DatiConsumiInseribili;
                    pratica.RichiestaOdometro = RichiestaOdometro;
                    // Each lookup runs in this context, so the practice links to rows tracked
                    // here. A lookup that finds nothing leaves that link null, and the installer
                    // is found in any state.
                    pratica.tblInstallatori = this.Installatori_GetByID(IDInstallatore, true, ctx);
                    pratica.tblTipologiePratica = this.TipologiePratica_GetByID(IDTipologiaPratica, ctx);
                    pratica.tblCategorieVeicoli = this.CategorieVeicoli_GetByID(IDCategoria, ctx);
                    pratica.tblVersioniSW = this.VersioniSW_GetByID(IDVersioneSW, ctx);
                    pratica.tblStatiPratica = this.StatiPratica_GetByID((byte)IDStatiPraticaEnum.Aperta, ctx);
                    // Once the practice is added, every new entity linked to it below through a
                    // navigation property joins the context as added, without its own AddTo call.
                    ctx.AddTotblPratiche(pratica);
                    // The first history row has no note and the practice's timestamp. It takes the
                    // state just assigned, which is null if the Aperta lookup found nothing.
                    this.StoricoStatiPratica_Add(ctx, pratica, pratica.tblStatiPratica, adesso, null);

                    // A null array is skipped, and the practice is saved without articles or
                    // systems.
                    if (ArticoliPratica != null)
                    {
                        foreach (GarreLorWebService.ArticoliPratiche item in ArticoliPratica)
                        {
                            // The server's ID is kept as the key, unlike installed articles and
                            // history rows, which get the maximum plus one.
                            tblArticoliPratiche articolo = tblArticoliPratiche.CreatetblArticoliPratiche(item.ID);
                            articolo.Quantita = item.Quantita;
                            articolo.NSerie = item.NSerie;
                            articolo.MACAddress = item.MACAddress;
                            articolo.tblArticoli = this.Articoli_GetByID(item.IDArticolo, ctx);
                            // Linking the article to the added practice is what puts the article
                            // in the context.
                            articolo.tblPratiche = pratica;
                        }
                    }

                    if (Sistemi != null)
                    {
                        foreach (GarreLorWebService.SistemiPratiche item in Sistemi)
                        {
                            tblSistemi sistema = new tblSistemi();
                            // IDs and configuration values are copied unchanged from the server,
                            // while DataIns and DataMod get the local save time.
                            sistema.ID = item.ID;
                            sistema.Sistema = item.Sistema;
                            sistema.Impianto = item.Impianto;
                            sistema.Variante = item.Variante;
                            sistema.CP5 = item.CP5;
                            sistema.FLAG_INIT = item.FLAG_INIT;
                            sistema.CFG_Errori = item.CFG_Errori;
                            sistema.CFG_Timing = item.CFG_Timing;
                            sistema.Delay = item.Delay;
                            sistema.Batch = item.Batch;
                            sistema.DIA_Timing = item.DIA_Timing;
                            sistema.VersioneDiagnosi = item.VersioneDiagnosi;
                            sistema.DataIns = adesso;
                            sistema.DataMod = adesso;
                            sistema.tblVersioniDiagnosi = this.VersioniDiagnosi_GetByID(item.IDVersioneDiagnosi, ctx);
                            sistema.tblPratiche = pratica;
                            // A system with null StatiParametri gets no parameter rows.
                            if (item.StatiParametri != null)
                            {
                                foreach (GarreLorWebService.StatiParametri sp in item.StatiParametri)
                                {
                                    tblStatiParametri stato_parametro = new tblStatiParametri();
                                    stato_parametro.ID = sp.ID;
                                    stato_parametro.IDVoce = sp.IDVoce;
                                    stato_parametro.Tipo = sp.Tipo;
                                    stato_parametro.Low = sp.Low;
                                    stato_parametro.Hi = sp.Hi;
                                    stato_parametro.DataIns = adesso;
                                    stato_parametro.DataMod = adesso;
                                    // The parameter row is linked to the system, which is linked
                                    // to the practice, so it is saved with them.
                                    stato_parametro.tblSistemi = sistema;
                                }
                            }
                        }
                    }
                    // The practice, its history row, articles, systems and parameter states are
                    // written by this one call. A duplicate key or any other failure leaves none
                    // of them saved, and the method returns false.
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

        #region ArticoliPratiche / ArticoliInstallati

        /// <summary>
        /// Articoli della famiglia indicata nelle pratiche con lo stato indicato (dell'installatore
        /// in servizio, se impostato), con pratica, articolo e famiglia caricati.
        /// </summary>
        public List<tblArticoliPratiche> ArticoliPratiche_GetByFamigliaByState(IDFamiglieArticoliEnum famiglia, IDStatiPraticaEnum stato)
        {
            List<tblArticoliPratiche> result = new List<tblArticoliPratiche>();
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    int id_famiglia = (int)famiglia;
                    byte id_stato = (byte)stato;
                    // The three Include paths load the practice, the article and the article's
                    // family, so all three can be read after the context is disposed.
                    var query = ctx.tblArticoliPratiche.Include("tblPratiche").Include("tblArticoli").Include("tblArticoli.tblFamiglieArticoli")
                        .Where(cu => cu.tblArticoli.tblFamiglieArticoli.ID == id_famiglia && cu.tblPratiche.tblStatiPratica.ID == id_stato);
                    // Same rule as the practice queries: only an id_installatore above zero
                    // narrows the result to one installer.
                    if (this.id_installatore > 0)
                    {
                        query = query.Where(cu => cu.tblPratiche.tblInstallatori.ID == this.id_installatore);
                    }
                    // No order is applied, so rows come back in whatever order the database
                    // returns them.
                    result = query.ToList<tblArticoliPratiche>();
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Stessa regola di Collaudi_GetNextID: ID massimo più uno, 1 se la tabella è vuota.
        /// </summary>
        private int ArticoliInstallati_GetNextID(Entities ctx)
        {
            // An empty table gives 1, and a highest saved ID of 41 gives 42.
            return ctx.tblArticoliInstallati.Count() > 0 ? ctx.tblArticoliInstallati.Max(p => p.ID) + 1 : 1;
        }

        /// <summary>
        /// Runs in the caller's context and catches nothing, so errors reach the caller; returns
        /// null when no row has the ID.
        /// </summary>
        public tblArticoliInstallati ArticoliInstallati_GetByID(int id, Entities ctx)
        {
            return ctx.tblArticoliInstallati.Where(cu => cu.ID == id).FirstOrDefault();
        }

        /// <summary>
        /// Assegna il nuovo ID, collega pratica (id_pratica) e articolo (id_articolo) e registra le
        /// date in UTC, come Collaudi_Add; il chiamante legge l'ID assegnato.
        /// </summary>
        public bool ArticoliInstallati_Add(ref tblArticoliInstallati articolo)
        {
            if ((connection == null) || (articolo == null))
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // The ID is written into the caller's object, so the caller can read it after
                    // a true result.
                    articolo.ID = this.ArticoliInstallati_GetNextID(ctx);
                    // The caller must set id_pratica and id_articolo first. A lookup that finds
                    // nothing leaves the link null.
                    articolo.tblPratiche = this.Pratiche_GetByID(articolo.id_pratica, ctx);
                    articolo.tblArticoli = this.Articoli_GetByID(articolo.id_articolo, ctx);
                    // UtcNow is read twice, so DataIns and DataMod can differ by a few ticks.
                    articolo.DataIns = DateTime.UtcNow;
                    articolo.DataMod = DateTime.UtcNow;
                    ctx.AddTotblArticoliInstallati(articolo);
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

        #region Sistemi / StatiParametri

        public tblSistemi Sistemi_GetByID(int id)
        {
            tblSistemi result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // No Include is used, so related rows are not loaded with the system. Returns
                    // null when the ID is missing or the read fails.
                    result = ctx.tblSistemi.Where(cu => cu.ID == id).FirstOrDefault();
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        public bool Sistemi_Save(tblSistemi sistema)
        {
            if ((connection == null) || (sistema == null))
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // Same pattern as Pratiche_Save: DataMod is set on the caller's object, then
                    // every column is rewritten from it.
                    sistema.DataMod = DateTime.UtcNow;
                    this.AttachUpdated(ctx, sistema);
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
        /// Sistemi delle pratiche aperte dell'installatore, con la versione diagnosi caricata.
        /// </summary>
        public List<tblSistemi> Sistemi_GetSistemiPraticheAperte(int id_installatore)
        {
            List<tblSistemi> result = new List<tblSistemi>();
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // Only practices in the Aperta state are included; this state is fixed, not a
                    // parameter.
                    byte id_stato = (byte)IDStatiPraticaEnum.Aperta;
                    // Unlike the practice queries, the installer filter always applies and takes
                    // the parameter rather than the id_installatore field.
                    var query = ctx.tblSistemi.Include("tblPratiche").Include("tblVersioniDiagnosi")
                        .Where(cu => cu.tblPratiche.tblStatiPratica.ID == id_stato && cu.tblPratiche.tblInstallatori.ID == id_installatore);
                    result = query.ToList<tblSistemi>();
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        public tblStatiParametri StatiParametri_GetByID(int id)
        {
            tblStatiParametri result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // Opens its own context and loads no related rows; returns null when no row
                    // has the ID or the read fails.
                    result = ctx.tblStatiParametri.Where(cu => cu.ID == id).FirstOrDefault();
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        public bool StatiParametri_Save(tblStatiParametri stato_parametro)
        {
            if ((connection == null) || (stato_parametro == null))
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // DataMod is stamped on the caller's object, and then all columns are
                    // rewritten through AttachUpdated.
                    stato_parametro.DataMod = DateTime.UtcNow;
                    this.AttachUpdated(ctx, stato_parametro);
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
        /// Collega al contesto un'entità letta in un altro contesto (già chiuso) e la segna come
        /// modificata, così che SaveChanges ne scriva tutte le colonne.
        /// </summary>
        private void AttachUpdated(Entities ctx, EntityObject entita)
        {
            ObjectStateEntry entry;
            // An entity that ctx already tracks is not attached a second time, because Attach
            // would throw for it.
            if (!ctx.ObjectStateManager.TryGetObjectStateEntry(entita, out entry))
            {
                ctx.Attach(entita);
            }
            // Modified marks every property as changed, not only those the caller edited.
            ctx.ObjectStateManager.ChangeObjectState(entita, EntityState.Modified);
        }
    }
}
