/*
 * Creates and updates tblCollaudi rows, giving each new row an integer ID one above the current
 * maximum. Collaudi_Add works in a single context: it gets the ID, links the tblArticoliInstallati
 * row found by id_articolo_installato, stamps both dates in UTC, then saves. Collaudi_Save only
 * refreshes DataMod before handing the object to AttachUpdated.
 */
using System;
using System.Linq;
using GarreLor.Database;

namespace GarreLor.Database
{
    public partial class DaoFactory
    {
        /// <summary>
        /// Example: stored IDs 1, 2 and 7 give 8. An empty table, a null connection or a failed
        /// query give 1.
        /// </summary>
        public int Collaudi_GetNextID(Entities ctx)
        {
            int result = 1;
            if (connection == null)
            {
                return result;
            }

            try
            {
                if (ctx.tblCollaudi.Count() > 0)
                {
                    result = ctx.tblCollaudi.Max(p => p.ID) + 1;
                }
            }
            catch (Exception ex)
            {
                Do_NotifyError(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Because collaudo is passed by ref, the caller sees the ID and dates written onto its own
        /// object. Returns false for a null argument or a null connection.
        /// </summary>
        public bool Collaudi_Add(ref tblCollaudi collaudo)
        {
            if ((connection == null) || (collaudo == null))
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    collaudo.ID = Collaudi_GetNextID(ctx);
                    collaudo.tblArticoliInstallati = this.ArticoliInstallati_GetByID(collaudo.id_articolo_installato, ctx);
                    collaudo.DataIns = DateTime.UtcNow;
                    collaudo.DataMod = DateTime.UtcNow;
                    ctx.AddTotblCollaudi(collaudo);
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
        /// Requires collaudo.tblArticoliInstallati to be set. DataIns keeps the value it already
        /// has.
        /// </summary>
        public bool Collaudi_Save(tblCollaudi collaudo)
        {
            if ((connection == null) || (collaudo == null) || (collaudo.tblArticoliInstallati == null))
            {
                return false;
            }
            try
            {
                using (Entities ctx = new Entities(this.connection))
                {
                    collaudo.DataMod = DateTime.UtcNow;
                    this.AttachUpdated(ctx, collaudo);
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
    }
}
