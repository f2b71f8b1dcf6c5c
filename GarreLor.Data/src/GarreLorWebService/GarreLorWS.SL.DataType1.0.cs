namespace GarreLor.GarreLorWebService {
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tmdproject.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SistemiPratiche : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int iDField;
        
        private string sistemaField;
        
        private string impiantoField;
        
        private string varianteField;
        
        private string cP5Field;
        
        private string fLAG_INITField;
        
        private string cFG_ErroriField;
        
        private string cFG_TimingField;
        
        private string delayField;
        
        private string batchField;
        
        private string dIA_TimingField;
        
        private int iDVersioneDiagnosiField;
        
        private string versioneDiagnosiField;
        
        private StatiParametri[] statiParametriField;

        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Sistema {
            get {
                return this.sistemaField;
            }
            set {
                this.sistemaField = value;
                this.RaisePropertyChanged("Sistema");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Impianto {
            get {
                return this.impiantoField;
            }
            set {
                this.impiantoField = value;
                this.RaisePropertyChanged("Impianto");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Variante {
            get {
                return this.varianteField;
            }
            set {
                this.varianteField = value;
                this.RaisePropertyChanged("Variante");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string CP5 {
            get {
                return this.cP5Field;
            }
            set {
                this.cP5Field = value;
                this.RaisePropertyChanged("CP5");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string FLAG_INIT {
            get {
                return this.fLAG_INITField;
            }
            set {
                this.fLAG_INITField = value;
                this.RaisePropertyChanged("FLAG_INIT");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string CFG_Errori {
            get {
                return this.cFG_ErroriField;
            }
            set {
                this.cFG_ErroriField = value;
                this.RaisePropertyChanged("CFG_Errori");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string CFG_Timing {
            get {
                return this.cFG_TimingField;
            }
            set {
                this.cFG_TimingField = value;
                this.RaisePropertyChanged("CFG_Timing");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string Delay {
            get {
                return this.delayField;
            }
            set {
                this.delayField = value;
                this.RaisePropertyChanged("Delay");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string Batch {
            get {
                return this.batchField;
            }
            set {
                this.batchField = value;
                this.RaisePropertyChanged("Batch");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string DIA_Timing {
            get {
                return this.dIA_TimingField;
            }
            set {
                this.dIA_TimingField = value;
                this.RaisePropertyChanged("DIA_Timing");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public int IDVersioneDiagnosi {
            get {
                return this.iDVersioneDiagnosiField;
            }
            set {
                this.iDVersioneDiagnosiField = value;
                this.RaisePropertyChanged("IDVersioneDiagnosi");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string VersioneDiagnosi {
            get {
                return this.versioneDiagnosiField;
            }
            set {
                this.versioneDiagnosiField = value;
                this.RaisePropertyChanged("VersioneDiagnosi");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayAttribute(Order=13)]
        public StatiParametri[] StatiParametri {
            get {
                return this.statiParametriField;
            }
            set {
                this.statiParametriField = value;
                this.RaisePropertyChanged("StatiParametri");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tmdproject.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ArticoliPratiche : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int iDField;
        
        private short iDArticoloField;
        
        private short quantitaField;
        
        private string nSerieField;
        
        private string mACAddressField;

        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public short IDArticolo {
            get {
                return this.iDArticoloField;
            }
            set {
                this.iDArticoloField = value;
                this.RaisePropertyChanged("IDArticolo");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public short Quantita {
            get {
                return this.quantitaField;
            }
            set {
                this.quantitaField = value;
                this.RaisePropertyChanged("Quantita");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string NSerie {
            get {
                return this.nSerieField;
            }
            set {
                this.nSerieField = value;
                this.RaisePropertyChanged("NSerie");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string MACAddress {
            get {
                return this.mACAddressField;
            }
            set {
                this.mACAddressField = value;
                this.RaisePropertyChanged("MACAddress");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tmdproject.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Pratica : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int iDField;
        
        private string numeroPraticaField;
        
        private string codicePraticaField;
        
        private string numeroOrdineField;
        
        private string codicePacchettoOrdineField;
        
        private System.DateTime dataInsField;
        
        private System.DateTime dataModField;
        
        private System.DateTime dataAutorizzazionePraticaField;
        
        private System.DateTime dataScadenzaPraticaField;
        
        private System.DateTime dataFineCollaudoField;
        
        private string descrizioneClienteField;
        
        private string targaField;
        
        private string telaioField;
        
        private byte iDTipologiaPraticaField;
        
        private byte iDStatoPraticaField;
        
        private string coloreVeicoloField;
        
        private int iDCategoriaField;
        
        private string descCategoriaField;
        
        private int iDMarcaField;
        
        private string descMarcaField;
        
        private int iDModelloField;
        
        private string descModelloField;
        
        private int iDMotorizzazioneField;
        
        private string descMotorizzazioneField;
        
        private int iDCodiceVeicoloField;
        
        private string descCodiceVeicoloField;
        
        private int iDLineaField;
        
        private string descLineaField;
        
        private int iDPeriodoField;
        
        private string descPeriodoField;
        
        private string templateConfigurazioneParzialeField;
        
        private string templateConfigurazioneTBUSInputField;
        
        private string documentazioneInstallazioneField;
        
        private byte iDVersioneSWField;
        
        private byte sNSbloccatiField;
        
        private byte targaBloccataField;
        
        private byte datiConsumiInseribiliField;
        
        private byte richiestaOdometroField;
        
        private ArticoliPratiche[] articoliPraticaField;
        
        private SistemiPratiche[] sistemiField;

        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string NumeroPratica {
            get {
                return this.numeroPraticaField;
            }
            set {
                this.numeroPraticaField = value;
                this.RaisePropertyChanged("NumeroPratica");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CodicePratica {
            get {
                return this.codicePraticaField;
            }
            set {
                this.codicePraticaField = value;
                this.RaisePropertyChanged("CodicePratica");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string NumeroOrdine {
            get {
                return this.numeroOrdineField;
            }
            set {
                this.numeroOrdineField = value;
                this.RaisePropertyChanged("NumeroOrdine");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string CodicePacchettoOrdine {
            get {
                return this.codicePacchettoOrdineField;
            }
            set {
                this.codicePacchettoOrdineField = value;
                this.RaisePropertyChanged("CodicePacchettoOrdine");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime DataIns {
            get {
                return this.dataInsField;
            }
            set {
                this.dataInsField = value;
                this.RaisePropertyChanged("DataIns");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime DataMod {
            get {
                return this.dataModField;
            }
            set {
                this.dataModField = value;
                this.RaisePropertyChanged("DataMod");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public System.DateTime DataAutorizzazionePratica {
            get {
                return this.dataAutorizzazionePraticaField;
            }
            set {
                this.dataAutorizzazionePraticaField = value;
                this.RaisePropertyChanged("DataAutorizzazionePratica");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public System.DateTime DataScadenzaPratica {
            get {
                return this.dataScadenzaPraticaField;
            }
            set {
                this.dataScadenzaPraticaField = value;
                this.RaisePropertyChanged("DataScadenzaPratica");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public System.DateTime DataFineCollaudo {
            get {
                return this.dataFineCollaudoField;
            }
            set {
                this.dataFineCollaudoField = value;
                this.RaisePropertyChanged("DataFineCollaudo");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string DescrizioneCliente {
            get {
                return this.descrizioneClienteField;
            }
            set {
                this.descrizioneClienteField = value;
                this.RaisePropertyChanged("DescrizioneCliente");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string Targa {
            get {
                return this.targaField;
            }
            set {
                this.targaField = value;
                this.RaisePropertyChanged("Targa");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string Telaio {
            get {
                return this.telaioField;
            }
            set {
                this.telaioField = value;
                this.RaisePropertyChanged("Telaio");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public byte IDTipologiaPratica {
            get {
                return this.iDTipologiaPraticaField;
            }
            set {
                this.iDTipologiaPraticaField = value;
                this.RaisePropertyChanged("IDTipologiaPratica");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public byte IDStatoPratica {
            get {
                return this.iDStatoPraticaField;
            }
            set {
                this.iDStatoPraticaField = value;
                this.RaisePropertyChanged("IDStatoPratica");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string ColoreVeicolo {
            get {
                return this.coloreVeicoloField;
            }
            set {
                this.coloreVeicoloField = value;
                this.RaisePropertyChanged("ColoreVeicolo");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public int IDCategoria {
            get {
                return this.iDCategoriaField;
            }
            set {
                this.iDCategoriaField = value;
                this.RaisePropertyChanged("IDCategoria");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string DescCategoria {
            get {
                return this.descCategoriaField;
            }
            set {
                this.descCategoriaField = value;
                this.RaisePropertyChanged("DescCategoria");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public int IDMarca {
            get {
                return this.iDMarcaField;
            }
            set {
                this.iDMarcaField = value;
                this.RaisePropertyChanged("IDMarca");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string DescMarca {
            get {
                return this.descMarcaField;
            }
            set {
                this.descMarcaField = value;
                this.RaisePropertyChanged("DescMarca");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public int IDModello {
            get {
                return this.iDModelloField;
            }
            set {
                this.iDModelloField = value;
                this.RaisePropertyChanged("IDModello");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string DescModello {
            get {
                return this.descModelloField;
            }
            set {
                this.descModelloField = value;
                this.RaisePropertyChanged("DescModello");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public int IDMotorizzazione {
            get {
                return this.iDMotorizzazioneField;
            }
            set {
                this.iDMotorizzazioneField = value;
                this.RaisePropertyChanged("IDMotorizzazione");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string DescMotorizzazione {
            get {
                return this.descMotorizzazioneField;
            }
            set {
                this.descMotorizzazioneField = value;
                this.RaisePropertyChanged("DescMotorizzazione");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public int IDCodiceVeicolo {
            get {
                return this.iDCodiceVeicoloField;
            }
            set {
                this.iDCodiceVeicoloField = value;
                this.RaisePropertyChanged("IDCodiceVeicolo");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string DescCodiceVeicolo {
            get {
                return this.descCodiceVeicoloField;
            }
            set {
                this.descCodiceVeicoloField = value;
                this.RaisePropertyChanged("DescCodiceVeicolo");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public int IDLinea {
            get {
                return this.iDLineaField;
            }
            set {
                this.iDLineaField = value;
                this.RaisePropertyChanged("IDLinea");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public string DescLinea {
            get {
                return this.descLineaField;
            }
            set {
                this.descLineaField = value;
                this.RaisePropertyChanged("DescLinea");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public int IDPeriodo {
            get {
                return this.iDPeriodoField;
            }
            set {
                this.iDPeriodoField = value;
                this.RaisePropertyChanged("IDPeriodo");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public string DescPeriodo {
            get {
                return this.descPeriodoField;
            }
            set {
                this.descPeriodoField = value;
                this.RaisePropertyChanged("DescPeriodo");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public string TemplateConfigurazioneParziale {
            get {
                return this.templateConfigurazioneParzialeField;
            }
            set {
                this.templateConfigurazioneParzialeField = value;
                this.RaisePropertyChanged("TemplateConfigurazioneParziale");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public string TemplateConfigurazioneTBUSInput {
            get {
                return this.templateConfigurazioneTBUSInputField;
            }
            set {
                this.templateConfigurazioneTBUSInputField = value;
                this.RaisePropertyChanged("TemplateConfigurazioneTBUSInput");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public string DocumentazioneInstallazione {
            get {
                return this.documentazioneInstallazioneField;
            }
            set {
                this.documentazioneInstallazioneField = value;
                this.RaisePropertyChanged("DocumentazioneInstallazione");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public byte IDVersioneSW {
            get {
                return this.iDVersioneSWField;
            }
            set {
                this.iDVersioneSWField = value;
                this.RaisePropertyChanged("IDVersioneSW");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public byte SNSbloccati {
            get {
                return this.sNSbloccatiField;
            }
            set {
                this.sNSbloccatiField = value;
                this.RaisePropertyChanged("SNSbloccati");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public byte TargaBloccata {
            get {
                return this.targaBloccataField;
            }
            set {
                this.targaBloccataField = value;
                this.RaisePropertyChanged("TargaBloccata");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public byte DatiConsumiInseribili {
            get {
                return this.datiConsumiInseribiliField;
            }
            set {
                this.datiConsumiInseribiliField = value;
                this.RaisePropertyChanged("DatiConsumiInseribili");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public byte RichiestaOdometro {
            get {
                return this.richiestaOdometroField;
            }
            set {
                this.richiestaOdometroField = value;
                this.RaisePropertyChanged("RichiestaOdometro");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayAttribute(Order=38)]
        public ArticoliPratiche[] ArticoliPratica {
            get {
                return this.articoliPraticaField;
            }
            set {
                this.articoliPraticaField = value;
                this.RaisePropertyChanged("ArticoliPratica");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayAttribute(Order=39)]
        public SistemiPratiche[] Sistemi {
            get {
                return this.sistemiField;
            }
            set {
                this.sistemiField = value;
                this.RaisePropertyChanged("Sistemi");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tmdproject.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetUserDataResponseDto : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string nominativoField;
        
        private string userNameField;
        
        private string passwordField;
        
        private string eMailField;
        
        private string telefonoField;
        
        private string errorDescriptionField;
        
        private bool responseStateField;

        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Nominativo {
            get {
                return this.nominativoField;
            }
            set {
                this.nominativoField = value;
                this.RaisePropertyChanged("Nominativo");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
                this.RaisePropertyChanged("UserName");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
                this.RaisePropertyChanged("Password");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string EMail {
            get {
                return this.eMailField;
            }
            set {
                this.eMailField = value;
                this.RaisePropertyChanged("EMail");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Telefono {
            get {
                return this.telefonoField;
            }
            set {
                this.telefonoField = value;
                this.RaisePropertyChanged("Telefono");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string ErrorDescription {
            get {
                return this.errorDescriptionField;
            }
            set {
                this.errorDescriptionField = value;
                this.RaisePropertyChanged("ErrorDescription");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool ResponseState {
            get {
                return this.responseStateField;
            }
            set {
                this.responseStateField = value;
                this.RaisePropertyChanged("ResponseState");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tmdproject.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetUserDataRequestDto : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int iDField;
        
        private string userNameField;

        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
                this.RaisePropertyChanged("UserName");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tmdproject.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ChangeUserPasswordResponseDto : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string new_PasswordField;
        
        private string errorDescriptionField;
        
        private bool responseStateField;

        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string New_Password {
            get {
                return this.new_PasswordField;
            }
            set {
                this.new_PasswordField = value;
                this.RaisePropertyChanged("New_Password");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ErrorDescription {
            get {
                return this.errorDescriptionField;
            }
            set {
                this.errorDescriptionField = value;
                this.RaisePropertyChanged("ErrorDescription");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool ResponseState {
            get {
                return this.responseStateField;
            }
            set {
                this.responseStateField = value;
                this.RaisePropertyChanged("ResponseState");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tmdproject.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ChangeUserPasswordRequestDto : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string new_PasswordField;

        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string New_Password {
            get {
                return this.new_PasswordField;
            }
            set {
                this.new_PasswordField = value;
                this.RaisePropertyChanged("New_Password");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tmdproject.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UserConfiguration : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int iDField;
        
        private string descriptionField;
        
        private string userNameField;
        
        private string eMailField;
        
        private string telephoneField;

        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
                this.RaisePropertyChanged("UserName");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string EMail {
            get {
                return this.eMailField;
            }
            set {
                this.eMailField = value;
                this.RaisePropertyChanged("EMail");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Telephone {
            get {
                return this.telephoneField;
            }
            set {
                this.telephoneField = value;
                this.RaisePropertyChanged("Telephone");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
