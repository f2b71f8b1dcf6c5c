/*
 * Writes, lists and deletes tblLOG rows. LOG_Add numbers each row with LOG_GetNextID in the same
 * context it inserts through, so the ID is one above the maximum at that moment. It stamps DataIns
 * with local time. Lists come back ordered by DataIns ascending. Each method without ctx opens and
 * disposes its own Entities, reports exceptions through Do_NotifyError and returns false, null or
 * an empty list; the ctx overloads of GetByID and Remove work inside the caller's context.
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
        /// Example: stored IDs 4 and 9 give 10. An empty table, a null connection or a query
        /// failure give 1.
        /// </summary>
        public int LOG_GetNextID(Entities ctx)
        {
            int result = 1;
            if (connection == null)
            {
                return result;
            }

            try
            {
                if (ctx.tblLOG.Count() > 0)
                {
                    result = ctx.tblLOG.Max(p => p.ID) + 1;
                }
            }
            catch (Exception ex)
            {
                Do_NotifyError(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Only the installer's ID is copied onto the row, and no relation object is attached.
        /// Returns true after SaveChanges returns, false on a null connection or any failure.
        /// </summary>
        public bool LOG_Add(string descrizione, int id_errore, tblInstallatori installatore)
        {
            if (connection == null)
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    tblLOG Errore = new tblLOG();
                    Errore.ID = LOG_GetNextID(ctx);
                    Errore.Descrizione = descrizione;
                    Errore.IDErrore = id_errore;
                    // DateTime.Now is local time, whereas tblCollaudi rows are stamped with UTC.
                    Errore.DataIns = DateTime.Now;
                    // A null installatore is stored as IDInstallatore 0.
                    if (installatore == null)
                    {
                        Errore.IDInstallatore = 0;
                    }
                    else
                    {
                        Errore.IDInstallatore = installatore.ID;
                    }
                    ctx.AddTotblLOG(Errore);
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
        /// A null installatore returns every log row, the same result as LOG_ALL; otherwise only
        /// the rows with that installer's ID are returned.
        /// </summary>
        public List<tblLOG> LOG_GetByInstallatore(tblInstallatori installatore)
        {
            List<tblLOG> lista = new List<tblLOG>();
            if (connection == null)
            {
                return lista;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    if (installatore != null)
                    {
                        var queryLog = ctx.tblLOG.Where(cu => cu.IDInstallatore == installatore.ID).OrderBy(cu => cu.DataIns);
                        lista = queryLog.ToList<tblLOG>();
                    }
                    else
                    {
                        var queryLog = ctx.tblLOG.OrderBy(cu => cu.DataIns);
                        lista = queryLog.ToList<tblLOG>();
                    }
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return lista;
        }

        public List<tblLOG> LOG_ALL()
        {
            List<tblLOG> lista = new List<tblLOG>();
            if (connection == null)
            {
                return lista;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    var queryLog = ctx.tblLOG.OrderBy(cu => cu.DataIns);
                    lista = queryLog.ToList<tblLOG>();
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return lista;
        }


        public tblLOG LOG_GetByID(int id)
        {
            tblLOG result = null;
            if (connection == null)
            {
                return result;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    result = this.LOG_GetByID(id, ctx);
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Runs in the caller's context without a catch; a missing ID gives null.
        /// </summary>
        public tblLOG LOG_GetByID(int id, Entities ctx)
        {
            return ctx.tblLOG.Where(cu => cu.ID == id).FirstOrDefault();
        }

        /// <summary>
        /// Wrapper that opens a context for the ctx overload. Returns false for a null connection,
        /// a missing ID or any failure.
        /// </summary>
        public bool LOG_Remove(int id)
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
                    result = this.LOG_Remove(id, ctx);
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
        /// Deletes and saves at once, so any other pending changes in ctx are saved with it.
        /// Returns false when no row matches, or on an exception, which is reported here and not
        /// rethrown.
        /// </summary>
        public bool LOG_Remove(int id, Entities ctx)
        {
            try
            {
                tblLOG Log = this.LOG_GetByID(id, ctx);
                if (Log != null)
                {
                    ctx.DeleteObject(Log);
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception Ex)
            {
                Do_NotifyError(Ex.Message);
                return false;
            }
            return false;
        }
    }
}
