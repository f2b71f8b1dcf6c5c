/*
 * Represents one tblArticoliPratiche row of the localdb_installationModel model as an Entity
 * Framework EntityObject. The row links one tblPratiche to one tblArticoli and holds a quantity, a
 * serial number and a MAC address. Every scalar setter reports the change to the object context
 * before and after it stores the value, and the context uses these reports to know what to write
 * back on save. Both related entities are reached through the relationship manager, so they are
 * held by the context and not by fields of this class.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace GarreLor.Database
{
    /// <summary>
    /// Article a job asks for (serial number and MAC address planned for it), as received with the job.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblArticoliPratiche")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblArticoliPratiche : EntityObject
    {
        /// <summary>
        /// Create a new tblArticoliPratiche object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        public static tblArticoliPratiche CreatetblArticoliPratiche(global::System.Int32 id)
        {
            // Fills only the key. Quantita, NSerie and MACAddress stay null until a caller assigns
            // them.
            tblArticoliPratiche tblArticoliPratiche = new tblArticoliPratiche();
            tblArticoliPratiche.ID = id;
            return tblArticoliPratiche;
        }

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                // When the same key is assigned again, the setter returns before any notification,
                // so it does nothing. A different value goes through the change reports below.
                if (_ID == value) return;
                this.ReportPropertyChanging("ID");
                // The Changing report must come before the assignment and the Changed report after
                // it, so the context sees the old value before it is overwritten.
                _ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ID");
            }
        }
        private global::System.Int32 _ID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> Quantita
        {
            get
            {
                return _Quantita;
            }
            set
            {
                // Unlike ID, there is no equality check here, so assigning the current value still
                // raises both notifications.
                this.ReportPropertyChanging("Quantita");
                // The quantity is a nullable Int16, so null clears it. Any value from -32768 to
                // 32767 is accepted.
                _Quantita = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Quantita");
            }
        }
        private Nullable<global::System.Int16> _Quantita;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String NSerie
        {
            get
            {
                return _NSerie;
            }
            set
            {
                this.ReportPropertyChanging("NSerie");
                // The second argument, true, declares the string nullable, so null is stored as is
                // instead of raising a constraint error. MACAddress follows the same rule.
                _NSerie = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("NSerie");
            }
        }
        private global::System.String _NSerie;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String MACAddress
        {
            get
            {
                return _MACAddress;
            }
            set
            {
                this.ReportPropertyChanging("MACAddress");
                _MACAddress = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("MACAddress");
            }
        }
        private global::System.String _MACAddress;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "articolipratiche_articoli", "tblArticoli")]
        public tblArticoli tblArticoli
        {
            get
            {
                // Reads the related article through the articolipratiche_articoli association. The
                // result is null when no article is attached or the reference has not been loaded.
                // The association and role strings must match the model's names.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblArticoli>("localdb_installationModel.articolipratiche_articoli", "tblArticoli").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblArticoli>("localdb_installationModel.articolipratiche_articoli", "tblArticoli").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblArticoli> tblArticoliReference
        {
            get
            {
                // Exposes the EntityReference itself, so callers can check IsLoaded or call Load
                // before they read tblArticoli.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblArticoli>("localdb_installationModel.articolipratiche_articoli", "tblArticoli");
            }
            set
            {
                // A null value is skipped and the existing reference is kept. A non-null one is
                // bound to this entity by InitializeRelatedReference, for example after
                // DataContract deserialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblArticoli>("localdb_installationModel.articolipratiche_articoli", "tblArticoli", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "articolipratiche_pratiche", "tblPratiche")]
        public tblPratiche tblPratiche
        {
            get
            {
                // Follows the same pattern for the owning job through articolipratiche_pratiche.
                // Assigning another tblPratiche changes which job this row belongs to in the
                // context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblPratiche>("localdb_installationModel.articolipratiche_pratiche", "tblPratiche").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblPratiche>("localdb_installationModel.articolipratiche_pratiche", "tblPratiche").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblPratiche> tblPraticheReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblPratiche>("localdb_installationModel.articolipratiche_pratiche", "tblPratiche");
            }
            set
            {
                // As with tblArticoliReference, a null value is skipped and the existing reference
                // stays in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblPratiche>("localdb_installationModel.articolipratiche_pratiche", "tblPratiche", value);
                }
            }
        }

        #endregion
    }
}
