namespace GarreLor.GarreLorWebService {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class ReturnOperationStatus : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int iDStateField;
        
        private bool stateField;
        
        private string noteField;
        
        private string serverDateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int IDState {
            get {
                return this.iDStateField;
            }
            set {
                this.iDStateField = value;
                this.RaisePropertyChanged("IDState");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
                this.RaisePropertyChanged("State");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
                this.RaisePropertyChanged("Note");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ServerDate {
            get {
                return this.serverDateField;
            }
            set {
                this.serverDateField = value;
                this.RaisePropertyChanged("ServerDate");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class SendFileRequestDto : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int iDInstallatoreField;
        
        private string file_NameField;
        
        private byte[] file_ContentField;
        
        private string file_Content_MD5Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int IDInstallatore {
            get {
                return this.iDInstallatoreField;
            }
            set {
                this.iDInstallatoreField = value;
                this.RaisePropertyChanged("IDInstallatore");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string File_Name {
            get {
                return this.file_NameField;
            }
            set {
                this.file_NameField = value;
                this.RaisePropertyChanged("File_Name");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=2)]
        public byte[] File_Content {
            get {
                return this.file_ContentField;
            }
            set {
                this.file_ContentField = value;
                this.RaisePropertyChanged("File_Content");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string File_Content_MD5 {
            get {
                return this.file_Content_MD5Field;
            }
            set {
                this.file_Content_MD5Field = value;
                this.RaisePropertyChanged("File_Content_MD5");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class SendFileResponseDto : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool responseStateField;
        
        private string errorDescriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool ResponseState {
            get {
                return this.responseStateField;
            }
            set {
                this.responseStateField = value;
                this.RaisePropertyChanged("ResponseState");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ErrorDescription {
            get {
                return this.errorDescriptionField;
            }
            set {
                this.errorDescriptionField = value;
                this.RaisePropertyChanged("ErrorDescription");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class LCID : object, System.ComponentModel.INotifyPropertyChanged {
        
        private short iDField;
        
        private string linguaField;
        
        private string descrizioneField;
        
        private string cultureInfoField;
        
        private System.DateTime dataInsField;
        
        private System.DateTime dataModField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public short ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Lingua {
            get {
                return this.linguaField;
            }
            set {
                this.linguaField = value;
                this.RaisePropertyChanged("Lingua");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Descrizione {
            get {
                return this.descrizioneField;
            }
            set {
                this.descrizioneField = value;
                this.RaisePropertyChanged("Descrizione");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string CultureInfo {
            get {
                return this.cultureInfoField;
            }
            set {
                this.cultureInfoField = value;
                this.RaisePropertyChanged("CultureInfo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime DataMod {
            get {
                return this.dataModField;
            }
            set {
                this.dataModField = value;
                this.RaisePropertyChanged("DataMod");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class VersioniDiagnosi : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int iDField;
        
        private string descrizioneField;
        
        private string pathField;
        
        private string urlField;
        
        private string utenteField;
        
        private string passwordField;
        
        private System.DateTime dataInsField;
        
        private System.DateTime dataModField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Descrizione {
            get {
                return this.descrizioneField;
            }
            set {
                this.descrizioneField = value;
                this.RaisePropertyChanged("Descrizione");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
                this.RaisePropertyChanged("Path");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
                this.RaisePropertyChanged("Url");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Utente {
            get {
                return this.utenteField;
            }
            set {
                this.utenteField = value;
                this.RaisePropertyChanged("Utente");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public System.DateTime DataMod {
            get {
                return this.dataModField;
            }
            set {
                this.dataModField = value;
                this.RaisePropertyChanged("DataMod");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class Traduzione : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string iDField;
        
        private string descrizioneField;
        
        private System.DateTime dataInsField;
        
        private System.DateTime dataModField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Descrizione {
            get {
                return this.descrizioneField;
            }
            set {
                this.descrizioneField = value;
                this.RaisePropertyChanged("Descrizione");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class Traduzione_LCID : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int iDField;
        
        private string iDTraduzioneField;
        
        private short lCIDField;
        
        private string descrizioneField;
        
        private System.DateTime dataInsField;
        
        private System.DateTime dataModField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string IDTraduzione {
            get {
                return this.iDTraduzioneField;
            }
            set {
                this.iDTraduzioneField = value;
                this.RaisePropertyChanged("IDTraduzione");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public short LCID {
            get {
                return this.lCIDField;
            }
            set {
                this.lCIDField = value;
                this.RaisePropertyChanged("LCID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Descrizione {
            get {
                return this.descrizioneField;
            }
            set {
                this.descrizioneField = value;
                this.RaisePropertyChanged("Descrizione");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime DataMod {
            get {
                return this.dataModField;
            }
            set {
                this.dataModField = value;
                this.RaisePropertyChanged("DataMod");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class StatiPratica : object, System.ComponentModel.INotifyPropertyChanged {
        
        private byte iDField;
        
        private string descrizioneField;
        
        private string iDLinguaField;
        
        private System.DateTime dataInsField;
        
        private System.DateTime dataModField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public byte ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Descrizione {
            get {
                return this.descrizioneField;
            }
            set {
                this.descrizioneField = value;
                this.RaisePropertyChanged("Descrizione");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string IDLingua {
            get {
                return this.iDLinguaField;
            }
            set {
                this.iDLinguaField = value;
                this.RaisePropertyChanged("IDLingua");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime DataMod {
            get {
                return this.dataModField;
            }
            set {
                this.dataModField = value;
                this.RaisePropertyChanged("DataMod");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class TipologiePratica : object, System.ComponentModel.INotifyPropertyChanged {
        
        private byte iDField;
        
        private string descrizioneField;
        
        private string iDLinguaField;
        
        private System.DateTime dataInsField;
        
        private System.DateTime dataModField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public byte ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Descrizione {
            get {
                return this.descrizioneField;
            }
            set {
                this.descrizioneField = value;
                this.RaisePropertyChanged("Descrizione");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string IDLingua {
            get {
                return this.iDLinguaField;
            }
            set {
                this.iDLinguaField = value;
                this.RaisePropertyChanged("IDLingua");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime DataMod {
            get {
                return this.dataModField;
            }
            set {
                this.dataModField = value;
                this.RaisePropertyChanged("DataMod");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class CategorieVeicoli : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int iDField;
        
        private string descrizioneField;
        
        private string iDLinguaField;
        
        private System.DateTime dataInsField;
        
        private System.DateTime dataModField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Descrizione {
            get {
                return this.descrizioneField;
            }
            set {
                this.descrizioneField = value;
                this.RaisePropertyChanged("Descrizione");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string IDLingua {
            get {
                return this.iDLinguaField;
            }
            set {
                this.iDLinguaField = value;
                this.RaisePropertyChanged("IDLingua");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime DataMod {
            get {
                return this.dataModField;
            }
            set {
                this.dataModField = value;
                this.RaisePropertyChanged("DataMod");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class FamiglieArticoli : object, System.ComponentModel.INotifyPropertyChanged {
        
        private byte iDField;
        
        private string descrizioneField;
        
        private string iDLinguaField;
        
        private System.DateTime dataInsField;
        
        private System.DateTime dataModField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public byte ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Descrizione {
            get {
                return this.descrizioneField;
            }
            set {
                this.descrizioneField = value;
                this.RaisePropertyChanged("Descrizione");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string IDLingua {
            get {
                return this.iDLinguaField;
            }
            set {
                this.iDLinguaField = value;
                this.RaisePropertyChanged("IDLingua");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime DataMod {
            get {
                return this.dataModField;
            }
            set {
                this.dataModField = value;
                this.RaisePropertyChanged("DataMod");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class Articoli : object, System.ComponentModel.INotifyPropertyChanged {
        
        private short iDField;
        
        private string codiceField;
        
        private string descrizioneField;
        
        private string iDLinguaField;
        
        private byte iDFamigliaArticoliField;
        
        private string versioneSWMinimaField;
        
        private System.DateTime dataInsField;
        
        private System.DateTime dataModField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public short ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Codice {
            get {
                return this.codiceField;
            }
            set {
                this.codiceField = value;
                this.RaisePropertyChanged("Codice");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Descrizione {
            get {
                return this.descrizioneField;
            }
            set {
                this.descrizioneField = value;
                this.RaisePropertyChanged("Descrizione");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string IDLingua {
            get {
                return this.iDLinguaField;
            }
            set {
                this.iDLinguaField = value;
                this.RaisePropertyChanged("IDLingua");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public byte IDFamigliaArticoli {
            get {
                return this.iDFamigliaArticoliField;
            }
            set {
                this.iDFamigliaArticoliField = value;
                this.RaisePropertyChanged("IDFamigliaArticoli");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string VersioneSWMinima {
            get {
                return this.versioneSWMinimaField;
            }
            set {
                this.versioneSWMinimaField = value;
                this.RaisePropertyChanged("VersioneSWMinima");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public System.DateTime DataMod {
            get {
                return this.dataModField;
            }
            set {
                this.dataModField = value;
                this.RaisePropertyChanged("DataMod");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class VersioniSW : object, System.ComponentModel.INotifyPropertyChanged {
        
        private byte iDField;
        
        private string descrizioneField;
        
        private System.DateTime dataInsField;
        
        private System.DateTime dataModField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public byte ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Descrizione {
            get {
                return this.descrizioneField;
            }
            set {
                this.descrizioneField = value;
                this.RaisePropertyChanged("Descrizione");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class VersioniMinimeSWArticoli : object, System.ComponentModel.INotifyPropertyChanged {
        
        private short iDField;
        
        private short iDArticoloField;
        
        private byte iDVersioneSWField;
        
        private string versioneMinField;
        
        private System.DateTime dataInsField;
        
        private System.DateTime dataModField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public short ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string VersioneMin {
            get {
                return this.versioneMinField;
            }
            set {
                this.versioneMinField = value;
                this.RaisePropertyChanged("VersioneMin");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime DataMod {
            get {
                return this.dataModField;
            }
            set {
                this.dataModField = value;
                this.RaisePropertyChanged("DataMod");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class ResultUpdatePraticheAperte : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int iDPraticaField;
        
        private bool updateResultField;
        
        private string noteField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int IDPratica {
            get {
                return this.iDPraticaField;
            }
            set {
                this.iDPraticaField = value;
                this.RaisePropertyChanged("IDPratica");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool UpdateResult {
            get {
                return this.updateResultField;
            }
            set {
                this.updateResultField = value;
                this.RaisePropertyChanged("UpdateResult");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
                this.RaisePropertyChanged("Note");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class ResultUpdateLOG : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int iDLOGField;
        
        private bool updateResultField;
        
        private string noteField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int IDLOG {
            get {
                return this.iDLOGField;
            }
            set {
                this.iDLOGField = value;
                this.RaisePropertyChanged("IDLOG");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool UpdateResult {
            get {
                return this.updateResultField;
            }
            set {
                this.updateResultField = value;
                this.RaisePropertyChanged("UpdateResult");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
                this.RaisePropertyChanged("Note");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class LOG_Application : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int iDLOGField;
        
        private System.DateTime dataInsField;
        
        private string descrizioneField;
        
        private int iDErroreField;
        
        private int iDInstallatoreField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int IDLOG {
            get {
                return this.iDLOGField;
            }
            set {
                this.iDLOGField = value;
                this.RaisePropertyChanged("IDLOG");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Descrizione {
            get {
                return this.descrizioneField;
            }
            set {
                this.descrizioneField = value;
                this.RaisePropertyChanged("Descrizione");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int IDErrore {
            get {
                return this.iDErroreField;
            }
            set {
                this.iDErroreField = value;
                this.RaisePropertyChanged("IDErrore");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int IDInstallatore {
            get {
                return this.iDInstallatoreField;
            }
            set {
                this.iDInstallatoreField = value;
                this.RaisePropertyChanged("IDInstallatore");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vehicleservice.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class ArticoliInstallati : object, System.ComponentModel.INotifyPropertyChanged {
        
        private short iDArticoloField;
        
        private string codiceArticoloField;
        
        private string nSerieField;
        
        private string versioneFWField;
        
        private System.DateTime dataInsField;
        
        private System.DateTime dataModField;
        
        private CollaudiArticoliInstallati[] collaudiArticoliInstallatiField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string CodiceArticolo {
            get {
                return this.codiceArticoloField;
            }
            set {
                this.codiceArticoloField = value;
                this.RaisePropertyChanged("CodiceArticolo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string VersioneFW {
            get {
                return this.versioneFWField;
            }
            set {
                this.versioneFWField = value;
                this.RaisePropertyChanged("VersioneFW");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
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
        [System.Xml.Serialization.XmlArrayAttribute(Order=6)]
        public CollaudiArticoliInstallati[] CollaudiArticoliInstallati {
            get {
                return this.collaudiArticoliInstallatiField;
            }
            set {
                this.collaudiArticoliInstallatiField = value;
                this.RaisePropertyChanged("CollaudiArticoliInstallati");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vehicleservice.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class CollaudiArticoliInstallati : object, System.ComponentModel.INotifyPropertyChanged {
        
        private byte ordineField;
        
        private byte esitoField;
        
        private int durataField;
        
        private string descrizioneField;
        
        private System.DateTime dataInsField;
        
        private System.DateTime dataModField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public byte Ordine {
            get {
                return this.ordineField;
            }
            set {
                this.ordineField = value;
                this.RaisePropertyChanged("Ordine");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public byte Esito {
            get {
                return this.esitoField;
            }
            set {
                this.esitoField = value;
                this.RaisePropertyChanged("Esito");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int Durata {
            get {
                return this.durataField;
            }
            set {
                this.durataField = value;
                this.RaisePropertyChanged("Durata");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Descrizione {
            get {
                return this.descrizioneField;
            }
            set {
                this.descrizioneField = value;
                this.RaisePropertyChanged("Descrizione");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime DataMod {
            get {
                return this.dataModField;
            }
            set {
                this.dataModField = value;
                this.RaisePropertyChanged("DataMod");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vehicleservice.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class SistemiPraticheCompletati : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int iDField;
        
        private string sistemaField;
        
        private string impiantoField;
        
        private string varianteField;
        
        private string mAPField;
        
        private string cFGField;
        
        private byte iDEsitoField;
        
        private string descrizioneEsitoField;
        
        private string codErroreField;
        
        private StatiParametriCompletati[] statiParametriField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string MAP {
            get {
                return this.mAPField;
            }
            set {
                this.mAPField = value;
                this.RaisePropertyChanged("MAP");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string CFG {
            get {
                return this.cFGField;
            }
            set {
                this.cFGField = value;
                this.RaisePropertyChanged("CFG");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public byte IDEsito {
            get {
                return this.iDEsitoField;
            }
            set {
                this.iDEsitoField = value;
                this.RaisePropertyChanged("IDEsito");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string DescrizioneEsito {
            get {
                return this.descrizioneEsitoField;
            }
            set {
                this.descrizioneEsitoField = value;
                this.RaisePropertyChanged("DescrizioneEsito");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string CodErrore {
            get {
                return this.codErroreField;
            }
            set {
                this.codErroreField = value;
                this.RaisePropertyChanged("CodErrore");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=9)]
        public StatiParametriCompletati[] StatiParametri {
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vehicleservice.example/GarreLorWS/GarreLorWS.DataTypes1.0/")]
    public partial class StatiParametriCompletati : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int iDField;
        
        private int iDVoceField;
        
        private byte tipoField;
        
        private byte mappedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public byte Mapped {
            get {
                return this.mappedField;
            }
            set {
                this.mappedField = value;
                this.RaisePropertyChanged("Mapped");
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
