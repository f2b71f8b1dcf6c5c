/*
 * Describes one tblFamiglieArticoli row of the localdb_installationModel Entity Framework model:
 * an integer key, a description, a translation id, insert and modification timestamps, and a
 * navigation collection of tblArticoli linked through the articoli_famiglie association. Setters
 * report the change before and after writing the backing field, so the object context sees each
 * edit. Only the key setter skips unchanged values. GetTranslated sends IDTraduzione together with
 * DaoFactory.Lang to the factory's translation lookup.
 */
using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace GarreLor.Database
{
    /// <summary>
    /// With IsReference=true the data-contract serializer writes each object once and refers back
    /// to it, so an article family can appear inside a serialized graph more than once without
    /// duplication.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblFamiglieArticoli")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblFamiglieArticoli : EntityObject
    {
        /// <summary>
        /// The result comes entirely from the DaoFactory lookup, keyed by the factory's Lang and
        /// this row's IDTraduzione. The local Descrizione is not used as a fallback.
        /// </summary>
        public string GetTranslated(DaoFactory dao_factory)
        {
          return dao_factory.Traduzioni_LCID_GetDescriptionByLcidTraduzione(dao_factory.Lang, this.IDTraduzione);
        }
        /// <summary>
        /// Create a new tblFamiglieArticoli object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        public static tblFamiglieArticoli CreatetblFamiglieArticoli(int id)
        {
            // Sets the key only; every other scalar property remains null.
            tblFamiglieArticoli tblFamiglieArticoli = new tblFamiglieArticoli();
            tblFamiglieArticoli.ID = id;
            return tblFamiglieArticoli;
        }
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
                // An equal key value exits early, so no change notification fires and the key is
                // not flagged as modified.
                if (_ID == value) return;
                this.ReportPropertyChanging("ID");
                _ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ID");
            }
        }
        private int _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                // SetValidValue with true accepts null. There is no equality check here, so
                // rewriting the same text is still reported as a change.
                this.ReportPropertyChanging("Descrizione");
                _Descrizione = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Descrizione");
            }
        }
        private global::System.String _Descrizione;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String IDTraduzione
        {
            get
            {
                return _IDTraduzione;
            }
            set
            {
                // The translation key read by GetTranslated. Assigning null is allowed, and the
                // lookup then receives null.
                this.ReportPropertyChanging("IDTraduzione");
                _IDTraduzione = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("IDTraduzione");
            }
        }
        private global::System.String _IDTraduzione;
    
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
                this.ReportPropertyChanging("DataIns");
                _DataIns = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DataIns");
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
                this.ReportPropertyChanging("DataMod");
                _DataMod = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DataMod");
            }
        }
        private Nullable<global::System.DateTime> _DataMod;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "articoli_famiglie", "tblArticoli")]
        public EntityCollection<tblArticoli> tblArticoli
        {
            get
            {
                // Reads the related collection by the exact association name and the tblArticoli
                // role. XmlIgnore and SoapIgnore exclude it from those serializers, while
                // DataMember still includes it for data-contract serialization.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblArticoli>("localdb_installationModel.articoli_famiglie", "tblArticoli");
            }
            set
            {
                // Null is silently ignored, and the current collection is kept.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblArticoli>("localdb_installationModel.articoli_famiglie", "tblArticoli", value);
                }
            }
        }
    }
}
