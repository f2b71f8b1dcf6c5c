using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace GarreLor.Database
{
    #region Entità

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblSistemi")]
    public class tblSistemi : EntityObject
    {
        #region Metodi factory
    
        /// <summary>
        /// Creare un nuovo oggetto tblSistemi.
        /// </summary>
        /// <param name="id">Valore iniziale della proprietà ID.</param>
        public static tblSistemi CreatetblSistemi(int id)
        {
            tblSistemi tblSistemi = new tblSistemi();
            tblSistemi.ID = id;
            return tblSistemi;
        }

        #endregion
        #region Proprietà semplici
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID == value) return;
                ReportPropertyChanging("ID");
                _ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ID");
            }
        }
        private int _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string Sistema
        {
            get
            {
                return _Sistema;
            }
            set
            {
                ReportPropertyChanging("Sistema");
                _Sistema = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Sistema");
            }
        }
        private string _Sistema;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string Impianto
        {
            get
            {
                return _Impianto;
            }
            set
            {
                ReportPropertyChanging("Impianto");
                _Impianto = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Impianto");
            }
        }
        private string _Impianto;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string Variante
        {
            get
            {
                return _Variante;
            }
            set
            {
                ReportPropertyChanging("Variante");
                _Variante = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Variante");
            }
        }
        private string _Variante;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string CP5
        {
            get
            {
                return _CP5;
            }
            set
            {
                ReportPropertyChanging("CP5");
                _CP5 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CP5");
            }
        }
        private string _CP5;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string CFG_Errori
        {
            get
            {
                return _CFG_Errori;
            }
            set
            {
                ReportPropertyChanging("CFG_Errori");
                _CFG_Errori = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CFG_Errori");
            }
        }
        private string _CFG_Errori;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string CFG_Timing
        {
            get
            {
                return _CFG_Timing;
            }
            set
            {
                ReportPropertyChanging("CFG_Timing");
                _CFG_Timing = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CFG_Timing");
            }
        }
        private string _CFG_Timing;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string Delay
        {
            get
            {
                return _Delay;
            }
            set
            {
                ReportPropertyChanging("Delay");
                _Delay = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Delay");
            }
        }
        private string _Delay;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string Batch
        {
            get
            {
                return _Batch;
            }
            set
            {
                ReportPropertyChanging("Batch");
                _Batch = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Batch");
            }
        }
        private string _Batch;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string DIA_Timing
        {
            get
            {
                return _DIA_Timing;
            }
            set
            {
                ReportPropertyChanging("DIA_Timing");
                _DIA_Timing = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DIA_Timing");
            }
        }
        private string _DIA_Timing;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string MAP
        {
            get
            {
                return _MAP;
            }
            set
            {
                ReportPropertyChanging("MAP");
                _MAP = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MAP");
            }
        }
        private string _MAP;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string CFG
        {
            get
            {
                return _CFG;
            }
            set
            {
                ReportPropertyChanging("CFG");
                _CFG = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CFG");
            }
        }
        private string _CFG;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string VersioneDiagnosi
        {
            get
            {
                return _VersioneDiagnosi;
            }
            set
            {
                ReportPropertyChanging("VersioneDiagnosi");
                _VersioneDiagnosi = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("VersioneDiagnosi");
            }
        }
        private string _VersioneDiagnosi;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DataIns
        {
            get
            {
                return _DataIns;
            }
            set
            {
                ReportPropertyChanging("DataIns");
                _DataIns = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DataIns");
            }
        }
        private Nullable<global::System.DateTime> _DataIns;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DataMod
        {
            get
            {
                return _DataMod;
            }
            set
            {
                ReportPropertyChanging("DataMod");
                _DataMod = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DataMod");
            }
        }
        private Nullable<global::System.DateTime> _DataMod;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string FLAG_INIT
        {
            get
            {
                return _FLAG_INIT;
            }
            set
            {
                ReportPropertyChanging("FLAG_INIT");
                _FLAG_INIT = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FLAG_INIT");
            }
        }
        private string _FLAG_INIT;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<byte> IDEsito
        {
            get
            {
                return _IDEsito;
            }
            set
            {
                ReportPropertyChanging("IDEsito");
                _IDEsito = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDEsito");
            }
        }
        private Nullable<byte> _IDEsito;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string DescrizioneEsito
        {
            get
            {
                return _DescrizioneEsito;
            }
            set
            {
                ReportPropertyChanging("DescrizioneEsito");
                _DescrizioneEsito = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DescrizioneEsito");
            }
        }
        private string _DescrizioneEsito;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string CodErrore
        {
            get
            {
                return _CodErrore;
            }
            set
            {
                ReportPropertyChanging("CodErrore");
                _CodErrore = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CodErrore");
            }
        }
        private string _CodErrore;

        #endregion

        #region Proprietà di navigazione
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "sistemi_pratica", "tblPratiche")]
        [DataMemberAttribute()]
        public tblPratiche tblPratiche
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblPratiche>("localdb_installationModel.sistemi_pratica", "tblPratiche").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblPratiche>("localdb_installationModel.sistemi_pratica", "tblPratiche").Value = value;
            }
        }
        /// <summary>
        /// Riferimento Source per la proprietà di spostamento tblPratiche
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblPratiche> tblPraticheReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblPratiche>("localdb_installationModel.sistemi_pratica", "tblPratiche");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblPratiche>("localdb_installationModel.sistemi_pratica", "tblPratiche", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "sistemi_versionidiagnosi", "tblVersioniDiagnosi")]
        [DataMemberAttribute()]
        public tblVersioniDiagnosi tblVersioniDiagnosi
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblVersioniDiagnosi>("localdb_installationModel.sistemi_versionidiagnosi", "tblVersioniDiagnosi").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblVersioniDiagnosi>("localdb_installationModel.sistemi_versionidiagnosi", "tblVersioniDiagnosi").Value = value;
            }
        }
        /// <summary>
        /// Riferimento Source per la proprietà di spostamento tblVersioniDiagnosi
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblVersioniDiagnosi> tblVersioniDiagnosiReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblVersioniDiagnosi>("localdb_installationModel.sistemi_versionidiagnosi", "tblVersioniDiagnosi");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblVersioniDiagnosi>("localdb_installationModel.sistemi_versionidiagnosi", "tblVersioniDiagnosi", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "statiparametri_sistemi", "tblStatiParametri")]
        [DataMemberAttribute()]
        public EntityCollection<tblStatiParametri> tblStatiParametri
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblStatiParametri>("localdb_installationModel.statiparametri_sistemi", "tblStatiParametri");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblStatiParametri>("localdb_installationModel.statiparametri_sistemi", "tblStatiParametri", value);
                }
            }
        }

        #endregion
    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblStatiParametri")]
    public class tblStatiParametri : EntityObject
    {
        #region Metodi factory
    
        /// <summary>
        /// Creare un nuovo oggetto tblStatiParametri.
        /// </summary>
        /// <param name="id">Valore iniziale della proprietà ID.</param>
        /// <param name="iDVoce">Valore iniziale della proprietà IDVoce.</param>
        /// <param name="tipo">Valore iniziale della proprietà Tipo.</param>
        public static tblStatiParametri CreatetblStatiParametri(int id, int iDVoce, byte tipo)
        {
            tblStatiParametri tblStatiParametri = new tblStatiParametri();
            tblStatiParametri.ID = id;
            tblStatiParametri.IDVoce = iDVoce;
            tblStatiParametri.Tipo = tipo;
            return tblStatiParametri;
        }

        #endregion
        #region Proprietà semplici
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID == value) return;
                ReportPropertyChanging("ID");
                _ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ID");
            }
        }
        private int _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public int IDVoce
        {
            get
            {
                return _IDVoce;
            }
            set
            {
                ReportPropertyChanging("IDVoce");
                _IDVoce = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDVoce");
            }
        }
        private int _IDVoce;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public byte Tipo
        {
            get
            {
                return _Tipo;
            }
            set
            {
                ReportPropertyChanging("Tipo");
                _Tipo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Tipo");
            }
        }
        private byte _Tipo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string Low
        {
            get
            {
                return _Low;
            }
            set
            {
                ReportPropertyChanging("Low");
                _Low = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Low");
            }
        }
        private string _Low;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string Hi
        {
            get
            {
                return _Hi;
            }
            set
            {
                ReportPropertyChanging("Hi");
                _Hi = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Hi");
            }
        }
        private string _Hi;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<byte> Mapped
        {
            get
            {
                return _Mapped;
            }
            set
            {
                ReportPropertyChanging("Mapped");
                _Mapped = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Mapped");
            }
        }
        private Nullable<byte> _Mapped;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DataIns
        {
            get
            {
                return _DataIns;
            }
            set
            {
                ReportPropertyChanging("DataIns");
                _DataIns = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DataIns");
            }
        }
        private Nullable<global::System.DateTime> _DataIns;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DataMod
        {
            get
            {
                return _DataMod;
            }
            set
            {
                ReportPropertyChanging("DataMod");
                _DataMod = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DataMod");
            }
        }
        private Nullable<global::System.DateTime> _DataMod;

        #endregion

        #region Proprietà di navigazione
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "statiparametri_sistemi", "tblSistemi")]
        [DataMemberAttribute()]
        public tblSistemi tblSistemi
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblSistemi>("localdb_installationModel.statiparametri_sistemi", "tblSistemi").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblSistemi>("localdb_installationModel.statiparametri_sistemi", "tblSistemi").Value = value;
            }
        }
        /// <summary>
        /// Riferimento Source per la proprietà di spostamento tblSistemi
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblSistemi> tblSistemiReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblSistemi>("localdb_installationModel.statiparametri_sistemi", "tblSistemi");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblSistemi>("localdb_installationModel.statiparametri_sistemi", "tblSistemi", value);
                }
            }
        }

        #endregion
    }

    #endregion
}
