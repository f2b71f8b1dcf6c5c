/*
 * Defines Entity Framework entity classes, derived from EntityObject, for the
 * localdb_installationModel model: tblArticoli, tblTipologiePratica, tblStatiPratica,
 * tblArticoliInstallati and tblCollaudi. Each scalar property keeps its value in a private field
 * and wraps every write in ReportPropertyChanging and ReportPropertyChanged, so the change tracker
 * sees the edit, while StructuralObject.SetValidValue applies the nullability chosen for that
 * property. Navigation properties hold no state of their own; they read and write through the
 * entity's RelationshipManager, using a relationship name built from the model namespace and the
 * association name. The association ends declared here make tblArticoli one-to-many with
 * tblArticoliInstallati, and tblArticoliInstallati one-to-many with tblCollaudi. tblArticoli,
 * tblTipologiePratica and tblStatiPratica can also fetch a translated text by passing their
 * IDTraduzione to a DaoFactory.
 */
namespace GarreLor.Database {
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblArticoli")]
    [SerializableAttribute()]
    [DataContractAttribute(IsReference=true)]
    public class tblArticoli : EntityObject {
        /// <summary>
        /// GetTranslated asks the factory for the text keyed by this row's IDTraduzione in the
        /// factory's own Lang. The result therefore depends on the language set on the factory at
        /// call time, not on anything stored in the entity. Here IDTraduzione is declared nullable,
        /// so null can be passed on, and the outcome is then up to the factory method.
        /// </summary>
        public string GetTranslated(DaoFactory dao_factory) {
            return dao_factory.Traduzioni_LCID_GetDescriptionByLcidTraduzione(dao_factory.Lang, this.IDTraduzione);
        }
        /// <summary>
        /// Create a new tblArticoli object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        public static tblArticoli CreatetblArticoli(short id) {
            // Only the key goes through a setter. Every other scalar keeps its default (null for
            // the strings and nullable dates), and no relationship is attached. The initializer
            // runs the ID setter: id 0 equals the initial 0 and returns early with no
            // notification, while id 5 raises the changing and changed notifications once.
            return new tblArticoli(){ID = id};
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short ID {
            get {
                return _ID;
            }
            set {
                // ID is the entity key (EntityKeyProperty=true). Returning early on an equal value
                // means reassigning the current key raises no notifications, which the change
                // tracker would otherwise handle as an attempt to modify the key.
                if (_ID == value) return;
                // Changing is reported before the field is written and Changed after it, so the
                // tracker can capture the old value first. Reordering these calls or dropping one
                // of them breaks that pairing.
                this.ReportPropertyChanging("ID");
                // For a non-nullable number there is nothing to reject, so SetValidValue passes
                // the value through unchanged.
                _ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ID");
            }
        }
        /// <summary>
        /// Backing store for the key. In this class it is written only by the ID setter, so every
        /// real change to it is reported.
        /// </summary>
        private short _ID;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string CodiceArticolo {
            get {
                return _CodiceArticolo;
            }
            set {
                // Unlike ID there is no equality check here, so assigning the same text again
                // still raises both notifications.
                this.ReportPropertyChanging("CodiceArticolo");
                // Passing true lets SetValidValue accept null, which matches the attribute's
                // default nullability for this property.
                _CodiceArticolo = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("CodiceArticolo");
            }
        }
        /// <summary>
        /// Backing store for CodiceArticolo; it stays null until the setter is used.
        /// </summary>
        private string _CodiceArticolo;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string Descrizione {
            get {
                return _Descrizione;
            }
            set {
                this.ReportPropertyChanging("Descrizione");
                // This uses the same nullable-string pattern as CodiceArticolo, so null is
                // accepted.
                _Descrizione = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Descrizione");
            }
        }
        private string _Descrizione;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string IDTraduzione {
            get {
                return _IDTraduzione;
            }
            set {
                this.ReportPropertyChanging("IDTraduzione");
                // This is nullable here (true), while tblTipologiePratica and tblStatiPratica pass
                // false for their IDTraduzione. The same GetTranslated call can therefore receive
                // null only from this type.
                _IDTraduzione = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("IDTraduzione");
            }
        }
        private string _IDTraduzione;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DataIns {
            get {
                return _DataIns;
            }
            set {
                this.ReportPropertyChanging("DataIns");
                // A nullable DateTime passes through SetValidValue as is. Nothing in this class
                // fills DataIns or DataMod, so they hold only what callers assign.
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
        public Nullable<global::System.DateTime> DataMod {
            get {
                return _DataMod;
            }
            set {
                this.ReportPropertyChanging("DataMod");
                // Same pass-through as DataIns, and the notifications are still raised when the
                // value is unchanged.
                _DataMod = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DataMod");
            }
        }
        private Nullable<global::System.DateTime> _DataMod;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string VersioneSWMinima {
            get {
                return _VersioneSWMinima;
            }
            set {
                this.ReportPropertyChanging("VersioneSWMinima");
                // This is a single nullable string column on the row. It is separate from the
                // tblVersioniMinimeSWArticoli collection below and is not kept in step with it by
                // this class.
                _VersioneSWMinima = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("VersioneSWMinima");
            }
        }
        private string _VersioneSWMinima;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "articoli_famiglie", "tblFamiglieArticoli")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public tblFamiglieArticoli tblFamiglieArticoli {
            // The property is marked XmlIgnore and SoapIgnore but also DataMember. XML and SOAP
            // serializers skip it, while the data-contract serializer includes it, and
            // IsReference=true on the class lets cyclic graphs serialize as references instead of
            // recursing.
            get {
                // Reads the related tblFamiglieArticoli through the relationship manager. The name
                // is the attribute's namespace, a dot, then the association, e.g.
                // localdb_installationModel + . + articoli_famiglie. Value is null when the
                // reference holds no entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblFamiglieArticoli>("localdb_installationModel.articoli_famiglie", "tblFamiglieArticoli").Value;
            }
            // Setting goes through the same EntityReference, so the relationship manager, not a
            // field of this class, records the partner. The name and role strings must match the
            // attribute exactly, or the lookup fails.
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblFamiglieArticoli>("localdb_installationModel.articoli_famiglie", "tblFamiglieArticoli").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblFamiglieArticoli> tblFamiglieArticoliReference {
            // Exposes the EntityReference itself for operations the plain navigation property
            // lacks, such as Load or reading EntityKey. Browsable(false) hides it from designers
            // and property grids.
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblFamiglieArticoli>("localdb_installationModel.articoli_famiglie", "tblFamiglieArticoli");
            }
            set {
                // A null assignment is ignored and leaves the current reference in place. A
                // non-null reference is handed to InitializeRelatedReference, which binds it to
                // this entity for this association.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblFamiglieArticoli>("localdb_installationModel.articoli_famiglie", "tblFamiglieArticoli", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "articoliinstallati_articoli", "tblArticoliInstallati")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<tblArticoliInstallati> tblArticoliInstallati {
            get {
                // Returns the EntityCollection for articoliinstallati_articoli.
                // tblArticoliInstallati.tblArticoli uses the same association name as a single
                // reference, so one tblArticoli can own many tblArticoliInstallati. Items are
                // added or removed on this collection rather than by replacing it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblArticoliInstallati>("localdb_installationModel.articoliinstallati_articoli", "tblArticoliInstallati");
            }
            set {
                // Null is ignored here as well. A non-null collection is bound with
                // InitializeRelatedCollection under the same association and role as the getter.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblArticoliInstallati>("localdb_installationModel.articoliinstallati_articoli", "tblArticoliInstallati", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "articolipratiche_articoli", "tblArticoliPratiche")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<tblArticoliPratiche> tblArticoliPratiche {
            get {
                // Same collection pattern, keyed on the articolipratiche_articoli association and
                // the tblArticoliPratiche role.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblArticoliPratiche>("localdb_installationModel.articolipratiche_articoli", "tblArticoliPratiche");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblArticoliPratiche>("localdb_installationModel.articolipratiche_articoli", "tblArticoliPratiche", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "versioniminimeswarticoli_articoli", "tblVersioniMinimeSWArticoli")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<tblVersioniMinimeSWArticoli> tblVersioniMinimeSWArticoli {
            get {
                // Same collection pattern for versioniminimeswarticoli_articoli. Its contents are
                // independent of the VersioneSWMinima string on this row.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblVersioniMinimeSWArticoli>("localdb_installationModel.versioniminimeswarticoli_articoli", "tblVersioniMinimeSWArticoli");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblVersioniMinimeSWArticoli>("localdb_installationModel.versioniminimeswarticoli_articoli", "tblVersioniMinimeSWArticoli", value);
                }
            }
        }
    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblTipologiePratica")]
    [SerializableAttribute()]
    [DataContractAttribute(IsReference=true)]
    public class tblTipologiePratica : EntityObject {
        /// <summary>
        /// This performs the same lookup as tblArticoli.GetTranslated, but here IDTraduzione is
        /// non-nullable and its setter rejects null. A row whose IDTraduzione was set through the
        /// property passes a non-null key, while a freshly constructed row that skipped it still
        /// holds null.
        /// </summary>
        public string GetTranslated(DaoFactory dao_factory) {
            return dao_factory.Traduzioni_LCID_GetDescriptionByLcidTraduzione(dao_factory.Lang, this.IDTraduzione);
        }
        /// <summary>
        /// Create a new tblTipologiePratica object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="iDTraduzione">Initial value of the IDTraduzione property.</param>
        public static tblTipologiePratica CreatetblTipologiePratica(byte id, string iDTraduzione) {
            // Both values go through their setters. A null iDTraduzione is refused by the
            // IDTraduzione setter before any object is returned, and an id of 0 matches the
            // default, so it raises no notification.
            return new tblTipologiePratica(){ID = id, IDTraduzione = iDTraduzione};
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public byte ID {
            get {
                return _ID;
            }
            set {
                // The key is a byte, so only 256 distinct values (0 to 255) fit. The same early
                // return as tblArticoli.ID applies.
                if (_ID == value) return;
                this.ReportPropertyChanging("ID");
                _ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ID");
            }
        }
        private byte _ID;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string Descrizione {
            get {
                return _Descrizione;
            }
            set {
                this.ReportPropertyChanging("Descrizione");
                // Nullable text, the same as Descrizione on tblArticoli.
                _Descrizione = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Descrizione");
            }
        }
        private string _Descrizione;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public string IDTraduzione {
            get {
                return _IDTraduzione;
            }
            set {
                this.ReportPropertyChanging("IDTraduzione");
                // false makes null invalid, matching IsNullable=false on the attribute.
                // ReportPropertyChanging runs first, so a rejected null raises the changing
                // notification without a matching changed one.
                _IDTraduzione = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("IDTraduzione");
            }
        }
        private string _IDTraduzione;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DataIns {
            get {
                return _DataIns;
            }
            set {
                this.ReportPropertyChanging("DataIns");
                // Pass-through nullable date that is set only by callers.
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
        public Nullable<global::System.DateTime> DataMod {
            get {
                return _DataMod;
            }
            set {
                this.ReportPropertyChanging("DataMod");
                // Same as DataIns: no equality check, with both notifications on every write.
                _DataMod = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DataMod");
            }
        }
        private Nullable<global::System.DateTime> _DataMod;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "pratiche_tipologiepratica", "tblPratiche")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<tblPratiche> tblPratiche {
            get {
                // Returns this type's tblPratiche through the pratiche_tipologiepratica
                // association. A null assignment to the property below is ignored.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblPratiche>("localdb_installationModel.pratiche_tipologiepratica", "tblPratiche");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblPratiche>("localdb_installationModel.pratiche_tipologiepratica", "tblPratiche", value);
                }
            }
        }
    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblStatiPratica")]
    [SerializableAttribute()]
    [DataContractAttribute(IsReference=true)]
    public class tblStatiPratica : EntityObject {
        public string GetTranslated(DaoFactory dao_factory) {
            // This is the same translated-text lookup as on tblTipologiePratica, with the
            // factory's Lang and this row's non-nullable IDTraduzione.
            return dao_factory.Traduzioni_LCID_GetDescriptionByLcidTraduzione(dao_factory.Lang, this.IDTraduzione);
        }
        /// <summary>
        /// Create a new tblStatiPratica object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="iDTraduzione">Initial value of the IDTraduzione property.</param>
        public static tblStatiPratica CreatetblStatiPratica(byte id, string iDTraduzione) {
            // Same construction rules as CreatetblTipologiePratica: the key is a byte, and a null
            // iDTraduzione is rejected by the setter.
            return new tblStatiPratica(){ID = id, IDTraduzione = iDTraduzione};
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public byte ID {
            get {
                return _ID;
            }
            set {
                // Equal-value guard on the byte key, so reassigning the current value raises no
                // notification.
                if (_ID == value) return;
                this.ReportPropertyChanging("ID");
                _ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ID");
            }
        }
        private byte _ID;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string Descrizione {
            get {
                return _Descrizione;
            }
            set {
                this.ReportPropertyChanging("Descrizione");
                // Nullable text; null is accepted.
                _Descrizione = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Descrizione");
            }
        }
        private string _Descrizione;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        public string IDTraduzione {
            get {
                return _IDTraduzione;
            }
            set {
                this.ReportPropertyChanging("IDTraduzione");
                // Null is rejected, and the changing notification has already been raised when the
                // check fails.
                _IDTraduzione = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("IDTraduzione");
            }
        }
        private string _IDTraduzione;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DataIns {
            get {
                return _DataIns;
            }
            set {
                this.ReportPropertyChanging("DataIns");
                // Pass-through nullable date.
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
        public Nullable<global::System.DateTime> DataMod {
            get {
                return _DataMod;
            }
            set {
                this.ReportPropertyChanging("DataMod");
                // Pass-through nullable date.
                _DataMod = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DataMod");
            }
        }
        private Nullable<global::System.DateTime> _DataMod;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "pratiche_statipratica", "tblPratiche")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<tblPratiche> tblPratiche {
            get {
                // Reaches tblPratiche through pratiche_statipratica, a different association from
                // the one tblTipologiePratica uses, so each collection reflects only its own link.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblPratiche>("localdb_installationModel.pratiche_statipratica", "tblPratiche");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblPratiche>("localdb_installationModel.pratiche_statipratica", "tblPratiche", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "storicostatipratiche_statipratica", "tblStoricoStatiPratica")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<tblStoricoStatiPratica> tblStoricoStatiPratica {
            get {
                // Collection for storicostatipratiche_statipratica, bound the same way as the
                // other collections. A null assignment is ignored.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblStoricoStatiPratica>("localdb_installationModel.storicostatipratiche_statipratica", "tblStoricoStatiPratica");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblStoricoStatiPratica>("localdb_installationModel.storicostatipratiche_statipratica", "tblStoricoStatiPratica", value);
                }
            }
        }
    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblArticoliInstallati")]
    [SerializableAttribute()]
    [DataContractAttribute(IsReference=true)]
    public class tblArticoliInstallati : EntityObject {
        /// <summary>
        /// These plain public fields carry no EdmScalarProperty or DataMember attribute. The model
        /// does not map them, data-contract serialization leaves them out, and writing them reports
        /// nothing to the tracker. They stay independent of the tblArticoli and tblPratiche
        /// references below.
        /// </summary>
        public short id_articolo;
        /// <summary>
        /// Same unattributed field pattern as id_articolo. Nothing in this class links it to
        /// tblPraticheReference.
        /// </summary>
        public int id_pratica;
        /// <summary>
        /// Create a new tblArticoliInstallati object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        public static tblArticoliInstallati CreatetblArticoliInstallati(int id) {
            // Only ID is set; NSerie, VersioneFW and both dates stay null until assigned, and no
            // relationships are attached.
            return new tblArticoliInstallati(){ID = id};
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string NSerie {
            get {
                return _NSerie;
            }
            set {
                this.ReportPropertyChanging("NSerie");
                // Nullable string, written with the usual changing-then-changed pair.
                _NSerie = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("NSerie");
            }
        }
        private string _NSerie;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DataIns {
            get {
                return _DataIns;
            }
            set {
                this.ReportPropertyChanging("DataIns");
                // Pass-through nullable date.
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
        public Nullable<global::System.DateTime> DataMod {
            get {
                return _DataMod;
            }
            set {
                this.ReportPropertyChanging("DataMod");
                // Pass-through nullable date.
                _DataMod = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DataMod");
            }
        }
        private Nullable<global::System.DateTime> _DataMod;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID {
            get {
                return _ID;
            }
            set {
                // The key is an int here, unlike the short and byte keys of the other types. The
                // same equal-value guard applies.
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
        public string VersioneFW {
            get {
                return _VersioneFW;
            }
            set {
                this.ReportPropertyChanging("VersioneFW");
                // Nullable string that is not compared with any version value on the related
                // tblArticoli in this class.
                _VersioneFW = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("VersioneFW");
            }
        }
        private string _VersioneFW;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "articoliinstallati_articoli", "tblArticoli")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public tblArticoli tblArticoli {
            get {
                // Single-entity end of articoliinstallati_articoli. It is the inverse of the
                // tblArticoli.tblArticoliInstallati collection because both use the same
                // association name.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblArticoli>("localdb_installationModel.articoliinstallati_articoli", "tblArticoli").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblArticoli>("localdb_installationModel.articoliinstallati_articoli", "tblArticoli").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblArticoli> tblArticoliReference {
            get {
                // The EntityReference for the tblArticoli end, exposing Load and EntityKey for
                // that link.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblArticoli>("localdb_installationModel.articoliinstallati_articoli", "tblArticoli");
            }
            set {
                // A null assignment is ignored. A non-null reference is bound under the same
                // association and role as the getter above.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblArticoli>("localdb_installationModel.articoliinstallati_articoli", "tblArticoli", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "articoliinstallati_pratiche", "tblPratiche")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public tblPratiche tblPratiche {
            get {
                // Single-entity end of articoliinstallati_pratiche. Value is null when the
                // reference holds no tblPratiche.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblPratiche>("localdb_installationModel.articoliinstallati_pratiche", "tblPratiche").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblPratiche>("localdb_installationModel.articoliinstallati_pratiche", "tblPratiche").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblPratiche> tblPraticheReference {
            get {
                // EntityReference for the tblPratiche end, hidden from designers by
                // Browsable(false).
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblPratiche>("localdb_installationModel.articoliinstallati_pratiche", "tblPratiche");
            }
            set {
                // A null assignment leaves the current reference unchanged.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblPratiche>("localdb_installationModel.articoliinstallati_pratiche", "tblPratiche", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "collaudi_articoliinstallati", "tblCollaudi")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<tblCollaudi> tblCollaudi {
            get {
                // Collection end of collaudi_articoliinstallati, whose inverse is
                // tblCollaudi.tblArticoliInstallati, so one installed row can own many
                // tblCollaudi.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblCollaudi>("localdb_installationModel.collaudi_articoliinstallati", "tblCollaudi");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblCollaudi>("localdb_installationModel.collaudi_articoliinstallati", "tblCollaudi", value);
                }
            }
        }
    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblCollaudi")]
    [SerializableAttribute()]
    [DataContractAttribute(IsReference=true)]
    public class tblCollaudi : EntityObject {
        /// <summary>
        /// This unattributed public field, like those in tblArticoliInstallati, is not mapped, not
        /// in the data contract and not change-tracked. It is independent of
        /// tblArticoliInstallatiReference.
        /// </summary>
        public int id_articolo_installato;
        /// <summary>
        /// Create a new tblCollaudi object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        public static tblCollaudi CreatetblCollaudi(int id) {
            // Only ID is set. Esito, Durata, Ordine, the dates and Descrizione stay null until
            // assigned.
            return new tblCollaudi(){ID = id};
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DataIns {
            get {
                return _DataIns;
            }
            set {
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
        public Nullable<byte> Esito {
            get {
                return _Esito;
            }
            set {
                this.ReportPropertyChanging("Esito");
                // Nullable byte: null or a value from 0 to 255. SetValidValue passes it through
                // unchanged.
                _Esito = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Esito");
            }
        }
        private Nullable<byte> _Esito;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<int> Durata {
            get {
                return _Durata;
            }
            set {
                this.ReportPropertyChanging("Durata");
                // Nullable int, passed through unchanged. This class applies no range check.
                _Durata = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Durata");
            }
        }
        private Nullable<int> _Durata;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string Descrizione {
            get {
                return _Descrizione;
            }
            set {
                this.ReportPropertyChanging("Descrizione");
                // Nullable text; null is accepted.
                _Descrizione = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Descrizione");
            }
        }
        private string _Descrizione;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<byte> Ordine {
            get {
                return _Ordine;
            }
            set {
                this.ReportPropertyChanging("Ordine");
                // Nullable byte: larger numbers cannot be stored, and an int of 300 needs an
                // explicit cast, which in an unchecked context wraps to 300 - 256 = 44.
                _Ordine = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Ordine");
            }
        }
        private Nullable<byte> _Ordine;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DataMod {
            get {
                return _DataMod;
            }
            set {
                this.ReportPropertyChanging("DataMod");
                // Pass-through nullable date, written only by callers.
                _DataMod = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DataMod");
            }
        }
        private Nullable<global::System.DateTime> _DataMod;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID {
            get {
                return _ID;
            }
            set {
                // Equal-value guard on the int key; a changed value is reported before and after
                // the write.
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
        [EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "collaudi_articoliinstallati", "tblArticoliInstallati")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public tblArticoliInstallati tblArticoliInstallati {
            get {
                // Single-entity end of collaudi_articoliinstallati. Setting it goes through the
                // relationship manager, not id_articolo_installato.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblArticoliInstallati>("localdb_installationModel.collaudi_articoliinstallati", "tblArticoliInstallati").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblArticoliInstallati>("localdb_installationModel.collaudi_articoliinstallati", "tblArticoliInstallati").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblArticoliInstallati> tblArticoliInstallatiReference {
            get {
                // EntityReference for the tblArticoliInstallati end, exposing Load and EntityKey.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblArticoliInstallati>("localdb_installationModel.collaudi_articoliinstallati", "tblArticoliInstallati");
            }
            set {
                // A null assignment is ignored. A non-null reference is bound with
                // InitializeRelatedReference under the same association and role.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblArticoliInstallati>("localdb_installationModel.collaudi_articoliinstallati", "tblArticoliInstallati", value);
                }
            }
        }
    }
}
