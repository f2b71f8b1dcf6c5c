using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;

[assembly: EdmSchemaAttribute()]
#region EDM Relationship Metadata

[assembly: EdmRelationshipAttribute("localdb_installationModel", "articoli_famiglie", "tblFamiglieArticoli", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(GarreLor.Database.tblFamiglieArticoli), "tblArticoli", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblArticoli))]
[assembly: EdmRelationshipAttribute("localdb_installationModel", "articoliinstallati_articoli", "tblArticoli", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(GarreLor.Database.tblArticoli), "tblArticoliInstallati", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblArticoliInstallati))]
[assembly: EdmRelationshipAttribute("localdb_installationModel", "articoliinstallati_pratiche", "tblPratiche", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(GarreLor.Database.tblPratiche), "tblArticoliInstallati", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblArticoliInstallati))]
[assembly: EdmRelationshipAttribute("localdb_installationModel", "articolipratiche_articoli", "tblArticoli", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(GarreLor.Database.tblArticoli), "tblArticoliPratiche", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblArticoliPratiche))]
[assembly: EdmRelationshipAttribute("localdb_installationModel", "articolipratiche_pratiche", "tblPratiche", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(GarreLor.Database.tblPratiche), "tblArticoliPratiche", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblArticoliPratiche))]
[assembly: EdmRelationshipAttribute("localdb_installationModel", "collaudi_articoliinstallati", "tblArticoliInstallati", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(GarreLor.Database.tblArticoliInstallati), "tblCollaudi", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblCollaudi))]
[assembly: EdmRelationshipAttribute("localdb_installationModel", "pratiche_categorieveicoli", "tblCategorieVeicoli", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(GarreLor.Database.tblCategorieVeicoli), "tblPratiche", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblPratiche))]
[assembly: EdmRelationshipAttribute("localdb_installationModel", "pratiche_installatori", "tblInstallatori", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(GarreLor.Database.tblInstallatori), "tblPratiche", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblPratiche))]
[assembly: EdmRelationshipAttribute("localdb_installationModel", "pratiche_statipratica", "tblStatiPratica", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(GarreLor.Database.tblStatiPratica), "tblPratiche", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblPratiche))]
[assembly: EdmRelationshipAttribute("localdb_installationModel", "pratiche_tipologiepratica", "tblTipologiePratica", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(GarreLor.Database.tblTipologiePratica), "tblPratiche", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblPratiche))]
[assembly: EdmRelationshipAttribute("localdb_installationModel", "pratiche_versionisw", "tblVersioniSW", System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(GarreLor.Database.tblVersioniSW), "tblPratiche", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblPratiche))]
[assembly: EdmRelationshipAttribute("localdb_installationModel", "sistemi_pratica", "tblPratiche", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(GarreLor.Database.tblPratiche), "tblSistemi", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblSistemi))]
[assembly: EdmRelationshipAttribute("localdb_installationModel", "sistemi_versionidiagnosi", "tblVersioniDiagnosi", System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(GarreLor.Database.tblVersioniDiagnosi), "tblSistemi", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblSistemi))]
[assembly: EdmRelationshipAttribute("localdb_installationModel", "statiparametri_sistemi", "tblSistemi", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(GarreLor.Database.tblSistemi), "tblStatiParametri", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblStatiParametri))]
[assembly: EdmRelationshipAttribute("localdb_installationModel", "storicostatipratica_pratiche", "tblPratiche", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(GarreLor.Database.tblPratiche), "tblStoricoStatiPratica", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblStoricoStatiPratica))]
[assembly: EdmRelationshipAttribute("localdb_installationModel", "storicostatipratiche_statipratica", "tblStatiPratica", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(GarreLor.Database.tblStatiPratica), "tblStoricoStatiPratica", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblStoricoStatiPratica))]
[assembly: EdmRelationshipAttribute("localdb_installationModel", "traduzioni_lcid_lcid", "tblLCID", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(GarreLor.Database.tblLCID), "tblTraduzioni_LCID", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblTraduzioni_LCID))]
[assembly: EdmRelationshipAttribute("localdb_installationModel", "traduzioni_lcid_traduzioni", "tblTraduzioni", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(GarreLor.Database.tblTraduzioni), "tblTraduzioni_LCID", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblTraduzioni_LCID))]
[assembly: EdmRelationshipAttribute("localdb_installationModel", "versioniminimeswarticoli_articoli", "tblArticoli", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(GarreLor.Database.tblArticoli), "tblVersioniMinimeSWArticoli", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblVersioniMinimeSWArticoli))]
[assembly: EdmRelationshipAttribute("localdb_installationModel", "versioniminimeswarticoli_versionisw", "tblVersioniSW", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(GarreLor.Database.tblVersioniSW), "tblVersioniMinimeSWArticoli", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(GarreLor.Database.tblVersioniMinimeSWArticoli))]

