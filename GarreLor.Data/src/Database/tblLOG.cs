/*
 * Represents one row of an Entity Framework entity set, exposing the ID key plus optional integer,
 * date and text columns as properties. The CreatetblLOG factory sets only the key and leaves every
 * other column unset. Each setter brackets its field assignment with change-reporting calls so the
 * Entity Framework change tracker can record modifications before the object is saved.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace GarreLor.Database
{
    /// <summary>
    /// There are no comments for localdb_installationModel.tblLOG in the schema.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblLOG")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblLOG : EntityObject
    {
        /// <summary>
        /// Create a new tblLOG object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        public static tblLOG CreatetblLOG(global::System.Int32 id)
        {
            // Only the non-nullable key is required here; the nullable columns stay null until
            // assigned.
            tblLOG tblLOG = new tblLOG();
            tblLOG.ID = id;
            return tblLOG;
        }

        #region Primitive Properties
    
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> IDInstallatore
        {
            get
            {
                return _IDInstallatore;
            }
            set
            {
                // Changing is reported before the assignment and Changed after it, so the tracker
                // can capture the old value and then mark the property modified; reordering or
                // dropping either call would hide the edit from the context.
                this.ReportPropertyChanging("IDInstallatore");
                _IDInstallatore = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IDInstallatore");
            }
        }
        private System.Nullable<global::System.Int32> _IDInstallatore;
    
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> DataIns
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
        private System.Nullable<global::System.DateTime> _DataIns;
    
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
                // The true argument marks the string as nullable, so null is stored as-is instead
                // of raising a constraint error.
                _Descrizione = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Descrizione");
            }
        }
        private global::System.String _Descrizione;
    
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> IDErrore
        {
            get
            {
                return _IDErrore;
            }
            set
            {
                this.ReportPropertyChanging("IDErrore");
                _IDErrore = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IDErrore");
            }
        }
        private System.Nullable<global::System.Int32> _IDErrore;
    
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
                // Assigning an unchanged key returns early, so no change notifications are raised
                // for it.
                if (_ID == value) return;
                this.ReportPropertyChanging("ID");
                _ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ID");
            }
        }
        /// <summary>
        /// Holds the entity key; it is 0 until assigned through CreatetblLOG or the ID setter.
        /// </summary>
        private global::System.Int32 _ID;

        #endregion

    
    }
}
