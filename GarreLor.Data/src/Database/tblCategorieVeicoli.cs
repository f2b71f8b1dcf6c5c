/*
 * Describes one tblCategorieVeicoli row of the localdb_installationModel Entity Framework model:
 * an integer key, two strings, two nullable timestamps and a navigation collection of tblPratiche.
 * Each scalar setter places its assignment between ReportPropertyChanging and
 * ReportPropertyChanged, so the change tracking inherited from EntityObject records the edit. The
 * navigation property keeps no field and goes through the entity's RelationshipManager instead.
 * GetTranslated combines this row's IDTraduzione with the DaoFactory's Lang to fetch text.
 */
using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace GarreLor.Database
{
    /// <summary>
    /// IsReference=true makes the data-contract serializer keep object identity, so an object
    /// reached twice, for example through a navigation collection, is written once and referenced
    /// afterwards.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblCategorieVeicoli")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblCategorieVeicoli : EntityObject
    {
        /// <summary>
        /// Returns whatever Traduzioni_LCID_GetDescriptionByLcidTraduzione gives for the factory's
        /// Lang and this row's IDTraduzione. Descrizione is never consulted, and a null
        /// IDTraduzione is passed to the lookup as null.
        /// </summary>
        public string GetTranslated(DaoFactory dao_factory)
        {
          return dao_factory.Traduzioni_LCID_GetDescriptionByLcidTraduzione(dao_factory.Lang, this.IDTraduzione);
        }
        /// <summary>
        /// Create a new tblCategorieVeicoli object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        public static tblCategorieVeicoli CreatetblCategorieVeicoli(int id)
        {
            // Only the key is set; the strings and dates stay null until assigned.
            tblCategorieVeicoli tblCategorieVeicoli = new tblCategorieVeicoli();
            tblCategorieVeicoli.ID = id;
            return tblCategorieVeicoli;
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
                // Assigning the current key value returns before any change is reported, so a
                // no-op does not mark the key as modified.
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
                // Passing true to SetValidValue allows null. Unlike ID there is no equality check,
                // so assigning an identical value is still reported as a change.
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
                // This is the key that GetTranslated passes to the translation lookup, so changing
                // it changes the text that method returns.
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
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "pratiche_categorieveicoli", "tblPratiche")]
        public EntityCollection<tblPratiche> tblPratiche
        {
            get
            {
                // The association name and the role name must match the model exactly. The ignore
                // attributes keep this collection out of XML and SOAP serialization, but
                // DataMember keeps it in data-contract output.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblPratiche>("localdb_installationModel.pratiche_categorieveicoli", "tblPratiche");
            }
            set
            {
                // A null assignment is ignored and the existing collection stays in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblPratiche>("localdb_installationModel.pratiche_categorieveicoli", "tblPratiche", value);
                }
            }
        }
    }
}
