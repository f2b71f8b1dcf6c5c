using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace GarreLor.Database
{
    #region Contexts
    #region Entities
    #region Complex Types
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblLCID")]
    public partial class tblLCID : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblLCID object.
        /// </summary>
        /// <param name="lCID">Initial value of the LCID property.</param>
        /// <param name="dataIns">Initial value of the DataIns property.</param>
        /// <param name="dataMod">Initial value of the DataMod property.</param>
        public static tblLCID CreatetblLCID(global::System.Int16 lCID, global::System.DateTime dataIns, global::System.DateTime dataMod)
        {
            tblLCID tbllcid = new tblLCID();
            tbllcid.LCID = lCID;
            tbllcid.DataIns = dataIns;
            tbllcid.DataMod = dataMod;
            return tbllcid;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int16 LCID
        {
            get
            {
                return _LCID;
            }
            set
            {
                OnLCIDChanging(value);
                ReportPropertyChanging("LCID");
                _LCID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LCID");
                OnLCIDChanged();
            }
        }
        private global::System.Int16 _LCID;
        partial void OnLCIDChanging(global::System.Int16 value);
        partial void OnLCIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMember()]
        public global::System.String Lingua
        {
            get
            {
                return _Lingua;
            }
            set
            {
                OnLinguaChanging(value);
                ReportPropertyChanging("Lingua");
                _Lingua = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Lingua");
                OnLinguaChanged();
            }
        }
        private global::System.String _Lingua;
        partial void OnLinguaChanging(global::System.String value);
        partial void OnLinguaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMember()]
        public global::System.String Descrizione
        {
            get
            {
                return _Descrizione;
            }
            set
            {
                OnDescrizioneChanging(value);
                ReportPropertyChanging("Descrizione");
                _Descrizione = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Descrizione");
                OnDescrizioneChanged();
            }
        }
        private global::System.String _Descrizione;
        partial void OnDescrizioneChanging(global::System.String value);
        partial void OnDescrizioneChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMember()]
        public global::System.String CultureInfo
        {
            get
            {
                return _CultureInfo;
            }
            set
            {
                OnCultureInfoChanging(value);
                ReportPropertyChanging("CultureInfo");
                _CultureInfo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CultureInfo");
                OnCultureInfoChanged();
            }
        }
        private global::System.String _CultureInfo;
        partial void OnCultureInfoChanging(global::System.String value);
        partial void OnCultureInfoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMember()]
        public global::System.DateTime DataIns
        {
            get
            {
                return _DataIns;
            }
            set
            {
                OnDataInsChanging(value);
                ReportPropertyChanging("DataIns");
                _DataIns = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DataIns");
                OnDataInsChanged();
            }
        }
        private global::System.DateTime _DataIns;
        partial void OnDataInsChanging(global::System.DateTime value);
        partial void OnDataInsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMember()]
        public global::System.DateTime DataMod
        {
            get
            {
                return _DataMod;
            }
            set
            {
                OnDataModChanging(value);
                ReportPropertyChanging("DataMod");
                _DataMod = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DataMod");
                OnDataModChanged();
            }
        }
        private global::System.DateTime _DataMod;
        partial void OnDataModChanging(global::System.DateTime value);
        partial void OnDataModChanged();
    
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "traduzioni_lcid_lcid", "tblTraduzioni_LCID")]
        public EntityCollection<tblTraduzioni_LCID> tblTraduzioni_LCID
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblTraduzioni_LCID>("localdb_installationModel.traduzioni_lcid_lcid", "tblTraduzioni_LCID");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblTraduzioni_LCID>("localdb_installationModel.traduzioni_lcid_lcid", "tblTraduzioni_LCID", value);
                }
            }
        }

        #endregion
    }

    #endregion
 
    #endregion
    #endregion
}
