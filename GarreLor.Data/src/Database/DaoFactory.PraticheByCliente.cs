/*
 * Loads practice records filtered by customer description, optionally narrowed by practice state
 * and by the installer held on the factory. The method chooses one of eight query shapes from
 * three switches: whether a state is given, whether id_installatore is positive, and whether the
 * normalized description is empty. The work runs only when the factory's connection field is set.
 * Every shape eagerly loads the state and type relations and sorts by due date ascending. Failures
 * are reported through Do_NotifyError rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarreLor.Database
{
    public partial class DaoFactory
    {
        #region Pratiche

        /// <summary>
        /// Restituisce un elenco di tutte le pratiche di competenza dell'installatore (in base a id_installatore e connection valorizzati) da descrizione cliente
        /// </summary>
        /// <param name="DescCliente">Testo da cercare nella descrizione del cliente</param>
        /// <param name="state">Stato della pratica, se valorizzato</param>
        public List<tblPratiche> Pratiche_GetByDescCliente(string DescCliente, IDStatiPraticaEnum? state)
        {
            // Starting with an empty list means a null connection or a failed query both return an
            // empty list, not null.
            List<tblPratiche> elenco_pratiche = new List<tblPratiche>();

            // Null and the placeholder values "--" and "NOT_SELECTED" are all normalized to empty.
            // Later branches treat empty as matching only practices whose DescCliente is exactly
            // "", not as matching every practice.
            if (DescCliente == null || DescCliente == "--" || DescCliente == "NOT_SELECTED")
                DescCliente = string.Empty;

            if (this.connection != null)
            {
                try
                {
                    // The context is disposed at the end of this block, so each query is
                    // materialized with ToList inside it. The Include calls load tblStatiPratica
                    // and tblTipologiePratica so callers can read them without the context.
                    using (var ctx = new Database.Entities(this.connection))
                    {
                        if (state != null)
                        {
                            // The enum is narrowed to a byte and then widened to int for the
                            // comparison with the state table ID. For example, a state whose
                            // underlying value is 3 is compared as ID == 3.
                            byte state_byte = (byte)state;
                            // A positive id_installatore limits results to that installer's
                            // practices. Zero or a negative value applies no installer filter, so
                            // every installer's practices are returned.
                            if (this.id_installatore > 0)
                            {
                                if (DescCliente == string.Empty)
                                {
                                    var q = (from cu in ctx.tblPratiche.Include("tblStatiPratica").Include("tblTipologiePratica")
                                             where cu.tblStatiPratica.ID == (int)state_byte && cu.tblInstallatori.ID == this.id_installatore && cu.DescCliente==""
                                             orderby cu.DataScadenzaPratica ascending
                                             select cu);

                                    elenco_pratiche = q.ToList();
                                }
                                else
                                {
                                    // Only the search text is trimmed, not the stored column, so a
                                    // search for " Rossi " matches any description containing
                                    // "Rossi" as a substring.
                                    var q = (from cu in ctx.tblPratiche.Include("tblStatiPratica").Include("tblTipologiePratica")
                                             where
                                                cu.tblStatiPratica.ID == (int)state_byte &&
                                                cu.tblInstallatori.ID == this.id_installatore &&
                                                cu.DescCliente.Contains(DescCliente.Trim())
                                             orderby cu.DataScadenzaPratica ascending
                                             select cu);

                                    elenco_pratiche = q.ToList();
                                }
                            }
                            else
                            {
                                // Same two description cases as above, without the installer
                                // filter.
                                if (DescCliente == string.Empty)
                                {
                                    var q = (from cu in ctx.tblPratiche.Include("tblStatiPratica").Include("tblTipologiePratica")
                                             where cu.tblStatiPratica.ID == (int)state_byte && cu.DescCliente == ""
                                             orderby cu.DataScadenzaPratica ascending
                                             select cu);

                                    elenco_pratiche = q.ToList();
                                }
                                else
                                {
                                    var q = (from cu in ctx.tblPratiche.Include("tblStatiPratica").Include("tblTipologiePratica")
                                             where cu.tblStatiPratica.ID == (int)state_byte && cu.DescCliente.Contains(DescCliente.Trim())
                                             orderby cu.DataScadenzaPratica ascending
                                             select cu);

                                    elenco_pratiche = q.ToList();
                                }
                            }
                        }
                        else
                        {
                            // No state was given, so these four shapes match practices in any
                            // state.
                            if (this.id_installatore > 0)
                            {
                                if (DescCliente == string.Empty)
                                {
                                    var q = (from cu in ctx.tblPratiche.Include("tblStatiPratica").Include("tblTipologiePratica")
                                             where cu.tblInstallatori.ID == this.id_installatore && cu.DescCliente == ""
                                             orderby cu.DataScadenzaPratica ascending
                                             select cu);

                                    elenco_pratiche = q.ToList();
                                }
                                else
                                {
                                    var q = (from cu in ctx.tblPratiche.Include("tblStatiPratica").Include("tblTipologiePratica")
                                             where
                                                cu.tblInstallatori.ID == this.id_installatore &&
                                                cu.DescCliente.Contains(DescCliente.Trim())
                                             orderby cu.DataScadenzaPratica ascending
                                             select cu);

                                    elenco_pratiche = q.ToList();
                                }
                            }
                            else
                            {
                                // With neither state nor a positive installer, this branch filters
                                // on the description alone across the whole table.
                                if (DescCliente == string.Empty)
                                {
                                    var q = (from cu in ctx.tblPratiche.Include("tblStatiPratica").Include("tblTipologiePratica")
                                             where cu.DescCliente == ""
                                             orderby cu.DataScadenzaPratica ascending
                                             select cu);

                                    elenco_pratiche = q.ToList();
                                }
                                else
                                {
                                    var q = (from cu in ctx.tblPratiche.Include("tblStatiPratica").Include("tblTipologiePratica")
                                             where cu.DescCliente.Contains(DescCliente.Trim())
                                             orderby cu.DataScadenzaPratica ascending
                                             select cu);

                                    elenco_pratiche = q.ToList();
                                }     
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the exception message is passed on, and the exception is swallowed.
                    // Because elenco_pratiche is assigned only after ToList succeeds, the caller
                    // receives the empty list created at the start.
                    this.Do_NotifyError(ex.Message);
                }
            }
            // The result is never null; an empty list can mean no matches, no connection or a
            // reported error.
            return elenco_pratiche;
        }
        #endregion
    }
}
