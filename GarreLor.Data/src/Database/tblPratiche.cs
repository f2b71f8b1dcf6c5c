/*
 * Defines an Entity Framework entity for the tblPratiche type of localdb_installationModel. It
 * holds one record's scalar columns and its links to related entities. Every scalar setter calls
 * ReportPropertyChanging, then StructuralObject.SetValidValue, then ReportPropertyChanged, so a
 * tracking ObjectContext records the original value, marks the member modified, and raises
 * PropertyChanging/PropertyChanged. Navigation properties keep no fields; they go through the
 * RelationshipManager inherited from EntityObject, keyed by relationship name and target role.
 * CreatetblPratiche builds a detached instance with the twelve non-nullable properties set and all
 * other scalar members left null.
 */
namespace GarreLor.Database
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Serializable allows binary serialization. DataContract with IsReference=true makes the data
    /// contract serializer write each instance once and refer back to it, so cycles through the
    /// navigation properties (this object to a related row and back) serialize instead of
    /// recursing. EdmEntityTypeAttribute binds the class to its conceptual type by namespace and
    /// name, and both strings must match the model for the context to materialize it.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblPratiche")]
    public class tblPratiche : EntityObject
    {
        #region Difinizione funzione di creazione
    
        /// <summary>
        /// Create a new tblPratiche object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="dataIns">Initial value of the DataIns property.</param>
        /// <param name="dataStato">Initial value of the DataStato property.</param>
        /// <param name="iDMarca">Initial value of the IDMarca property.</param>
        /// <param name="iDModello">Initial value of the IDModello property.</param>
        /// <param name="iDMotorizzazione">Initial value of the IDMotorizzazione property.</param>
        /// <param name="iDCodiceVeicolo">Initial value of the IDCodiceVeicolo property.</param>
        /// <param name="iDLinea">Initial value of the IDLinea property.</param>
        /// <param name="dataMod">Initial value of the DataMod property.</param>
        /// <param name="iDPeriodo">Initial value of the IDPeriodo property.</param>
        /// <param name="dataAutorizzazionePratica">Initial value of the DataAutorizzazionePratica property.</param>
        /// <param name="dataScadenzaPratica">Initial value of the DataScadenzaPratica property.</param>
        public static tblPratiche CreatetblPratiche(global::System.Int32 id, global::System.DateTime dataIns, global::System.DateTime dataStato, global::System.Int32 iDMarca, global::System.Int32 iDModello, global::System.Int32 iDMotorizzazione, global::System.Int32 iDCodiceVeicolo, global::System.Int32 iDLinea, global::System.DateTime dataMod, global::System.Int32 iDPeriodo, global::System.DateTime dataAutorizzazionePratica, global::System.DateTime dataScadenzaPratica)
        {
            // Each assignment below runs the full property setter rather than writing the field,
            // so change notifications are raised. On a freshly constructed object no context
            // tracks it and no handlers are attached yet, so nothing observes them.
            tblPratiche tblPratiche = new tblPratiche();
            // _ID starts at 0 and the ID setter returns early on an equal value.
            // CreatetblPratiche(0, ...) therefore leaves ID at 0 without any notification, while
            // CreatetblPratiche(5, ...) reports a change from 0 to 5.
            tblPratiche.ID = id;
            // The parameters are exactly the members mapped with IsNullable=false. String and
            // Nullable<T> members such as NumeroPratica, Odometro or DataFineCollaudo are not
            // taken here and stay null until assigned separately.
            tblPratiche.DataIns = dataIns;
            tblPratiche.DataStato = dataStato;
            tblPratiche.IDMarca = iDMarca;
            tblPratiche.IDModello = iDModello;
            tblPratiche.IDMotorizzazione = iDMotorizzazione;
            tblPratiche.IDCodiceVeicolo = iDCodiceVeicolo;
            tblPratiche.IDLinea = iDLinea;
            // DataMod is supplied by the caller like the other dates. Nothing in this class
            // derives it from DataIns or the current time.
            tblPratiche.DataMod = dataMod;
            tblPratiche.IDPeriodo = iDPeriodo;
            tblPratiche.DataAutorizzazionePratica = dataAutorizzazionePratica;
            // No navigation property is touched here. Related entities such as tblStatiPratica or
            // tblInstallatori must be assigned afterwards through the properties near the end of
            // the class.
            tblPratiche.DataScadenzaPratica = dataScadenzaPratica;
            // The returned object is detached and becomes tracked only once it is added or
            // attached to a context.
            return tblPratiche;
        }

        #endregion
        #region Proprietà primitive semplici
    
        /// <summary>
        /// EntityKeyProperty=true makes ID the entity key, so the context uses it for identity
        /// resolution, and two objects with the same ID cannot be attached to one context together.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 ID
        {
            get
            {
                // The getter reads the field directly, with no notification and no lazy work.
                return _ID;
            }
            set
            {
                // This is the only setter with an equality guard. The guard matters because the
                // change tracker rejects modifying a key member of an attached entity that is not
                // in the Added state. Writing back the same ID skips ReportPropertyChanging
                // entirely and so cannot trigger that error, while a different value still can.
                if (_ID == value) return;
                // Changing must be reported before the field is written so the tracker can capture
                // the original value. Reporting Changed without a preceding Changing raises
                // InvalidOperationException.
                ReportPropertyChanging("ID");
                // For a non-nullable Int32, SetValidValue returns the argument as given, so any
                // int, including 0 or a negative number, is accepted.
                _ID = StructuralObject.SetValidValue(value);
                // The name string must match the mapped property name exactly, both here and in
                // the Changing call, or the tracker cannot map the notification to a member.
                ReportPropertyChanged("ID");
            }
        }
        /// <summary>
        /// Backing field for the key; it holds 0 on a new object until ID is assigned.
        /// </summary>
        private global::System.Int32 _ID;
    
        /// <summary>
        /// This attribute omits EntityKeyProperty, which then defaults to false, the same as the
        /// explicit false on the other scalar members.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(IsNullable=true)]
        public global::System.String NumeroPratica
        {
            get
            {
                return _NumeroPratica;
            }
            set
            {
                // Unlike ID, this setter has no equality check. Assigning the current value still
                // raises both notifications, and on a tracked entity NumeroPratica is recorded as
                // changed.
                ReportPropertyChanging("NumeroPratica");
                // The second argument true tells SetValidValue that null is allowed, matching
                // IsNullable=true; with false, a null would raise ConstraintException.
                _NumeroPratica = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumeroPratica");
            }
        }
        /// <summary>
        /// Stays null until assigned, because neither the constructor nor CreatetblPratiche sets
        /// it.
        /// </summary>
        private global::System.String _NumeroPratica;
    
        /// <summary>
        /// Non-nullable DateTime; if it is not supplied through CreatetblPratiche or set later, it
        /// holds default(DateTime), which is DateTime.MinValue.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.DateTime DataIns
        {
            get
            {
                return _DataIns;
            }
            set
            {
                ReportPropertyChanging("DataIns");
                // A DateTime passes through SetValidValue unchanged, including its Kind, so Local
                // and Utc values are stored as given and not normalized here.
                _DataIns = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DataIns");
            }
        }
        private global::System.DateTime _DataIns;
    
        /// <summary>
        /// Plain nullable string column stored on this row; no relationship in this class connects
        /// it to another entity.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String DescCliente
        {
            get
            {
                return _DescCliente;
            }
            set
            {
                ReportPropertyChanging("DescCliente");
                _DescCliente = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DescCliente");
            }
        }
        private global::System.String _DescCliente;
    
        /// <summary>
        /// Nullable&lt;Int32&gt;: null and 0 are distinct. Null is stored as a database null and 0
        /// as the number zero.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> Odometro
        {
            get
            {
                return _Odometro;
            }
            set
            {
                ReportPropertyChanging("Odometro");
                // SetValidValue on a Nullable<T> returns it unchanged, null included, so the
                // setter applies no range check and any Int32 is accepted.
                _Odometro = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Odometro");
            }
        }
        private Nullable<global::System.Int32> _Odometro;
    
        /// <summary>
        /// Int16 range is -32768 to 32767. An unchecked cast from a larger int wraps before it
        /// reaches the setter; for example, (short)40000 becomes -25536.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int16> PosInstX
        {
            get
            {
                return _PosInstX;
            }
            set
            {
                ReportPropertyChanging("PosInstX");
                // The new value replaces the old one outright; PosInstX and PosInstY are
                // independent fields, so one may be null while the other holds a value.
                _PosInstX = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PosInstX");
            }
        }
        private Nullable<global::System.Int16> _PosInstX;
    
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int16> PosInstY
        {
            get
            {
                return _PosInstY;
            }
            set
            {
                ReportPropertyChanging("PosInstY");
                _PosInstY = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PosInstY");
            }
        }
        private Nullable<global::System.Int16> _PosInstY;
    
        /// <summary>
        /// Same nullable Int16 layout as PosInstX and PosInstY, but in its own column. Nothing in
        /// this class keeps the two pairs in step.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int16> PosInstGPSX
        {
            get
            {
                return _PosInstGPSX;
            }
            set
            {
                ReportPropertyChanging("PosInstGPSX");
                _PosInstGPSX = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PosInstGPSX");
            }
        }
        private Nullable<global::System.Int16> _PosInstGPSX;
    
        /// <summary>
        /// Independent of PosInstGPSX, so a caller that sets one coordinate must set the other
        /// itself if both are wanted.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int16> PosInstGPSY
        {
            get
            {
                return _PosInstGPSY;
            }
            set
            {
                ReportPropertyChanging("PosInstGPSY");
                _PosInstGPSY = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PosInstGPSY");
            }
        }
        private Nullable<global::System.Int16> _PosInstGPSY;
    
        /// <summary>
        /// Nullable Int32 with no range check in the setter, so negative values are accepted as
        /// well as null.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> CapacitaSerbatoio
        {
            get
            {
                return _CapacitaSerbatoio;
            }
            set
            {
                ReportPropertyChanging("CapacitaSerbatoio");
                _CapacitaSerbatoio = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CapacitaSerbatoio");
            }
        }
        private Nullable<global::System.Int32> _CapacitaSerbatoio;
    
        /// <summary>
        /// The setter applies no length or format check, so any string or null reaches the field as
        /// given.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Targa
        {
            get
            {
                return _Targa;
            }
            set
            {
                ReportPropertyChanging("Targa");
                _Targa = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Targa");
            }
        }
        private global::System.String _Targa;
    
        /// <summary>
        /// Stored independently of Targa, and neither value is compared with or derived from the
        /// other.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Telaio
        {
            get
            {
                return _Telaio;
            }
            set
            {
                ReportPropertyChanging("Telaio");
                _Telaio = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Telaio");
            }
        }
        private global::System.String _Telaio;
    
        /// <summary>
        /// Non-nullable DateTime set by CreatetblPratiche alongside DataIns. Assigning the
        /// tblStatiPratica reference further down does not update it, and setting it does not
        /// change that reference.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.DateTime DataStato
        {
            get
            {
                return _DataStato;
            }
            set
            {
                ReportPropertyChanging("DataStato");
                _DataStato = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DataStato");
            }
        }
        private global::System.DateTime _DataStato;
    
        /// <summary>
        /// Nullable string with no validation beyond allowing null.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String ColoreVeicolo
        {
            get
            {
                return _ColoreVeicolo;
            }
            set
            {
                ReportPropertyChanging("ColoreVeicolo");
                _ColoreVeicolo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ColoreVeicolo");
            }
        }
        private global::System.String _ColoreVeicolo;
    
        /// <summary>
        /// DescCategoria is a plain string column, separate from the tblCategorieVeicoli navigation
        /// property. Changing one does not update the other.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String DescCategoria
        {
            get
            {
                return _DescCategoria;
            }
            set
            {
                ReportPropertyChanging("DescCategoria");
                _DescCategoria = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DescCategoria");
            }
        }
        private global::System.String _DescCategoria;
    
        /// <summary>
        /// Non-nullable Int32 with no navigation property behind it in this class; 0 is its value
        /// on a new object until CreatetblPratiche or a caller sets it.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 IDMarca
        {
            get
            {
                return _IDMarca;
            }
            set
            {
                ReportPropertyChanging("IDMarca");
                _IDMarca = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDMarca");
            }
        }
        private global::System.Int32 _IDMarca;
    
        /// <summary>
        /// IDMarca and DescMarca are two independent columns. This class never refreshes the
        /// description from the ID, so they can disagree if only one is written.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String DescMarca
        {
            get
            {
                return _DescMarca;
            }
            set
            {
                ReportPropertyChanging("DescMarca");
                _DescMarca = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DescMarca");
            }
        }
        private global::System.String _DescMarca;
    
        /// <summary>
        /// Same pairing as IDMarca/DescMarca: a required Int32 followed by a nullable description
        /// column that is maintained separately.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 IDModello
        {
            get
            {
                return _IDModello;
            }
            set
            {
                ReportPropertyChanging("IDModello");
                _IDModello = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDModello");
            }
        }
        private global::System.Int32 _IDModello;
    
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String DescModello
        {
            get
            {
                return _DescModello;
            }
            set
            {
                ReportPropertyChanging("DescModello");
                _DescModello = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DescModello");
            }
        }
        private global::System.String _DescModello;
    
        /// <summary>
        /// Required Int32, defaulting to 0, with DescMotorizzazione as its separately stored
        /// description.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 IDMotorizzazione
        {
            get
            {
                return _IDMotorizzazione;
            }
            set
            {
                ReportPropertyChanging("IDMotorizzazione");
                _IDMotorizzazione = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDMotorizzazione");
            }
        }
        private global::System.Int32 _IDMotorizzazione;
    
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String DescMotorizzazione
        {
            get
            {
                return _DescMotorizzazione;
            }
            set
            {
                ReportPropertyChanging("DescMotorizzazione");
                _DescMotorizzazione = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DescMotorizzazione");
            }
        }
        private global::System.String _DescMotorizzazione;
    
        /// <summary>
        /// Required Int32 paired with DescCodiceVeicolo. As with the other ID/description pairs, no
        /// lookup happens in the setter.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 IDCodiceVeicolo
        {
            get
            {
                return _IDCodiceVeicolo;
            }
            set
            {
                ReportPropertyChanging("IDCodiceVeicolo");
                _IDCodiceVeicolo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDCodiceVeicolo");
            }
        }
        private global::System.Int32 _IDCodiceVeicolo;
    
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String DescCodiceVeicolo
        {
            get
            {
                return _DescCodiceVeicolo;
            }
            set
            {
                ReportPropertyChanging("DescCodiceVeicolo");
                _DescCodiceVeicolo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DescCodiceVeicolo");
            }
        }
        private global::System.String _DescCodiceVeicolo;
    
        /// <summary>
        /// Required Int32 paired with DescLinea; the setter accepts any int, 0 included.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 IDLinea
        {
            get
            {
                return _IDLinea;
            }
            set
            {
                ReportPropertyChanging("IDLinea");
                _IDLinea = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDLinea");
            }
        }
        private global::System.Int32 _IDLinea;
    
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String DescLinea
        {
            get
            {
                return _DescLinea;
            }
            set
            {
                ReportPropertyChanging("DescLinea");
                _DescLinea = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DescLinea");
            }
        }
        private global::System.String _DescLinea;
    
        /// <summary>
        /// DescPeriodo is the description companion of IDPeriodo, which is declared further down as
        /// a required Int32. The two are still written independently.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String DescPeriodo
        {
            get
            {
                return _DescPeriodo;
            }
            set
            {
                ReportPropertyChanging("DescPeriodo");
                _DescPeriodo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DescPeriodo");
            }
        }
        private global::System.String _DescPeriodo;
    
        /// <summary>
        /// Nullable decimal. The setter applies no precision or scale limit of its own, and AccGX,
        /// AccGY and AccGZ are independent of one another.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Decimal> AccGX
        {
            get
            {
                return _AccGX;
            }
            set
            {
                ReportPropertyChanging("AccGX");
                _AccGX = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AccGX");
            }
        }
        private Nullable<global::System.Decimal> _AccGX;
    
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Decimal> AccGY
        {
            get
            {
                return _AccGY;
            }
            set
            {
                // Like AccGX, any decimal or null is stored as given; no axis is derived from
                // another.
                ReportPropertyChanging("AccGY");
                _AccGY = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AccGY");
            }
        }
        private Nullable<global::System.Decimal> _AccGY;
    
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Decimal> AccGZ
        {
            get
            {
                return _AccGZ;
            }
            set
            {
                ReportPropertyChanging("AccGZ");
                _AccGZ = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AccGZ");
            }
        }
        private Nullable<global::System.Decimal> _AccGZ;
    
        /// <summary>
        /// Nullable Byte, range 0 to 255. An unchecked cast wraps before the setter sees it; for
        /// example, (byte)300 becomes 44.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Byte> IDAngoloInstallazione
        {
            get
            {
                return _IDAngoloInstallazione;
            }
            set
            {
                ReportPropertyChanging("IDAngoloInstallazione");
                _IDAngoloInstallazione = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDAngoloInstallazione");
            }
        }
        private Nullable<global::System.Byte> _IDAngoloInstallazione;
    
        /// <summary>
        /// Required DateTime. Nothing in this class updates DataMod when other properties change,
        /// so it reflects only what callers assign.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.DateTime DataMod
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
        private global::System.DateTime _DataMod;
    
        /// <summary>
        /// Nullable Int32 with DescrizioneEsito as a separately stored string. Null here does not
        /// clear the description.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> IDEsito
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
        private Nullable<global::System.Int32> _IDEsito;
    
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String DescrizioneEsito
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
        private global::System.String _DescrizioneEsito;
    
        /// <summary>
        /// Separate string column from NumeroPratica; neither is derived from the other or checked
        /// for uniqueness here.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String CodicePratica
        {
            get
            {
                return _CodicePratica;
            }
            set
            {
                ReportPropertyChanging("CodicePratica");
                _CodicePratica = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CodicePratica");
            }
        }
        private global::System.String _CodicePratica;
    
        /// <summary>
        /// Required Int32 set through CreatetblPratiche; its description DescPeriodo is declared
        /// earlier and maintained separately.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 IDPeriodo
        {
            get
            {
                return _IDPeriodo;
            }
            set
            {
                ReportPropertyChanging("IDPeriodo");
                _IDPeriodo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDPeriodo");
            }
        }
        private global::System.Int32 _IDPeriodo;
    
        /// <summary>
        /// Nullable string with no length limit applied by the setter.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String NoteCollaudo
        {
            get
            {
                return _NoteCollaudo;
            }
            set
            {
                ReportPropertyChanging("NoteCollaudo");
                _NoteCollaudo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NoteCollaudo");
            }
        }
        private global::System.String _NoteCollaudo;
    
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String DescrizioneInstallazione
        {
            get
            {
                return _DescrizioneInstallazione;
            }
            set
            {
                ReportPropertyChanging("DescrizioneInstallazione");
                _DescrizioneInstallazione = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DescrizioneInstallazione");
            }
        }
        private global::System.String _DescrizioneInstallazione;
    
        /// <summary>
        /// TemplateConfigurazioneCompleto and TemplateConfigurazioneParziale are independent
        /// nullable strings. The setter stores the text as given without parsing it.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String TemplateConfigurazioneCompleto
        {
            get
            {
                return _TemplateConfigurazioneCompleto;
            }
            set
            {
                ReportPropertyChanging("TemplateConfigurazioneCompleto");
                _TemplateConfigurazioneCompleto = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TemplateConfigurazioneCompleto");
            }
        }
        private global::System.String _TemplateConfigurazioneCompleto;
    
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String TemplateConfigurazioneParziale
        {
            get
            {
                return _TemplateConfigurazioneParziale;
            }
            set
            {
                ReportPropertyChanging("TemplateConfigurazioneParziale");
                _TemplateConfigurazioneParziale = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TemplateConfigurazioneParziale");
            }
        }
        private global::System.String _TemplateConfigurazioneParziale;
    
        /// <summary>
        /// Nullable Int16; the setter does not restrict which values are meaningful, so any short
        /// or null is stored.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int16> AccAsseInvalido
        {
            get
            {
                return _AccAsseInvalido;
            }
            set
            {
                ReportPropertyChanging("AccAsseInvalido");
                _AccAsseInvalido = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AccAsseInvalido");
            }
        }
        private Nullable<global::System.Int16> _AccAsseInvalido;
    
        /// <summary>
        /// Required DateTime supplied by CreatetblPratiche; no time-of-day or Kind adjustment is
        /// made.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.DateTime DataAutorizzazionePratica
        {
            get
            {
                return _DataAutorizzazionePratica;
            }
            set
            {
                ReportPropertyChanging("DataAutorizzazionePratica");
                _DataAutorizzazionePratica = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DataAutorizzazionePratica");
            }
        }
        private global::System.DateTime _DataAutorizzazionePratica;
    
        /// <summary>
        /// The setter does not compare this value with DataAutorizzazionePratica, so any pair of
        /// dates is accepted.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.DateTime DataScadenzaPratica
        {
            get
            {
                return _DataScadenzaPratica;
            }
            set
            {
                ReportPropertyChanging("DataScadenzaPratica");
                _DataScadenzaPratica = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DataScadenzaPratica");
            }
        }
        private global::System.DateTime _DataScadenzaPratica;
    
        /// <summary>
        /// Nullable string stored as given; the setter does not interpret its content.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String DocumentazioneInstallazione
        {
            get
            {
                return _DocumentazioneInstallazione;
            }
            set
            {
                ReportPropertyChanging("DocumentazioneInstallazione");
                _DocumentazioneInstallazione = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DocumentazioneInstallazione");
            }
        }
        private global::System.String _DocumentazioneInstallazione;
    
        /// <summary>
        /// NumeroOrdine and CodicePacchettoOrdine are independent nullable strings with no
        /// cross-check between them.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String NumeroOrdine
        {
            get
            {
                return _NumeroOrdine;
            }
            set
            {
                ReportPropertyChanging("NumeroOrdine");
                _NumeroOrdine = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumeroOrdine");
            }
        }
        private global::System.String _NumeroOrdine;
    
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String CodicePacchettoOrdine
        {
            get
            {
                return _CodicePacchettoOrdine;
            }
            set
            {
                ReportPropertyChanging("CodicePacchettoOrdine");
                _CodicePacchettoOrdine = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CodicePacchettoOrdine");
            }
        }
        private global::System.String _CodicePacchettoOrdine;
    
        /// <summary>
        /// Unlike the other dates, this one is Nullable&lt;DateTime&gt;, so null is a valid stored
        /// state and it is not taken by CreatetblPratiche.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> DataFineCollaudo
        {
            get
            {
                return _DataFineCollaudo;
            }
            set
            {
                ReportPropertyChanging("DataFineCollaudo");
                _DataFineCollaudo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DataFineCollaudo");
            }
        }
        private Nullable<global::System.DateTime> _DataFineCollaudo;
    
        /// <summary>
        /// Nullable string; the setter stores whatever text it is given without reading or checking
        /// it.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String PDFCollaudo
        {
            get
            {
                return _PDFCollaudo;
            }
            set
            {
                ReportPropertyChanging("PDFCollaudo");
                _PDFCollaudo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PDFCollaudo");
            }
        }
        private global::System.String _PDFCollaudo;
    
        /// <summary>
        /// TBUS input and output templates are two independent nullable strings; setting one leaves
        /// the other untouched.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String TemplateConfigurazioneTBUSInput
        {
            get
            {
                return _TemplateConfigurazioneTBUSInput;
            }
            set
            {
                ReportPropertyChanging("TemplateConfigurazioneTBUSInput");
                _TemplateConfigurazioneTBUSInput = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TemplateConfigurazioneTBUSInput");
            }
        }
        private global::System.String _TemplateConfigurazioneTBUSInput;
    
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String TemplateConfigurazioneTBUSOutput
        {
            get
            {
                return _TemplateConfigurazioneTBUSOutput;
            }
            set
            {
                ReportPropertyChanging("TemplateConfigurazioneTBUSOutput");
                _TemplateConfigurazioneTBUSOutput = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TemplateConfigurazioneTBUSOutput");
            }
        }
        private global::System.String _TemplateConfigurazioneTBUSOutput;
    
        /// <summary>
        /// Nullable Byte, so values run from 0 to 255 or null, and the setter does not limit them
        /// to a known set.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Byte> IDTipoCarburante
        {
            get
            {
                return _IDTipoCarburante;
            }
            set
            {
                ReportPropertyChanging("IDTipoCarburante");
                _IDTipoCarburante = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDTipoCarburante");
            }
        }
        private Nullable<global::System.Byte> _IDTipoCarburante;
    
        /// <summary>
        /// ConsumoUrbano, ConsumoExtraurbano and ConsumoMisto are separate nullable decimals.
        /// ConsumoMisto is not computed from the other two.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Decimal> ConsumoUrbano
        {
            get
            {
                return _ConsumoUrbano;
            }
            set
            {
                ReportPropertyChanging("ConsumoUrbano");
                _ConsumoUrbano = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ConsumoUrbano");
            }
        }
        private Nullable<global::System.Decimal> _ConsumoUrbano;
    
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Decimal> ConsumoExtraurbano
        {
            get
            {
                return _ConsumoExtraurbano;
            }
            set
            {
                ReportPropertyChanging("ConsumoExtraurbano");
                _ConsumoExtraurbano = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ConsumoExtraurbano");
            }
        }
        private Nullable<global::System.Decimal> _ConsumoExtraurbano;
    
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Decimal> ConsumoMisto
        {
            get
            {
                return _ConsumoMisto;
            }
            set
            {
                ReportPropertyChanging("ConsumoMisto");
                _ConsumoMisto = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ConsumoMisto");
            }
        }
        private Nullable<global::System.Decimal> _ConsumoMisto;
    
        /// <summary>
        /// Stored as Nullable&lt;Byte&gt; rather than bool, so any value from 0 to 255, or null,
        /// can be written; the setter does not restrict it to 0 and 1.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Byte> SNSbloccati
        {
            get
            {
                return _SNSbloccati;
            }
            set
            {
                ReportPropertyChanging("SNSbloccati");
                _SNSbloccati = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SNSbloccati");
            }
        }
        private Nullable<global::System.Byte> _SNSbloccati;
    
        /// <summary>
        /// Same nullable Byte shape as SNSbloccati, with no link between the two values.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Byte> TargaBloccata
        {
            get
            {
                return _TargaBloccata;
            }
            set
            {
                ReportPropertyChanging("TargaBloccata");
                _TargaBloccata = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TargaBloccata");
            }
        }
        private Nullable<global::System.Byte> _TargaBloccata;
    
        /// <summary>
        /// Nullable Byte; nothing in this class reads it before allowing writes to the Consumo
        /// properties.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Byte> DatiConsumiInseribili
        {
            get
            {
                return _DatiConsumiInseribili;
            }
            set
            {
                ReportPropertyChanging("DatiConsumiInseribili");
                _DatiConsumiInseribili = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DatiConsumiInseribili");
            }
        }
        private Nullable<global::System.Byte> _DatiConsumiInseribili;
    
        /// <summary>
        /// Nullable Byte; setting it does not change Odometro, and Odometro does not change it.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Byte> RichiestaOdometro
        {
            get
            {
                return _RichiestaOdometro;
            }
            set
            {
                ReportPropertyChanging("RichiestaOdometro");
                _RichiestaOdometro = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RichiestaOdometro");
            }
        }
        private Nullable<global::System.Byte> _RichiestaOdometro;

        #endregion
        #region Proprietà di navigazione
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep XML and SOAP serialization from walking into the related
        /// collection. DataMember still includes it in data contract serialization, where
        /// IsReference=true handles the cycle back to this object.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "articoliinstallati_pratiche", "tblArticoliInstallati")]
        public EntityCollection<tblArticoliInstallati> tblArticoliInstallati
        {
            get
            {
                // Looks up the collection by relationship name and target role. The
                // RelationshipManager creates it on first access, so the getter returns a
                // collection rather than null; its contents depend on what has been loaded or
                // added.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblArticoliInstallati>("localdb_installationModel.articoliinstallati_pratiche", "tblArticoliInstallati");
            }
            set
            {
                // A null assignment is silently ignored, so the collection cannot be detached by
                // setting null; only a non-null collection is passed to
                // InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblArticoliInstallati>("localdb_installationModel.articoliinstallati_pratiche", "tblArticoliInstallati", value);
                }
            }
        }
    
        /// <summary>
        /// Same pattern as tblArticoliInstallati, on the articolipratiche_pratiche relationship.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "articolipratiche_pratiche", "tblArticoliPratiche")]
        public EntityCollection<tblArticoliPratiche> tblArticoliPratiche
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblArticoliPratiche>("localdb_installationModel.articolipratiche_pratiche", "tblArticoliPratiche");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblArticoliPratiche>("localdb_installationModel.articolipratiche_pratiche", "tblArticoliPratiche", value);
                }
            }
        }
    
        /// <summary>
        /// Single-valued navigation property. The getter returns the reference's Value, which is
        /// null until the related entity is set or loaded.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "pratiche_categorieveicoli", "tblCategorieVeicoli")]
        public tblCategorieVeicoli tblCategorieVeicoli
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblCategorieVeicoli>("localdb_installationModel.pratiche_categorieveicoli", "tblCategorieVeicoli").Value;
            }
            // The setter writes straight to EntityReference.Value with no null check, so assigning
            // null removes the relationship rather than being ignored.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblCategorieVeicoli>("localdb_installationModel.pratiche_categorieveicoli", "tblCategorieVeicoli").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself so callers can call Load or read its EntityKey.
        /// Browsable(false) hides it from property grids, and unlike tblCategorieVeicoli it carries
        /// no XmlIgnore.
        /// </summary>
        [DataMember()]
        [Browsable(false)]
        public EntityReference<tblCategorieVeicoli> tblCategorieVeicoliReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblCategorieVeicoli>("localdb_installationModel.pratiche_categorieveicoli", "tblCategorieVeicoli");
            }
            set
            {
                // Here null is ignored, unlike in the tblCategorieVeicoli setter; a non-null
                // reference is handed to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblCategorieVeicoli>("localdb_installationModel.pratiche_categorieveicoli", "tblCategorieVeicoli", value);
                }
            }
        }
    
        /// <summary>
        /// Same reference pattern on pratiche_installatori: reading gives the current related
        /// entity or null, and writing null removes the link.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "pratiche_installatori", "tblInstallatori")]
        public tblInstallatori tblInstallatori
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblInstallatori>("localdb_installationModel.pratiche_installatori", "tblInstallatori").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblInstallatori>("localdb_installationModel.pratiche_installatori", "tblInstallatori").Value = value;
            }
        }
        /// <summary>
        /// Reference wrapper for tblInstallatori; use it to load the related entity or inspect its
        /// key without loading it.
        /// </summary>
        [DataMember()]
        [Browsable(false)]
        public EntityReference<tblInstallatori> tblInstallatoriReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblInstallatori>("localdb_installationModel.pratiche_installatori", "tblInstallatori");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblInstallatori>("localdb_installationModel.pratiche_installatori", "tblInstallatori", value);
                }
            }
        }
    
        /// <summary>
        /// Assigning a new tblStatiPratica here does not touch DataStato or add a row to
        /// tblStoricoStatiPratica; those must be written separately.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "pratiche_statipratica", "tblStatiPratica")]
        public tblStatiPratica tblStatiPratica
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblStatiPratica>("localdb_installationModel.pratiche_statipratica", "tblStatiPratica").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblStatiPratica>("localdb_installationModel.pratiche_statipratica", "tblStatiPratica").Value = value;
            }
        }
        /// <summary>
        /// Reference wrapper for tblStatiPratica, hidden from designers and ignoring null
        /// assignments like the other Reference properties.
        /// </summary>
        [DataMember()]
        [Browsable(false)]
        public EntityReference<tblStatiPratica> tblStatiPraticaReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblStatiPratica>("localdb_installationModel.pratiche_statipratica", "tblStatiPratica");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblStatiPratica>("localdb_installationModel.pratiche_statipratica", "tblStatiPratica", value);
                }
            }
        }
    
        /// <summary>
        /// Same single-valued pattern on pratiche_tipologiepratica; the getter returns null when
        /// nothing is related or loaded.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "pratiche_tipologiepratica", "tblTipologiePratica")]
        public tblTipologiePratica tblTipologiePratica
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblTipologiePratica>("localdb_installationModel.pratiche_tipologiepratica", "tblTipologiePratica").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblTipologiePratica>("localdb_installationModel.pratiche_tipologiepratica", "tblTipologiePratica").Value = value;
            }
        }
        /// <summary>
        /// Reference wrapper for tblTipologiePratica; assigning null to it is ignored, unlike
        /// assigning null to tblTipologiePratica itself.
        /// </summary>
        [DataMember()]
        [Browsable(false)]
        public EntityReference<tblTipologiePratica> tblTipologiePraticaReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblTipologiePratica>("localdb_installationModel.pratiche_tipologiepratica", "tblTipologiePratica");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblTipologiePratica>("localdb_installationModel.pratiche_tipologiepratica", "tblTipologiePratica", value);
                }
            }
        }
    
        /// <summary>
        /// Same single-valued pattern on pratiche_versionisw; writing null through this property
        /// clears the relationship.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "pratiche_versionisw", "tblVersioniSW")]
        public tblVersioniSW tblVersioniSW
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblVersioniSW>("localdb_installationModel.pratiche_versionisw", "tblVersioniSW").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblVersioniSW>("localdb_installationModel.pratiche_versionisw", "tblVersioniSW").Value = value;
            }
        }
        /// <summary>
        /// Reference wrapper for tblVersioniSW, with the same null-ignoring setter as the other
        /// Reference properties.
        /// </summary>
        [DataMember()]
        [Browsable(false)]
        public EntityReference<tblVersioniSW> tblVersioniSWReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblVersioniSW>("localdb_installationModel.pratiche_versionisw", "tblVersioniSW");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblVersioniSW>("localdb_installationModel.pratiche_versionisw", "tblVersioniSW", value);
                }
            }
        }
    
        /// <summary>
        /// Collection navigation on sistemi_pratica. As with the other collections, reading never
        /// returns null and assigning null has no effect.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "sistemi_pratica", "tblSistemi")]
        public EntityCollection<tblSistemi> tblSistemi
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblSistemi>("localdb_installationModel.sistemi_pratica", "tblSistemi");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblSistemi>("localdb_installationModel.sistemi_pratica", "tblSistemi", value);
                }
            }
        }
    
        /// <summary>
        /// Nothing in this class writes to this collection: changing tblStatiPratica or DataStato
        /// adds no entry here, so callers must add history rows themselves.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "storicostatipratica_pratiche", "tblStoricoStatiPratica")]
        public EntityCollection<tblStoricoStatiPratica> tblStoricoStatiPratica
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblStoricoStatiPratica>("localdb_installationModel.storicostatipratica_pratiche", "tblStoricoStatiPratica");
            }
            set
            {
                // Only a non-null collection is passed to InitializeRelatedCollection; any other
                // value leaves the managed collection as it was.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblStoricoStatiPratica>("localdb_installationModel.storicostatipratica_pratiche", "tblStoricoStatiPratica", value);
                }
            }
        }

        #endregion
    }
}
