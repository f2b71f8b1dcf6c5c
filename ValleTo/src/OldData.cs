/*
 * Container that gathers the rows read from a source database, holding one list per row record
 * type. A version reader such as DBVer_1_0_4 creates an OldData and hands it back through a ref
 * parameter. Every list is created empty when the object is built, so callers get a non-null list
 * even when no rows were added. Rows across lists relate only through ID fields; nothing here
 * checks that those links point to real rows.
 */
#region

using System.Collections.Generic;

#endregion

namespace ValleTo
{
    public class OldData
    {
        /// <summary>
        /// Translation lists: tblTraduzioni_LCID rows refer to tblTraduzioni through IDTraduzione
        /// and to tblLCID through the short LCID.
        /// </summary>
        public List<DataStructure.tblTraduzioni> tblTraduzioni = new List<DataStructure.tblTraduzioni>();
        public List<DataStructure.tblTraduzioni_LCID> tblTraduzioni_LCID = new List<DataStructure.tblTraduzioni_LCID>();
        public List<DataStructure.tblLCID> tblLCID = new List<DataStructure.tblLCID>();
        public List<DataStructure.tblLOG> tblLOG = new List<DataStructure.tblLOG>();
        public List<DataStructure.tblInfo> tblInfo = new List<DataStructure.tblInfo>();
        /// <summary>
        /// Items chain by ID: tblArticoli rows point to families through IDFamigliaArticoli, and
        /// minimum version rows point to both tblArticoli and tblVersioniSW.
        /// </summary>
        public List<DataStructure.tblFamiglieArticoli> tblFamiglieArticoli = new List<DataStructure.tblFamiglieArticoli>();
        public List<DataStructure.tblArticoli> tblArticoli = new List<DataStructure.tblArticoli>();
        public List<DataStructure.tblVersioniSW> tblVersioniSW = new List<DataStructure.tblVersioniSW>();
        public List<DataStructure.tblVersioniDiagnosi> tblVersioniDiagnosi =
            new List<DataStructure.tblVersioniDiagnosi>();
        public List<DataStructure.tblVersioniMinimeSWArticoli> tblVersioniMinimeSWArticoli =
            new List<DataStructure.tblVersioniMinimeSWArticoli>();
        public List<DataStructure.tblCategorieVeicoli> tblCategorieVeicoli =
            new List<DataStructure.tblCategorieVeicoli>();
        /// <summary>
        /// Lookup lists that tblPratiche rows reference through IDInstallatore, IDStatoPratica and
        /// IDTipologiaPratica.
        /// </summary>
        public List<DataStructure.tblInstallatori> tblInstallatori = new List<DataStructure.tblInstallatori>();
        public List<DataStructure.tblStatiPratica> tblStatiPratica = new List<DataStructure.tblStatiPratica>();
        public List<DataStructure.tblTipologiePratica> tblTipologiePratica =
            new List<DataStructure.tblTipologiePratica>();
        /// <summary>
        /// tblPratiche is the hub: tblArticoliPratiche, tblArticoliInstallati,
        /// tblStoricoStatiPratica and tblSistemi rows each point to a tblPratiche row through
        /// IDPratica.
        /// </summary>
        public List<DataStructure.tblPratiche> tblPratiche = new List<DataStructure.tblPratiche>();
        public List<DataStructure.tblArticoliPratiche> tblArticoliPratiche =
            new List<DataStructure.tblArticoliPratiche>();
        public List<DataStructure.tblArticoliInstallati> tblArticoliInstallati =
            new List<DataStructure.tblArticoliInstallati>();
        /// <summary>
        /// One level deeper: tblCollaudi rows point to tblArticoliInstallati through
        /// IDArticoloInstallato.
        /// </summary>
        public List<DataStructure.tblCollaudi> tblCollaudi = new List<DataStructure.tblCollaudi>();
        public List<DataStructure.tblStoricoStatiPratica> tblStoricoStatiPratica =
            new List<DataStructure.tblStoricoStatiPratica>();
        public List<DataStructure.tblSistemi> tblSistemi = new List<DataStructure.tblSistemi>();
        /// <summary>
        /// tblStatiParametri rows point to tblSistemi through IDSistema, giving chains such as
        /// tblPratiche to tblSistemi to tblStatiParametri.
        /// </summary>
        public List<DataStructure.tblStatiParametri> tblStatiParametri = new List<DataStructure.tblStatiParametri>();
    }
}
