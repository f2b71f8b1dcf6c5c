/*
 * Reads and writes the lookup tables tblFamiglieArticoli, tblArticoli, tblVersioniSW and
 * tblVersioniMinimeSWArticoli, and runs read-only queries that list the tblArticoliPratiche,
 * tblSistemi and tblArticoliInstallati rows of a given tblPratiche. Each public method without a
 * ctx argument returns a default result when connection is null. Otherwise it opens its own
 * Entities over connection and disposes it on exit. It turns any exception into a Do_NotifyError
 * call plus a default result: null, false, an empty list or String.Empty. The overloads that take
 * ctx run in the caller's context, so related rows loaded through them can be linked to each other
 * before a single SaveChanges. Add methods take the key and timestamps from the caller, and Mod
 * methods load the row, overwrite its fields, pass it to AttachUpdated and save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarreLor.Database;

namespace GarreLor.Database
{
    public partial class DaoFactory
    {
        /// <summary>
        /// Wrapper over the ctx overload below that opens a short-lived context, so the returned
        /// row outlives the context that loaded it. Returns null when connection is null, when no
        /// row has this ID, or when the query throws; in that last case the message has already
        /// gone to Do_NotifyError.
        /// </summary>
        public tblFamiglieArticoli FamiglieArticoli_GetByID(byte id)
        {
            tblFamiglieArticoli result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    result = this.FamiglieArticoli_GetByID(id, ctx);
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Runs in the caller's context and has no error handling of its own, so exceptions reach
        /// the caller. FirstOrDefault gives null when no row matches.
        /// </summary>
        public tblFamiglieArticoli FamiglieArticoli_GetByID(byte id, Entities ctx)
        {
            return ctx.tblFamiglieArticoli.Where(cu => cu.ID == id).FirstOrDefault();
        }

        /// <summary>
        /// Latest DataMod across tblFamiglieArticoli. Returns null when the table is empty, when
        /// connection is null, or when the query fails.
        /// </summary>
        public DateTime? FamiglieArticoli_GetMaxDateMod()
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
                    // Counting first means an empty table leaves result null instead of asking Max
                    // for the maximum of no rows.
                    if (ctx.tblFamiglieArticoli.Count() > 0)
                    {
                        result = ctx.tblFamiglieArticoli.Max(p => p.DataMod);
                    }
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        /// <summary>
        /// The caller supplies the ID and both timestamps; nothing is generated here. Returns true
        /// only after SaveChanges returns. Any failure, including one raised by SaveChanges, is
        /// reported through Do_NotifyError and gives false.
        /// </summary>
        public bool FamiglieArticoli_Add(byte id, String descrizione, String id_traduzione, DateTime data_ins, DateTime data_mod)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    tblFamiglieArticoli famigliaarticoli = new tblFamiglieArticoli();
                    famigliaarticoli.ID = id;
                    famigliaarticoli.Descrizione = descrizione;
                    famigliaarticoli.IDTraduzione = id_traduzione;
                    famigliaarticoli.DataIns = data_ins;
                    famigliaarticoli.DataMod = data_mod;
                    ctx.AddTotblFamiglieArticoli(famigliaarticoli);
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
        /// Overwrites every field except ID on an existing family. Returns false, changing nothing,
        /// when no row has this ID.
        /// </summary>
        public bool FamiglieArticoli_Mod(byte id, String descrizione, String id_traduzione, DateTime data_ins, DateTime data_mod)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                bool result = false;
                using (Entities ctx = new Entities(this.connection))
                {
                    // The one-argument overload opens and disposes its own context, so this row
                    // does not come from ctx. AttachUpdated then receives it together with ctx
                    // before SaveChanges. If that lookup throws, it reports the error itself and
                    // yields null, so this method returns false without reaching its own catch.
                    tblFamiglieArticoli famigliaarticoli = this.FamiglieArticoli_GetByID(id);
                    if (famigliaarticoli != null)
                    {
                        famigliaarticoli.Descrizione = descrizione;
                        famigliaarticoli.IDTraduzione = id_traduzione;
                        famigliaarticoli.DataIns = data_ins;
                        famigliaarticoli.DataMod = data_mod;
                        this.AttachUpdated(ctx, famigliaarticoli);
                        ctx.SaveChanges();
                        result = true;
                    }
                    else
                    {
                        result = false;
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
        /// Returns all families ordered by Descrizione. The result is an empty list both for an
        /// empty table and for a null connection or failed query, so the list alone does not tell
        /// these cases apart.
        /// </summary>
        public List<tblFamiglieArticoli> FamiglieArticoli_GetAll()
        {
            List<tblFamiglieArticoli> lista = new List<tblFamiglieArticoli>();
            if (connection == null)
            {
                return lista;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    var query = ctx.tblFamiglieArticoli.OrderBy(cu => cu.Descrizione);
                    lista = query.ToList();
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return lista;
        }

        /// <summary>
        /// Same pattern as FamiglieArticoli_GetByID, keyed by an Int16: null for a null connection,
        /// a missing ID or a failed query.
        /// </summary>
        public tblArticoli Articoli_GetByID(Int16 id)
        {
            tblArticoli result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    result = this.Articoli_GetByID(id, ctx);
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        /// <summary>
        /// No catch here; exceptions go to the caller, and a missing ID gives null.
        /// </summary>
        public tblArticoli Articoli_GetByID(Int16 id, Entities ctx)
        {
            return ctx.tblArticoli.Where(cu => cu.ID == id).FirstOrDefault();
        }

        /// <summary>
        /// Latest DataMod over tblArticoli. Returns null for an empty table, a null connection or a
        /// failed query; the Count guard keeps Max off an empty set.
        /// </summary>
        public DateTime? Articoli_GetMaxDateMod()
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
                    if (ctx.tblArticoli.Count() > 0)
                    {
                        result = ctx.tblArticoli.Max(p => p.DataMod);
                    }
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Creates a tblArticoli row linked to an existing family. When id_famigliaarticolo matches
        /// no family it returns false and inserts nothing; ID and timestamps come from the caller.
        /// </summary>
        public bool Articoli_Add(Int16 id, String descrizione, String codicearticolo, String id_traduzione, DateTime data_ins, DateTime data_mod, String versioneswminima, byte id_famigliaarticolo)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                bool result = false;
                using (Entities ctx = new Entities(this.connection))
                {
                    // Loaded through ctx so the family entity belongs to the same context the new
                    // article is added to. SaveChanges can then store the relation from the
                    // navigation property set below.
                    tblFamiglieArticoli famigliaart = this.FamiglieArticoli_GetByID(id_famigliaarticolo, ctx);
                    //far look-up id_famigliaarticolo
                    if (famigliaart != null)
                    {
                        tblArticoli articolo = new tblArticoli();
                        articolo.ID = id;
                        articolo.CodiceArticolo = codicearticolo;
                        articolo.Descrizione = descrizione;
                        articolo.IDTraduzione = id_traduzione;
                        articolo.DataIns = data_ins;
                        articolo.DataMod = data_mod;
                        articolo.VersioneSWMinima = versioneswminima;
                        // The family link is made only through the navigation property; no key
                        // value is assigned directly.
                        articolo.tblFamiglieArticoli = famigliaart;
                        ctx.AddTotblArticoli(articolo);
                        ctx.SaveChanges();
                        result = true;
                    }
                    else
                    {
                        result = false;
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
        /// Requires both the product and the family to exist; the family is assigned to the
        /// product.
        /// </summary>
        public bool Articoli_Mod(Int16 id, String descrizione, String codicearticolo, String id_traduzione, DateTime data_ins, DateTime data_mod, String versioneswminima, byte id_famigliaarticolo)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                bool result = false;
                using (Entities ctx = new Entities(this.connection))
                {
                    // Loaded through the same context as the family.
                    tblArticoli articolo = this.Articoli_GetByID(id, ctx);
                    // This ctx overload does not catch, so a failing lookup jumps to the catch
                    // below and the method returns false after notifying.
                    tblFamiglieArticoli famiglia = FamiglieArticoli_GetByID(id_famigliaarticolo, ctx);
                    // Both lookups run before any field changes. If either the article or the
                    // family is missing, nothing is modified and false is returned.
                    if ((articolo != null) && (famiglia != null))
                    {
                        articolo.CodiceArticolo = codicearticolo;
                        articolo.Descrizione = descrizione;
                        articolo.IDTraduzione = id_traduzione;
                        articolo.DataIns = data_ins;
                        articolo.DataMod = data_mod;
                        articolo.VersioneSWMinima = versioneswminima;
                        // Reassigning the navigation property lets an update move the product to a
                        // different family.
                        articolo.tblFamiglieArticoli = famiglia;
                        this.AttachUpdated(ctx, articolo);
                        ctx.SaveChanges();
                        result = true;
                    }
                    else
                    {
                        result = false;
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
        /// Wrapper over the ctx overload. Returns null for a null connection, a missing ID or a
        /// failed query.
        /// </summary>
        public tblVersioniSW VersioniSW_GetByID(byte id)
        {
            tblVersioniSW result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    result = this.VersioniSW_GetByID(id, ctx);
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Runs in the caller's context without a catch; FirstOrDefault yields null when the ID is
        /// absent.
        /// </summary>
        public tblVersioniSW VersioniSW_GetByID(byte id, Entities ctx)
        {
            return ctx.tblVersioniSW.Where(cu => cu.ID == id).FirstOrDefault();
        }

        /// <summary>
        /// Latest DataMod over tblVersioniSW. Returns null when the table is empty, the connection
        /// is null or the query fails.
        /// </summary>
        public DateTime? VersioniSW_GetMaxDateMod()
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
                    if (ctx.tblVersioniSW.Count() > 0)
                    {
                        result = ctx.tblVersioniSW.Max(p => p.DataMod);
                    }
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Inserts a version with the ID and timestamps chosen by the caller. Returns true only
        /// after SaveChanges returns, otherwise it reports the error and returns false.
        /// </summary>
        public bool VersioniSW_Add(byte id, String descrizione, DateTime data_ins, DateTime data_mod)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                bool result = false;
                using (Entities ctx = new Entities(this.connection))
                {
                    tblVersioniSW versione = new tblVersioniSW();
                    versione.ID = id;
                    versione.Descrizione = descrizione;
                    versione.DataIns = data_ins;
                    versione.DataMod = data_mod;
                    ctx.AddTotblVersioniSW(versione);
                    ctx.SaveChanges();
                    result = true;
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
        /// Updates Descrizione and both timestamps of an existing version. Returns false when no
        /// row has this ID.
        /// </summary>
        public bool VersioniSW_Mod(byte id, String descrizione, DateTime data_ins, DateTime data_mod)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                bool result = false;
                using (Entities ctx = new Entities(this.connection))
                {
                    // As in FamiglieArticoli_Mod, the row is fetched by the overload that uses its
                    // own context rather than ctx. A lookup failure there is reported inside it
                    // and shows up here only as null, and so as false.
                    tblVersioniSW versione = this.VersioniSW_GetByID(id);
                    if (versione != null)
                    {
                        versione.Descrizione = descrizione;
                        versione.DataIns = data_ins;
                        versione.DataMod = data_mod;
                        this.AttachUpdated(ctx, versione);
                        ctx.SaveChanges();
                        result = true;
                    }
                    else
                    {
                        result = false;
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
        /// Wrapper over the ctx overload. Returns null when the connection is null, the ID is
        /// absent or the query throws.
        /// </summary>
        public tblVersioniMinimeSWArticoli VersioniMinimeSWArticoli_GetByID(Int16 id)
        {
            tblVersioniMinimeSWArticoli result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    result = this.VersioniMinimeSWArticoli_GetByID(id, ctx);
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        public tblVersioniMinimeSWArticoli VersioniMinimeSWArticoli_GetByID(Int16 id, Entities ctx)
        {
            return ctx.tblVersioniMinimeSWArticoli.Where(cu => cu.ID == id).FirstOrDefault();
        }

        /// <summary>
        /// Latest DataMod over tblVersioniMinimeSWArticoli. Returns null for an empty table, a null
        /// connection or a failed query.
        /// </summary>
        public DateTime? VersioniMinimeSWArticoli_GetMaxDateMod()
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
                    if (ctx.tblVersioniMinimeSWArticoli.Count() > 0)
                    {
                        result = ctx.tblVersioniMinimeSWArticoli.Max(p => p.DataMod);
                    }
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Adds a minimum-version row for one article under one software version. Both the
        /// tblArticoli row and the tblVersioniSW row must exist; otherwise it returns false and
        /// inserts nothing.
        /// </summary>
        public bool VersioniMinimeSWArticoli_Add(Int16 id, Int16 IDArticolo, byte IDVersioneSW, String VersioneMin, DateTime data_ins, DateTime data_mod)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                bool result = false;
                using (Entities ctx = new Entities(this.connection))
                {
                    // Both parents are loaded through ctx so the new row can reference them
                    // through navigation properties of the same context.
                    tblArticoli articoloscelto = this.Articoli_GetByID(IDArticolo, ctx);
                    tblVersioniSW versioneswsel = VersioniSW_GetByID(IDVersioneSW, ctx);
                    if ((articoloscelto != null) && (versioneswsel != null))
                    {
                        tblVersioniMinimeSWArticoli vers = new tblVersioniMinimeSWArticoli();
                        vers.ID = id;
                        vers.tblArticoli = articoloscelto;
                        vers.tblVersioniSW = versioneswsel;
                        vers.VersioneMin = VersioneMin;
                        vers.DataIns = data_ins;
                        vers.DataMod = data_mod;
                        ctx.AddTotblVersioniMinimeSWArticoli(vers);
                        ctx.SaveChanges();
                        result = true;
                    }
                    else
                    {
                        result = false;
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
        /// The row, the product and the version are all loaded from ctx.
        /// </summary>
        public bool VersioniMinimeSWArticoli_Mod(Int16 id, Int16 IDArticolo, byte IDVersioneSW, String VersioneMin, DateTime data_ins, DateTime data_mod)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                bool result = false;
                using (Entities ctx = new Entities(this.connection))
                {
                    // The row and both parents come from ctx, so the navigation properties set
                    // below point at entities tracked by the context that saves them.
                    tblVersioniMinimeSWArticoli vers = this.VersioniMinimeSWArticoli_GetByID(id, ctx);
                    tblArticoli articoloscelto = this.Articoli_GetByID(IDArticolo, ctx);
                    tblVersioniSW versioneswsel = VersioniSW_GetByID(IDVersioneSW, ctx);
                    // All three lookups must succeed; if any one is missing, nothing is changed
                    // and false is returned.
                    if ((vers != null) && (articoloscelto != null) && (versioneswsel != null))
                    {
                        vers.tblArticoli = articoloscelto;
                        vers.tblVersioniSW = versioneswsel;
                        vers.VersioneMin = VersioneMin;
                        vers.DataIns = data_ins;
                        vers.DataMod = data_mod;
                        this.AttachUpdated(ctx, vers);
                        ctx.SaveChanges();
                        result = true;
                    }
                    else
                    {
                        result = false;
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
        /// Resolves the minimum software string for an article under a software version. Example:
        /// two rows for (article 5, version 2) modified at different times yield the VersioneMin of
        /// the later DataMod. With no matching row, the article's own VersioneSWMinima is returned.
        /// </summary>
        public String VersioniMinimeSWArticoli_GetVersioneMinimaSW_ByArticoloVersioneSW(Int16 id_articolo, byte id_versioneSW)
        {
            String result = String.Empty;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // If either the article or the version does not exist, result stays
                    // String.Empty, the same value returned for a null connection or a failed
                    // query.
                    tblArticoli articolo = this.Articoli_GetByID(id_articolo, ctx);
                    tblVersioniSW versioneSW = VersioniSW_GetByID(id_versioneSW, ctx);
                    if ((articolo != null) && (versioneSW != null))
                    {
                        // Ordering by DataMod descending makes FirstOrDefault pick the most
                        // recently modified row when several match the pair.
                        var queryMinCons = ctx.tblVersioniMinimeSWArticoli.Where(cu => cu.tblArticoli.ID == id_articolo && cu.tblVersioniSW.ID == id_versioneSW).OrderByDescending(cu => cu.DataMod);
                        var minCons = queryMinCons.FirstOrDefault<tblVersioniMinimeSWArticoli>();
                        if (minCons != null)
                        {
                            result = minCons.VersioneMin;
                        }
                        else
                        {
                            // Fallback used when no row exists for this pair: the value stored on
                            // the tblArticoli row itself.
                            result = articolo.VersioneSWMinima;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Returns the row with the four related entities named in the ctx overload already loaded,
        /// so they can be read after this method's context is disposed.
        /// </summary>
        public tblPratiche Pratiche_GetByID(long id)
        {
            tblPratiche result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    result = this.Pratiche_GetByID(id, ctx);
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        public tblPratiche Pratiche_GetByID(long id, Entities ctx)
        {
            // Each Include names a navigation property to load in the same query. The names are
            // strings, so a misspelling shows up only at run time.
            return ctx.tblPratiche.Include("tblStatiPratica").Include("tblTipologiePratica").Include("tblCategorieVeicoli").Include("tblVersioniSW").Where(cu => cu.ID == id).FirstOrDefault();
        }

        /// <summary>
        /// Lists the tblArticoliPratiche rows whose tblPratiche has pratica.ID, with article and
        /// article family loaded. Only pratica.ID is read, so the passed object need not come from
        /// a live context.
        /// </summary>
        public List<tblArticoliPratiche> Pratiche_GetArticoliPratiche(tblPratiche pratica)
        {
            List<tblArticoliPratiche> result = new List<tblArticoliPratiche>();
            if (connection == null)
            {
                return result;
            }
            // A null pratica yields the empty list without opening a context.
            if (pratica == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    // The dotted path tblArticoli.tblFamiglieArticoli loads each article's family
                    // as well as the article.
                    var query = ctx.tblArticoliPratiche.Include("tblPratiche").Include("tblArticoli").Include("tblArticoli.tblFamiglieArticoli").Where(cu => cu.tblPratiche.ID == pratica.ID);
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
        /// Lists the tblSistemi rows of the given pratica with tblStatiParametri and
        /// tblVersioniDiagnosi loaded. A null connection or null pratica gives an empty list.
        /// </summary>
        public List<tblSistemi> Pratiche_GetSistemi(tblPratiche pratica)
        {
            List<tblSistemi> result = new List<tblSistemi>();
            if (connection == null)
            {
                return result;
            }
            if (pratica == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    var query = ctx.tblSistemi.Include("tblPratiche").Include("tblStatiParametri").Include("tblVersioniDiagnosi").Where(cu => cu.tblPratiche.ID == pratica.ID);
                    result = query.ToList<tblSistemi>();
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Wrapper that opens a context and delegates to the ctx overload. A null connection or
        /// null pratica gives an empty list.
        /// </summary>
        public List<tblArticoliInstallati> Pratiche_GetArticoliInstallati(tblPratiche pratica)
        {
            List<tblArticoliInstallati> result = new List<tblArticoliInstallati>();
            if (connection == null)
            {
                return result;
            }
            if (pratica == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    result = this.Pratiche_GetArticoliInstallati(pratica, ctx);
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Unlike the other ctx overloads here, this one catches its own exceptions, reports them
        /// and returns the empty list, so a query error reaches callers only as an empty result.
        /// </summary>
        public List<tblArticoliInstallati> Pratiche_GetArticoliInstallati(tblPratiche pratica, Entities ctx)
        {
            List<tblArticoliInstallati> result = new List<tblArticoliInstallati>();
            if (pratica == null)
            {
                return result;
            }
            try
            {
                // Besides article and family, tblCollaudi is loaded for each installed article.
                var query = ctx.tblArticoliInstallati.Include("tblPratiche").Include("tblArticoli").Include("tblArticoli.tblFamiglieArticoli").Include("tblCollaudi").Where(cu => cu.tblPratiche.ID == pratica.ID);
                result = query.ToList<tblArticoliInstallati>();
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Keeps only the tblArticoliPratiche rows of pratica whose article belongs to the family
        /// given by the enum, cast to int to compare with the family ID. Example: an enum member
        /// with value 3 keeps only articles in family 3.
        /// </summary>
        public List<tblArticoliPratiche> Pratiche_GetArticoliPraticheByFamiglia(tblPratiche pratica, IDFamiglieArticoliEnum famiglia)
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
                    var query = ctx.tblArticoliPratiche.Include("tblPratiche").Include("tblArticoli").Include("tblArticoli.tblFamiglieArticoli").Where(cu => cu.tblPratiche.ID == pratica.ID && cu.tblArticoli.tblFamiglieArticoli.ID == (int)famiglia);
                    result = query.ToList<tblArticoliPratiche>();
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
