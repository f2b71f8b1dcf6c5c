namespace GarreLor.GarreLorWebService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vehicleservice.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class PraticaCompletata : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int idField;
        
        private string codicePraticaField;
        
        private System.DateTime dataInsField;
        
        private System.DateTime dataModField;
        
        private System.DateTime dataFineCollaudoField;
        
        private string targaField;
        
        private string telaioField;
        
        private float accGXField;
        
        private float accGYField;
        
        private float accGZField;
        
        private short accAsseInvalidoField;
        
        private int odometroField;
        
        private short posInstXField;
        
        private short posInstYField;
        
        private short posInstGPSXField;
        
        private short posInstGPSYField;
        
        private int capacitaSerbatoioField;
        
        private byte iDAngoloInstallazioneField;
        
        private int iDEsitoField;
        
        private string descrizioneEsitoField;
        
        private string noteCollaudoField;
        
        private string descrizioneInstallazioneField;
        
        private string templateConfigurazioneCompletoField;
        
        private string templateConfigurazioneTBUSOutputField;
        
        private byte iDTipoCarburanteField;
        
        private float consumoUrbanoField;
        
        private float consumoExtraurbanoField;
        
        private float consumoMistoField;
        
        private ArticoliInstallati[] articoliInstallatiField;
        
        private SistemiPraticheCompletati[] sistemiField;
        
        private byte[] pDF_ContentField;
        
        private string pDF_Content_NameField;
        
        private string pDF_Content_MD5Field;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string CodicePratica {
            get {
                return this.codicePraticaField;
            }
            set {
                this.codicePraticaField = value;
                this.RaisePropertyChanged("CodicePratica");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime DataIns {
            get {
                return this.dataInsField;
            }
            set {
                this.dataInsField = value;
                this.RaisePropertyChanged("DataIns");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime DataMod {
            get {
                return this.dataModField;
            }
            set {
                this.dataModField = value;
                this.RaisePropertyChanged("DataMod");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime DataFineCollaudo {
            get {
                return this.dataFineCollaudoField;
            }
            set {
                this.dataFineCollaudoField = value;
                this.RaisePropertyChanged("DataFineCollaudo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Targa {
            get {
                return this.targaField;
            }
            set {
                this.targaField = value;
                this.RaisePropertyChanged("Targa");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Telaio {
            get {
                return this.telaioField;
            }
            set {
                this.telaioField = value;
                this.RaisePropertyChanged("Telaio");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public float AccGX {
            get {
                return this.accGXField;
            }
            set {
                this.accGXField = value;
                this.RaisePropertyChanged("AccGX");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public float AccGY {
            get {
                return this.accGYField;
            }
            set {
                this.accGYField = value;
                this.RaisePropertyChanged("AccGY");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public float AccGZ {
            get {
                return this.accGZField;
            }
            set {
                this.accGZField = value;
                this.RaisePropertyChanged("AccGZ");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public short AccAsseInvalido {
            get {
                return this.accAsseInvalidoField;
            }
            set {
                this.accAsseInvalidoField = value;
                this.RaisePropertyChanged("AccAsseInvalido");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public int Odometro {
            get {
                return this.odometroField;
            }
            set {
                this.odometroField = value;
                this.RaisePropertyChanged("Odometro");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public short PosInstX {
            get {
                return this.posInstXField;
            }
            set {
                this.posInstXField = value;
                this.RaisePropertyChanged("PosInstX");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public short PosInstY {
            get {
                return this.posInstYField;
            }
            set {
                this.posInstYField = value;
                this.RaisePropertyChanged("PosInstY");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public short PosInstGPSX {
            get {
                return this.posInstGPSXField;
            }
            set {
                this.posInstGPSXField = value;
                this.RaisePropertyChanged("PosInstGPSX");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public short PosInstGPSY {
            get {
                return this.posInstGPSYField;
            }
            set {
                this.posInstGPSYField = value;
                this.RaisePropertyChanged("PosInstGPSY");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public int CapacitaSerbatoio {
            get {
                return this.capacitaSerbatoioField;
            }
            set {
                this.capacitaSerbatoioField = value;
                this.RaisePropertyChanged("CapacitaSerbatoio");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public byte IDAngoloInstallazione {
            get {
                return this.iDAngoloInstallazioneField;
            }
            set {
                this.iDAngoloInstallazioneField = value;
                this.RaisePropertyChanged("IDAngoloInstallazione");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public int IDEsito {
            get {
                return this.iDEsitoField;
            }
            set {
                this.iDEsitoField = value;
                this.RaisePropertyChanged("IDEsito");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string DescrizioneEsito {
            get {
                return this.descrizioneEsitoField;
            }
            set {
                this.descrizioneEsitoField = value;
                this.RaisePropertyChanged("DescrizioneEsito");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string NoteCollaudo {
            get {
                return this.noteCollaudoField;
            }
            set {
                this.noteCollaudoField = value;
                this.RaisePropertyChanged("NoteCollaudo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string DescrizioneInstallazione {
            get {
                return this.descrizioneInstallazioneField;
            }
            set {
                this.descrizioneInstallazioneField = value;
                this.RaisePropertyChanged("DescrizioneInstallazione");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string TemplateConfigurazioneCompleto {
            get {
                return this.templateConfigurazioneCompletoField;
            }
            set {
                this.templateConfigurazioneCompletoField = value;
                this.RaisePropertyChanged("TemplateConfigurazioneCompleto");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string TemplateConfigurazioneTBUSOutput {
            get {
                return this.templateConfigurazioneTBUSOutputField;
            }
            set {
                this.templateConfigurazioneTBUSOutputField = value;
                this.RaisePropertyChanged("TemplateConfigurazioneTBUSOutput");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public byte IDTipoCarburante {
            get {
                return this.iDTipoCarburanteField;
            }
            set {
                this.iDTipoCarburanteField = value;
                this.RaisePropertyChanged("IDTipoCarburante");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public float ConsumoUrbano {
            get {
                return this.consumoUrbanoField;
            }
            set {
                this.consumoUrbanoField = value;
                this.RaisePropertyChanged("ConsumoUrbano");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public float ConsumoExtraurbano {
            get {
                return this.consumoExtraurbanoField;
            }
            set {
                this.consumoExtraurbanoField = value;
                this.RaisePropertyChanged("ConsumoExtraurbano");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public float ConsumoMisto {
            get {
                return this.consumoMistoField;
            }
            set {
                this.consumoMistoField = value;
                this.RaisePropertyChanged("ConsumoMisto");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=28)]
        public ArticoliInstallati[] ArticoliInstallati {
            get {
                return this.articoliInstallatiField;
            }
            set {
                this.articoliInstallatiField = value;
                this.RaisePropertyChanged("ArticoliInstallati");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=29)]
        public SistemiPraticheCompletati[] Sistemi {
            get {
                return this.sistemiField;
            }
            set {
                this.sistemiField = value;
                this.RaisePropertyChanged("Sistemi");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=30)]
        public byte[] PDF_Content {
            get {
                return this.pDF_ContentField;
            }
            set {
                this.pDF_ContentField = value;
                this.RaisePropertyChanged("PDF_Content");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public string PDF_Content_Name {
            get {
                return this.pDF_Content_NameField;
            }
            set {
                this.pDF_Content_NameField = value;
                this.RaisePropertyChanged("PDF_Content_Name");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public string PDF_Content_MD5 {
            get {
                return this.pDF_Content_MD5Field;
            }
            set {
                this.pDF_Content_MD5Field = value;
                this.RaisePropertyChanged("PDF_Content_MD5");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.PropertyChangedEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.PropertyChangedEvent, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vehicleservice.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class DocumentiResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string nome_FileField;
        
        private string cartella_CategoriaField;
        
        private string cartella_MarcaField;
        
        private byte[] file_contentField;
        
        private byte sistemaUpdateStatusField;
        
        private string md5Field;
        
        private bool operationResultField;
        
        private string errorDescriptionField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Nome_File {
            get {
                return this.nome_FileField;
            }
            set {
                this.nome_FileField = value;
                this.RaisePropertyChanged("Nome_File");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Cartella_Categoria {
            get {
                return this.cartella_CategoriaField;
            }
            set {
                this.cartella_CategoriaField = value;
                this.RaisePropertyChanged("Cartella_Categoria");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Cartella_Marca {
            get {
                return this.cartella_MarcaField;
            }
            set {
                this.cartella_MarcaField = value;
                this.RaisePropertyChanged("Cartella_Marca");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=3)]
        public byte[] file_content {
            get {
                return this.file_contentField;
            }
            set {
                this.file_contentField = value;
                this.RaisePropertyChanged("file_content");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public byte SistemaUpdateStatus {
            get {
                return this.sistemaUpdateStatusField;
            }
            set {
                this.sistemaUpdateStatusField = value;
                this.RaisePropertyChanged("SistemaUpdateStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string md5 {
            get {
                return this.md5Field;
            }
            set {
                this.md5Field = value;
                this.RaisePropertyChanged("md5");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
                this.RaisePropertyChanged("OperationResult");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string ErrorDescription {
            get {
                return this.errorDescriptionField;
            }
            set {
                this.errorDescriptionField = value;
                this.RaisePropertyChanged("ErrorDescription");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.PropertyChangedEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.PropertyChangedEvent, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vehicleservice.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class DocumentiRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string nome_FileField;
        
        private string cartella_CategoriaField;
        
        private string cartella_MarcaField;
        
        private string md5Field;
        
        private bool iS_Documento_InstallazioneField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Nome_File {
            get {
                return this.nome_FileField;
            }
            set {
                this.nome_FileField = value;
                this.RaisePropertyChanged("Nome_File");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Cartella_Categoria {
            get {
                return this.cartella_CategoriaField;
            }
            set {
                this.cartella_CategoriaField = value;
                this.RaisePropertyChanged("Cartella_Categoria");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Cartella_Marca {
            get {
                return this.cartella_MarcaField;
            }
            set {
                this.cartella_MarcaField = value;
                this.RaisePropertyChanged("Cartella_Marca");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string md5 {
            get {
                return this.md5Field;
            }
            set {
                this.md5Field = value;
                this.RaisePropertyChanged("md5");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool IS_Documento_Installazione {
            get {
                return this.iS_Documento_InstallazioneField;
            }
            set {
                this.iS_Documento_InstallazioneField = value;
                this.RaisePropertyChanged("IS_Documento_Installazione");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.PropertyChangedEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.PropertyChangedEvent, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vehicleservice.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class FileSistemaResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string sistemaField;
        
        private string versioneDiagnosiField;
        
        private int iDVersioneDiagnosiField;
        
        private byte[] file_contentField;
        
        private byte sistemaUpdateStatusField;
        
        private string md5Field;
        
        private bool operationResultField;
        
        private string errorDescriptionField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Sistema {
            get {
                return this.sistemaField;
            }
            set {
                this.sistemaField = value;
                this.RaisePropertyChanged("Sistema");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string VersioneDiagnosi {
            get {
                return this.versioneDiagnosiField;
            }
            set {
                this.versioneDiagnosiField = value;
                this.RaisePropertyChanged("VersioneDiagnosi");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int IDVersioneDiagnosi {
            get {
                return this.iDVersioneDiagnosiField;
            }
            set {
                this.iDVersioneDiagnosiField = value;
                this.RaisePropertyChanged("IDVersioneDiagnosi");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=3)]
        public byte[] file_content {
            get {
                return this.file_contentField;
            }
            set {
                this.file_contentField = value;
                this.RaisePropertyChanged("file_content");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public byte SistemaUpdateStatus {
            get {
                return this.sistemaUpdateStatusField;
            }
            set {
                this.sistemaUpdateStatusField = value;
                this.RaisePropertyChanged("SistemaUpdateStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string md5 {
            get {
                return this.md5Field;
            }
            set {
                this.md5Field = value;
                this.RaisePropertyChanged("md5");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
                this.RaisePropertyChanged("OperationResult");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string ErrorDescription {
            get {
                return this.errorDescriptionField;
            }
            set {
                this.errorDescriptionField = value;
                this.RaisePropertyChanged("ErrorDescription");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.PropertyChangedEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.PropertyChangedEvent, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vehicleservice.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class FileSistemaRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string sistemaField;
        
        private string versioneDiagnosiField;
        
        private int iDVersioneDiagnosiField;
        
        private string md5Field;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Sistema {
            get {
                return this.sistemaField;
            }
            set {
                this.sistemaField = value;
                this.RaisePropertyChanged("Sistema");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string VersioneDiagnosi {
            get {
                return this.versioneDiagnosiField;
            }
            set {
                this.versioneDiagnosiField = value;
                this.RaisePropertyChanged("VersioneDiagnosi");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int IDVersioneDiagnosi {
            get {
                return this.iDVersioneDiagnosiField;
            }
            set {
                this.iDVersioneDiagnosiField = value;
                this.RaisePropertyChanged("IDVersioneDiagnosi");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string md5 {
            get {
                return this.md5Field;
            }
            set {
                this.md5Field = value;
                this.RaisePropertyChanged("md5");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.PropertyChangedEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.PropertyChangedEvent, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vehicleservice.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class ResultGetPraticheAperteNum : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool operationResultField;
        
        private int numPraticheAutorizzateField;
        
        private int numPraticheAperteField;
        
        private int numPraticheAnnullateField;
        
        private int numPraticheChiuseField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
                this.RaisePropertyChanged("OperationResult");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int NumPraticheAutorizzate {
            get {
                return this.numPraticheAutorizzateField;
            }
            set {
                this.numPraticheAutorizzateField = value;
                this.RaisePropertyChanged("NumPraticheAutorizzate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int NumPraticheAperte {
            get {
                return this.numPraticheAperteField;
            }
            set {
                this.numPraticheAperteField = value;
                this.RaisePropertyChanged("NumPraticheAperte");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int NumPraticheAnnullate {
            get {
                return this.numPraticheAnnullateField;
            }
            set {
                this.numPraticheAnnullateField = value;
                this.RaisePropertyChanged("NumPraticheAnnullate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int NumPraticheChiuse {
            get {
                return this.numPraticheChiuseField;
            }
            set {
                this.numPraticheChiuseField = value;
                this.RaisePropertyChanged("NumPraticheChiuse");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.PropertyChangedEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.PropertyChangedEvent, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vehicleservice.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class StatiParametri : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int idField;
        
        private int iDVoceField;
        
        private byte tipoField;
        
        private string lowField;
        
        private string hiField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int IDVoce {
            get {
                return this.iDVoceField;
            }
            set {
                this.iDVoceField = value;
                this.RaisePropertyChanged("IDVoce");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public byte Tipo {
            get {
                return this.tipoField;
            }
            set {
                this.tipoField = value;
                this.RaisePropertyChanged("Tipo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Low {
            get {
                return this.lowField;
            }
            set {
                this.lowField = value;
                this.RaisePropertyChanged("Low");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Hi {
            get {
                return this.hiField;
            }
            set {
                this.hiField = value;
                this.RaisePropertyChanged("Hi");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.PropertyChangedEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.PropertyChangedEvent, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