#endregion

namespace GarreLor.Database
{
    /// <summary>
    /// Il contesto del modello localdb_installationModel (Model1.csdl, .ssdl, .msl incorporati
    /// nell'assembly); DaoFactory ne crea uno per operazione sulla propria EntityConnection.
    /// </summary>
    public partial class Entities : ObjectContext
    {
        /// <summary>
        /// Initialize a new Entities object.
        /// </summary>
        public Entities(EntityConnection connection) : base(connection, "Entities")
        {
        }

        #region ObjectSet Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblArticoli> tblArticoli
        {
            get
            {
                if ((_tblArticoli == null))
                {
                    _tblArticoli = base.CreateObjectSet<tblArticoli>("tblArticoli");
                }
                return _tblArticoli;
            }
        }
        private ObjectSet<tblArticoli> _tblArticoli;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblArticoliInstallati> tblArticoliInstallati
        {
            get
            {
                if ((_tblArticoliInstallati == null))
                {
                    _tblArticoliInstallati = base.CreateObjectSet<tblArticoliInstallati>("tblArticoliInstallati");
                }
                return _tblArticoliInstallati;
            }
        }
        private ObjectSet<tblArticoliInstallati> _tblArticoliInstallati;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblArticoliPratiche> tblArticoliPratiche
        {
            get
            {
                if ((_tblArticoliPratiche == null))
                {
                    _tblArticoliPratiche = base.CreateObjectSet<tblArticoliPratiche>("tblArticoliPratiche");
                }
                return _tblArticoliPratiche;
            }
        }
        private ObjectSet<tblArticoliPratiche> _tblArticoliPratiche;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblCategorieVeicoli> tblCategorieVeicoli
        {
            get
            {
                if ((_tblCategorieVeicoli == null))
                {
                    _tblCategorieVeicoli = base.CreateObjectSet<tblCategorieVeicoli>("tblCategorieVeicoli");
                }
                return _tblCategorieVeicoli;
            }
        }
        private ObjectSet<tblCategorieVeicoli> _tblCategorieVeicoli;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblCollaudi> tblCollaudi
        {
            get
            {
                if ((_tblCollaudi == null))
                {
                    _tblCollaudi = base.CreateObjectSet<tblCollaudi>("tblCollaudi");
                }
                return _tblCollaudi;
            }
        }
        private ObjectSet<tblCollaudi> _tblCollaudi;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblFamiglieArticoli> tblFamiglieArticoli
        {
            get
            {
                if ((_tblFamiglieArticoli == null))
                {
                    _tblFamiglieArticoli = base.CreateObjectSet<tblFamiglieArticoli>("tblFamiglieArticoli");
                }
                return _tblFamiglieArticoli;
            }
        }
        private ObjectSet<tblFamiglieArticoli> _tblFamiglieArticoli;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblInfo> tblInfo
        {
            get
            {
                if ((_tblInfo == null))
                {
                    _tblInfo = base.CreateObjectSet<tblInfo>("tblInfo");
                }
                return _tblInfo;
            }
        }
        private ObjectSet<tblInfo> _tblInfo;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblInstallatori> tblInstallatori
        {
            get
            {
                if ((_tblInstallatori == null))
                {
                    _tblInstallatori = base.CreateObjectSet<tblInstallatori>("tblInstallatori");
                }
                return _tblInstallatori;
            }
        }
        private ObjectSet<tblInstallatori> _tblInstallatori;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblLCID> tblLCID
        {
            get
            {
                if ((_tblLCID == null))
                {
                    _tblLCID = base.CreateObjectSet<tblLCID>("tblLCID");
                }
                return _tblLCID;
            }
        }
        private ObjectSet<tblLCID> _tblLCID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblLOG> tblLOG
        {
            get
            {
                if ((_tblLOG == null))
                {
                    _tblLOG = base.CreateObjectSet<tblLOG>("tblLOG");
                }
                return _tblLOG;
            }
        }
        private ObjectSet<tblLOG> _tblLOG;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblPratiche> tblPratiche
        {
            get
            {
                if ((_tblPratiche == null))
                {
                    _tblPratiche = base.CreateObjectSet<tblPratiche>("tblPratiche");
                }
                return _tblPratiche;
            }
        }
        private ObjectSet<tblPratiche> _tblPratiche;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblSistemi> tblSistemi
        {
            get
            {
                if ((_tblSistemi == null))
                {
                    _tblSistemi = base.CreateObjectSet<tblSistemi>("tblSistemi");
                }
                return _tblSistemi;
            }
        }
        private ObjectSet<tblSistemi> _tblSistemi;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblStatiParametri> tblStatiParametri
        {
            get
            {
                if ((_tblStatiParametri == null))
                {
                    _tblStatiParametri = base.CreateObjectSet<tblStatiParametri>("tblStatiParametri");
                }
                return _tblStatiParametri;
            }
        }
        private ObjectSet<tblStatiParametri> _tblStatiParametri;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblStatiPratica> tblStatiPratica
        {
            get
            {
                if ((_tblStatiPratica == null))
                {
                    _tblStatiPratica = base.CreateObjectSet<tblStatiPratica>("tblStatiPratica");
                }
                return _tblStatiPratica;
            }
        }
        private ObjectSet<tblStatiPratica> _tblStatiPratica;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblStoricoStatiPratica> tblStoricoStatiPratica
        {
            get
            {
                if ((_tblStoricoStatiPratica == null))
                {
                    _tblStoricoStatiPratica = base.CreateObjectSet<tblStoricoStatiPratica>("tblStoricoStatiPratica");
                }
                return _tblStoricoStatiPratica;
            }
        }
        private ObjectSet<tblStoricoStatiPratica> _tblStoricoStatiPratica;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblTipologiePratica> tblTipologiePratica
        {
            get
            {
                if ((_tblTipologiePratica == null))
                {
                    _tblTipologiePratica = base.CreateObjectSet<tblTipologiePratica>("tblTipologiePratica");
                }
                return _tblTipologiePratica;
            }
        }
        private ObjectSet<tblTipologiePratica> _tblTipologiePratica;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblTraduzioni> tblTraduzioni
        {
            get
            {
                if ((_tblTraduzioni == null))
                {
                    _tblTraduzioni = base.CreateObjectSet<tblTraduzioni>("tblTraduzioni");
                }
                return _tblTraduzioni;
            }
        }
        private ObjectSet<tblTraduzioni> _tblTraduzioni;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblTraduzioni_LCID> tblTraduzioni_LCID
        {
            get
            {
                if ((_tblTraduzioni_LCID == null))
                {
                    _tblTraduzioni_LCID = base.CreateObjectSet<tblTraduzioni_LCID>("tblTraduzioni_LCID");
                }
                return _tblTraduzioni_LCID;
            }
        }
        private ObjectSet<tblTraduzioni_LCID> _tblTraduzioni_LCID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblVersioniDiagnosi> tblVersioniDiagnosi
        {
            get
            {
                if ((_tblVersioniDiagnosi == null))
                {
                    _tblVersioniDiagnosi = base.CreateObjectSet<tblVersioniDiagnosi>("tblVersioniDiagnosi");
                }
                return _tblVersioniDiagnosi;
            }
        }
        private ObjectSet<tblVersioniDiagnosi> _tblVersioniDiagnosi;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblVersioniMinimeSWArticoli> tblVersioniMinimeSWArticoli
        {
            get
            {
                if ((_tblVersioniMinimeSWArticoli == null))
                {
                    _tblVersioniMinimeSWArticoli = base.CreateObjectSet<tblVersioniMinimeSWArticoli>("tblVersioniMinimeSWArticoli");
                }
                return _tblVersioniMinimeSWArticoli;
            }
        }
        private ObjectSet<tblVersioniMinimeSWArticoli> _tblVersioniMinimeSWArticoli;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblVersioniSW> tblVersioniSW
        {
            get
            {
                if ((_tblVersioniSW == null))
                {
                    _tblVersioniSW = base.CreateObjectSet<tblVersioniSW>("tblVersioniSW");
                }
                return _tblVersioniSW;
            }
        }
        private ObjectSet<tblVersioniSW> _tblVersioniSW;

