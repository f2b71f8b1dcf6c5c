/*
 * Represents one tblInstallatori row of the localdb_installationModel model as an Entity Framework
 * EntityObject. It holds an installer's login, contact details and numeric state, together with
 * the tblPratiche rows linked through pratiche_installatori. Each scalar setter wraps its
 * assignment in change reports to the object context, so edits are picked up on save. The job
 * collection is owned by the relationship manager, not by a field of this class.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace GarreLor.Database
{
    /// <summary>
    /// Installer account cached from the server; Stato holds an IDStatiInstallatoreEnum value.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblInstallatori")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblInstallatori : EntityObject
    {
        /// <summary>
        /// Create a new tblInstallatori object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        public static tblInstallatori CreatetblInstallatori(global::System.Int32 id)
        {
            // Sets only the key. The string properties start as null, and Stato starts at 0 until
            // a caller assigns it.
            tblInstallatori tblInstallatori = new tblInstallatori();
            tblInstallatori.ID = id;
            return tblInstallatori;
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
                // When the keys are equal, the setter returns without notifying. The other setters
                // notify every time, even when the value is unchanged.
                if (_ID == value) return;
                this.ReportPropertyChanging("ID");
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
        public global::System.String UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                this.ReportPropertyChanging("UserName");
                // The argument true permits null, so UserName, Password, Descrizione, EMail and
                // Telefono can each be cleared by assigning null.
                _UserName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("UserName");
            }
        }
        private global::System.String _UserName;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                _Password = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Password");
            }
        }
        private global::System.String _Password;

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
        public global::System.String EMail
        {
            get
            {
                return _EMail;
            }
            set
            {
                this.ReportPropertyChanging("EMail");
                _EMail = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("EMail");
            }
        }
        private global::System.String _EMail;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String Telefono
        {
            get
            {
                return _Telefono;
            }
            set
            {
                this.ReportPropertyChanging("Telefono");
                _Telefono = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Telefono");
            }
        }
        private global::System.String _Telefono;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.Int32 Stato
        {
            get
            {
                return _Stato;
            }
            set
            {
                this.ReportPropertyChanging("Stato");
                // Stato is a non-nullable Int32, so it cannot hold null. Any int value is stored
                // as given.
                _Stato = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Stato");
            }
        }
        private global::System.Int32 _Stato;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "pratiche_installatori", "tblPratiche")]
        public EntityCollection<tblPratiche> tblPratiche
        {
            get
            {
                // Returns the live EntityCollection of this installer's jobs, not null and not a
                // copy. Adding items to it or removing items from it changes the relationships in
                // the context. For a tracked entity the collection may stay empty until Load is
                // called on it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblPratiche>("localdb_installationModel.pratiche_installatori", "tblPratiche");
            }
            set
            {
                // A null value is ignored. A non-null collection is attached with
                // InitializeRelatedCollection, which is how a deserialized detached entity gets
                // its jobs back.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblPratiche>("localdb_installationModel.pratiche_installatori", "tblPratiche", value);
                }
            }
        }

        #endregion
    }
}
