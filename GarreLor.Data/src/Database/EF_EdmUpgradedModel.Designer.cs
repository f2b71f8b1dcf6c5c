namespace GarreLor.Database
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblTraduzioni_LCID")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblTraduzioni_LCID : EntityObject
    {
        /// <summary>
        /// Create a new tblTraduzioni_LCID object.
        /// </summary>
        /// <param name="dataIns">Initial value of the DataIns property.</param>
        /// <param name="dataMod">Initial value of the DataMod property.</param>
        /// <param name="id">Initial value of the ID property.</param>
        public static tblTraduzioni_LCID CreatetblTraduzioni_LCID(global::System.DateTime dataIns, global::System.DateTime dataMod, global::System.Int32 id)
        {
            tblTraduzioni_LCID tblTraduzioni_LCID = new tblTraduzioni_LCID();
            tblTraduzioni_LCID.DataIns = dataIns;
            tblTraduzioni_LCID.DataMod = dataMod;
            tblTraduzioni_LCID.ID = id;
            return tblTraduzioni_LCID;
        }
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String Descrizione
        {
            get
            {
                return _Descrizione;
            }
            set
            {
                this.ReportPropertyChanging("Descrizione");
                this._Descrizione = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Descrizione");
            }
        }
        private global::System.String _Descrizione;
        
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime DataIns
        {
            get
            {
                return _DataIns;
            }
            set
            {
                this.ReportPropertyChanging("DataIns");
                this._DataIns = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DataIns");
            }
        }
        private global::System.DateTime _DataIns;
        
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime DataMod
        {
            get
            {
                return _DataMod;
            }
            set
            {
                this.ReportPropertyChanging("DataMod");
                this._DataMod = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DataMod");
            }
        }
        private global::System.DateTime _DataMod;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (this._ID == value) return;
                this.ReportPropertyChanging("ID");
                this._ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ID");
            }
        }
        private global::System.Int32 _ID;

        #endregion

        #region Navigation Properties
        
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "traduzioni_lcid_lcid", "tblLCID")]
        public tblLCID tblLCID
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblLCID>("localdb_installationModel.traduzioni_lcid_lcid", "tblLCID").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblLCID>("localdb_installationModel.traduzioni_lcid_lcid", "tblLCID").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblLCID> tblLCIDReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblLCID>("localdb_installationModel.traduzioni_lcid_lcid", "tblLCID");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblLCID>("localdb_installationModel.traduzioni_lcid_lcid", "tblLCID", value);
                }
            }
        }
        
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "traduzioni_lcid_traduzioni", "tblTraduzioni")]
        public tblTraduzioni tblTraduzioni
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblTraduzioni>("localdb_installationModel.traduzioni_lcid_traduzioni", "tblTraduzioni").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblTraduzioni>("localdb_installationModel.traduzioni_lcid_traduzioni", "tblTraduzioni").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblTraduzioni> tblTraduzioniReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblTraduzioni>("localdb_installationModel.traduzioni_lcid_traduzioni", "tblTraduzioni");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblTraduzioni>("localdb_installationModel.traduzioni_lcid_traduzioni", "tblTraduzioni", value);
                }
            }
        }

        #endregion
    }
    
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblVersioniDiagnosi")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblVersioniDiagnosi : EntityObject
    {
        /// <summary>
        /// Create a new tblVersioniDiagnosi object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="dataIns">Initial value of the DataIns property.</param>
        public static tblVersioniDiagnosi CreatetblVersioniDiagnosi(global::System.Int32 id, global::System.DateTime dataIns)
        {
            tblVersioniDiagnosi tblVersioniDiagnosi = new tblVersioniDiagnosi();
            tblVersioniDiagnosi.ID = id;
            tblVersioniDiagnosi.DataIns = dataIns;
            return tblVersioniDiagnosi;
        }
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (this._ID == value) return;
                this.ReportPropertyChanging("ID");
                this._ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ID");
            }
        }
        private global::System.Int32 _ID;
        
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String Descrizione
        {
            get
            {
                return _Descrizione;
            }
            set
            {
                this.ReportPropertyChanging("Descrizione");
                this._Descrizione = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Descrizione");
            }
        }
        private global::System.String _Descrizione;
        
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String Path
        {
            get
            {
                return _Path;
            }
            set
            {
                this.ReportPropertyChanging("Path");
                this._Path = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Path");
            }
        }
        private global::System.String _Path;
        
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String Url
        {
            get
            {
                return _Url;
            }
            set
            {
                this.ReportPropertyChanging("Url");
                this._Url = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Url");
            }
        }
        private global::System.String _Url;
        
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String Utente
        {
            get
            {
                return _Utente;
            }
            set
            {
                this.ReportPropertyChanging("Utente");
                this._Utente = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Utente");
            }
        }
        private global::System.String _Utente;
        
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String Password
        {
            get
            {
                return _Password;
            }
            set
            {
                this.ReportPropertyChanging("Password");
                this._Password = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Password");
            }
        }
        private global::System.String _Password;
        
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime DataIns
        {
            get
            {
                return _DataIns;
            }
            set
            {
                this.ReportPropertyChanging("DataIns");
                this._DataIns = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DataIns");
            }
        }
        private global::System.DateTime _DataIns;
        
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
                this.ReportPropertyChanging("DataMod");
                this._DataMod = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DataMod");
            }
        }
        private Nullable<global::System.DateTime> _DataMod;

        #endregion

        #region Navigation Properties
        
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "sistemi_versionidiagnosi", "tblSistemi")]
        public EntityCollection<tblSistemi> tblSistemi
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblSistemi>("localdb_installationModel.sistemi_versionidiagnosi", "tblSistemi");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblSistemi>("localdb_installationModel.sistemi_versionidiagnosi", "tblSistemi", value);
                }
            }
        }

        #endregion
    }
    
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblVersioniMinimeSWArticoli")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblVersioniMinimeSWArticoli : EntityObject
    {
        /// <summary>
        /// Create a new tblVersioniMinimeSWArticoli object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        public static tblVersioniMinimeSWArticoli CreatetblVersioniMinimeSWArticoli(global::System.Int16 id)
        {
            tblVersioniMinimeSWArticoli tblVersioniMinimeSWArticoli = new tblVersioniMinimeSWArticoli();
            tblVersioniMinimeSWArticoli.ID = id;
            return tblVersioniMinimeSWArticoli;
        }
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (this._ID == value) return;
                this.ReportPropertyChanging("ID");
                this._ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ID");
            }
        }
        private global::System.Int16 _ID;
        
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String VersioneMin
        {
            get
            {
                return _VersioneMin;
            }
            set
            {
                this.ReportPropertyChanging("VersioneMin");
                this._VersioneMin = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("VersioneMin");
            }
        }
        private global::System.String _VersioneMin;
        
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
                this.ReportPropertyChanging("DataIns");
                this._DataIns = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DataIns");
            }
        }
        private Nullable<global::System.DateTime> _DataIns;
        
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
                this.ReportPropertyChanging("DataMod");
                this._DataMod = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DataMod");
            }
        }
        private Nullable<global::System.DateTime> _DataMod;

        #endregion

        #region Navigation Properties
        
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "versioniminimeswarticoli_articoli", "tblArticoli")]
        public tblArticoli tblArticoli
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblArticoli>("localdb_installationModel.versioniminimeswarticoli_articoli", "tblArticoli").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblArticoli>("localdb_installationModel.versioniminimeswarticoli_articoli", "tblArticoli").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblArticoli> tblArticoliReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblArticoli>("localdb_installationModel.versioniminimeswarticoli_articoli", "tblArticoli");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblArticoli>("localdb_installationModel.versioniminimeswarticoli_articoli", "tblArticoli", value);
                }
            }
        }
        
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "versioniminimeswarticoli_versionisw", "tblVersioniSW")]
        public tblVersioniSW tblVersioniSW
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblVersioniSW>("localdb_installationModel.versioniminimeswarticoli_versionisw", "tblVersioniSW").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblVersioniSW>("localdb_installationModel.versioniminimeswarticoli_versionisw", "tblVersioniSW").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblVersioniSW> tblVersioniSWReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblVersioniSW>("localdb_installationModel.versioniminimeswarticoli_versionisw", "tblVersioniSW");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblVersioniSW>("localdb_installationModel.versioniminimeswarticoli_versionisw", "tblVersioniSW", value);
                }
            }
        }

        #endregion
    }
    
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblVersioniSW")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblVersioniSW : EntityObject
    {
        /// <summary>
        /// Create a new tblVersioniSW object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        public static tblVersioniSW CreatetblVersioniSW(global::System.Byte id)
        {
            tblVersioniSW tblVersioniSW = new tblVersioniSW();
            tblVersioniSW.ID = id;
            return tblVersioniSW;
        }
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (this._ID == value) return;
                this.ReportPropertyChanging("ID");
                this._ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ID");
            }
        }
        private global::System.Byte _ID;
        
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String Descrizione
        {
            get
            {
                return _Descrizione;
            }
            set
            {
                this.ReportPropertyChanging("Descrizione");
                this._Descrizione = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Descrizione");
            }
        }
        private global::System.String _Descrizione;
        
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
                this.ReportPropertyChanging("DataIns");
                this._DataIns = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DataIns");
            }
        }
        private Nullable<global::System.DateTime> _DataIns;
        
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
                this.ReportPropertyChanging("DataMod");
                this._DataMod = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DataMod");
            }
        }
        private Nullable<global::System.DateTime> _DataMod;

        #endregion

        #region Navigation Properties
        
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "pratiche_versionisw", "tblPratiche")]
        public EntityCollection<tblPratiche> tblPratiche
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblPratiche>("localdb_installationModel.pratiche_versionisw", "tblPratiche");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblPratiche>("localdb_installationModel.pratiche_versionisw", "tblPratiche", value);
                }
            }
        }
        
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "versioniminimeswarticoli_versionisw", "tblVersioniMinimeSWArticoli")]
        public EntityCollection<tblVersioniMinimeSWArticoli> tblVersioniMinimeSWArticoli
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblVersioniMinimeSWArticoli>("localdb_installationModel.versioniminimeswarticoli_versionisw", "tblVersioniMinimeSWArticoli");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblVersioniMinimeSWArticoli>("localdb_installationModel.versioniminimeswarticoli_versionisw", "tblVersioniMinimeSWArticoli", value);
                }
            }
        }

        #endregion
    }
}