        #endregion

        #region AddTo Methods

        /// <summary>
        /// Deprecated Method for adding a new object to the tblArticoli EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblArticoli(tblArticoli tblArticoli)
        {
            base.AddObject("tblArticoli", tblArticoli);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblArticoliInstallati EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblArticoliInstallati(tblArticoliInstallati tblArticoliInstallati)
        {
            base.AddObject("tblArticoliInstallati", tblArticoliInstallati);
        }


        /// <summary>
        /// Deprecated Method for adding a new object to the tblCategorieVeicoli EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblCategorieVeicoli(tblCategorieVeicoli tblCategorieVeicoli)
        {
            base.AddObject("tblCategorieVeicoli", tblCategorieVeicoli);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblCollaudi EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblCollaudi(tblCollaudi tblCollaudi)
        {
            base.AddObject("tblCollaudi", tblCollaudi);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblFamiglieArticoli EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblFamiglieArticoli(tblFamiglieArticoli tblFamiglieArticoli)
        {
            base.AddObject("tblFamiglieArticoli", tblFamiglieArticoli);
        }


        /// <summary>
        /// Deprecated Method for adding a new object to the tblInstallatori EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblInstallatori(tblInstallatori tblInstallatori)
        {
            base.AddObject("tblInstallatori", tblInstallatori);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblLCID EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblLCID(tblLCID tblLCID)
        {
            base.AddObject("tblLCID", tblLCID);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblLOG EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblLOG(tblLOG tblLOG)
        {
            base.AddObject("tblLOG", tblLOG);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblPratiche EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblPratiche(tblPratiche tblPratiche)
        {
            base.AddObject("tblPratiche", tblPratiche);
        }



        /// <summary>
        /// Deprecated Method for adding a new object to the tblStatiPratica EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblStatiPratica(tblStatiPratica tblStatiPratica)
        {
            base.AddObject("tblStatiPratica", tblStatiPratica);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblStoricoStatiPratica EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblStoricoStatiPratica(tblStoricoStatiPratica tblStoricoStatiPratica)
        {
            base.AddObject("tblStoricoStatiPratica", tblStoricoStatiPratica);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblTipologiePratica EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblTipologiePratica(tblTipologiePratica tblTipologiePratica)
        {
            base.AddObject("tblTipologiePratica", tblTipologiePratica);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblTraduzioni EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblTraduzioni(tblTraduzioni tblTraduzioni)
        {
            base.AddObject("tblTraduzioni", tblTraduzioni);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblTraduzioni_LCID EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblTraduzioni_LCID(tblTraduzioni_LCID tblTraduzioni_LCID)
        {
            base.AddObject("tblTraduzioni_LCID", tblTraduzioni_LCID);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblVersioniDiagnosi EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblVersioniDiagnosi(tblVersioniDiagnosi tblVersioniDiagnosi)
        {
            base.AddObject("tblVersioniDiagnosi", tblVersioniDiagnosi);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblVersioniMinimeSWArticoli EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblVersioniMinimeSWArticoli(tblVersioniMinimeSWArticoli tblVersioniMinimeSWArticoli)
        {
            base.AddObject("tblVersioniMinimeSWArticoli", tblVersioniMinimeSWArticoli);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblVersioniSW EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblVersioniSW(tblVersioniSW tblVersioniSW)
        {
            base.AddObject("tblVersioniSW", tblVersioniSW);
        }

        #endregion
    }
}
