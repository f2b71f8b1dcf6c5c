namespace GarreLor.GarreLorWebService {


    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateUserResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ValidateUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public UserConfiguration ValidateUserResult;
        
        public ValidateUserResponse() {
        }
        
        public ValidateUserResponse(UserConfiguration ValidateUserResult) {
            this.ValidateUserResult = ValidateUserResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ChangeUserPassword", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ChangeUserPasswordRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserNameTokenHeader UserNameTokenHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ChangeUserPasswordRequestDto changeuserpasswordrequestdto;
        
        public ChangeUserPasswordRequest() {
        }
        
        public ChangeUserPasswordRequest(UserNameTokenHeader UserNameTokenHeader, ChangeUserPasswordRequestDto changeuserpasswordrequestdto) {
            this.UserNameTokenHeader = UserNameTokenHeader;
            this.changeuserpasswordrequestdto = changeuserpasswordrequestdto;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ChangeUserPasswordResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ChangeUserPasswordResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ChangeUserPasswordResponseDto ChangeUserPasswordResult;
        
        public ChangeUserPasswordResponse() {
        }
        
        public ChangeUserPasswordResponse(ChangeUserPasswordResponseDto ChangeUserPasswordResult) {
            this.ChangeUserPasswordResult = ChangeUserPasswordResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserData", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUserDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GetUserDataRequestDto getuserdatarequestdto;
        
        public GetUserDataRequest() {
        }
        
        public GetUserDataRequest(GetUserDataRequestDto getuserdatarequestdto) {
            this.getuserdatarequestdto = getuserdatarequestdto;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserDataResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUserDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GetUserDataResponseDto GetUserDataResult;
        
        public GetUserDataResponse() {
        }
        
        public GetUserDataResponse(GetUserDataResponseDto GetUserDataResult) {
            this.GetUserDataResult = GetUserDataResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedPratiche", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedPraticheRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserNameTokenHeader UserNameTokenHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public short lcid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public int[] pratiche_aperte_local;
        
        public GetUpdatedPraticheRequest() {
        }
        
        public GetUpdatedPraticheRequest(UserNameTokenHeader UserNameTokenHeader, short lcid, int[] pratiche_aperte_local) {
            this.UserNameTokenHeader = UserNameTokenHeader;
            this.lcid = lcid;
            this.pratiche_aperte_local = pratiche_aperte_local;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedPraticheResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedPraticheResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Pratica[] GetUpdatedPraticheResult;
        
        public GetUpdatedPraticheResponse() {
        }
        
        public GetUpdatedPraticheResponse(Pratica[] GetUpdatedPraticheResult) {
            this.GetUpdatedPraticheResult = GetUpdatedPraticheResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedPraticheNum", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedPraticheNumRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserNameTokenHeader UserNameTokenHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public int[] pratiche_aperte_local;
        
        public GetUpdatedPraticheNumRequest() {
        }
        
        public GetUpdatedPraticheNumRequest(UserNameTokenHeader UserNameTokenHeader, int[] pratiche_aperte_local) {
            this.UserNameTokenHeader = UserNameTokenHeader;
            this.pratiche_aperte_local = pratiche_aperte_local;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedPraticheNumResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedPraticheNumResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultGetPraticheAperteNum GetUpdatedPraticheNumResult;
        
        public GetUpdatedPraticheNumResponse() {
        }
        
        public GetUpdatedPraticheNumResponse(ResultGetPraticheAperteNum GetUpdatedPraticheNumResult) {
            this.GetUpdatedPraticheNumResult = GetUpdatedPraticheNumResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSistemiUpdated", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetSistemiUpdatedRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserNameTokenHeader UserNameTokenHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public FileSistemaRequest file_sistema_request;
        
        public GetSistemiUpdatedRequest() {
        }
        
        public GetSistemiUpdatedRequest(UserNameTokenHeader UserNameTokenHeader, FileSistemaRequest file_sistema_request) {
            this.UserNameTokenHeader = UserNameTokenHeader;
            this.file_sistema_request = file_sistema_request;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSistemiUpdatedResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetSistemiUpdatedResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public FileSistemaResponse GetSistemiUpdatedResult;
        
        public GetSistemiUpdatedResponse() {
        }
        
        public GetSistemiUpdatedResponse(FileSistemaResponse GetSistemiUpdatedResult) {
            this.GetSistemiUpdatedResult = GetSistemiUpdatedResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentiUpdated", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetDocumentiUpdatedRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserNameTokenHeader UserNameTokenHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public DocumentiRequest documenti_request;
        
        public GetDocumentiUpdatedRequest() {
        }
        
        public GetDocumentiUpdatedRequest(UserNameTokenHeader UserNameTokenHeader, DocumentiRequest documenti_request) {
            this.UserNameTokenHeader = UserNameTokenHeader;
            this.documenti_request = documenti_request;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentiUpdatedResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetDocumentiUpdatedResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public DocumentiResponse GetDocumentiUpdatedResult;
        
        public GetDocumentiUpdatedResponse() {
        }
        
        public GetDocumentiUpdatedResponse(DocumentiResponse GetDocumentiUpdatedResult) {
            this.GetDocumentiUpdatedResult = GetDocumentiUpdatedResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdatePraticheAperte", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class UpdatePraticheAperteRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserNameTokenHeader UserNameTokenHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public PraticaCompletata[] pratiche_completate;
        
        public UpdatePraticheAperteRequest() {
        }
        
        public UpdatePraticheAperteRequest(UserNameTokenHeader UserNameTokenHeader, PraticaCompletata[] pratiche_completate) {
            this.UserNameTokenHeader = UserNameTokenHeader;
            this.pratiche_completate = pratiche_completate;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdatePraticheAperteResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class UpdatePraticheAperteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultUpdatePraticheAperte[] UpdatePraticheAperteResult;
        
        public UpdatePraticheAperteResponse() {
        }
        
        public UpdatePraticheAperteResponse(ResultUpdatePraticheAperte[] UpdatePraticheAperteResult) {
            this.UpdatePraticheAperteResult = UpdatePraticheAperteResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateLOG", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class UpdateLOGRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserNameTokenHeader UserNameTokenHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public LOG_Application[] logs;
        
        public UpdateLOGRequest() {
        }
        
        public UpdateLOGRequest(UserNameTokenHeader UserNameTokenHeader, LOG_Application[] logs) {
            this.UserNameTokenHeader = UserNameTokenHeader;
            this.logs = logs;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateLOGResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class UpdateLOGResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultUpdateLOG[] UpdateLOGResult;
        
        public UpdateLOGResponse() {
        }
        
        public UpdateLOGResponse(ResultUpdateLOG[] UpdateLOGResult) {
            this.UpdateLOGResult = UpdateLOGResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedLCID", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedLCIDRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserNameTokenHeader UserNameTokenHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> last_mod;
        
        public GetUpdatedLCIDRequest() {
        }
        
        public GetUpdatedLCIDRequest(UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            this.UserNameTokenHeader = UserNameTokenHeader;
            this.last_mod = last_mod;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedLCIDResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedLCIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public LCID[] GetUpdatedLCIDResult;
        
        public GetUpdatedLCIDResponse() {
        }
        
        public GetUpdatedLCIDResponse(LCID[] GetUpdatedLCIDResult) {
            this.GetUpdatedLCIDResult = GetUpdatedLCIDResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedVersioniDiagnosi", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedVersioniDiagnosiRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserNameTokenHeader UserNameTokenHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> last_mod;
        
        public GetUpdatedVersioniDiagnosiRequest() {
        }
        
        public GetUpdatedVersioniDiagnosiRequest(UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            this.UserNameTokenHeader = UserNameTokenHeader;
            this.last_mod = last_mod;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedVersioniDiagnosiResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedVersioniDiagnosiResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public VersioniDiagnosi[] GetUpdatedVersioniDiagnosiResult;
        
        public GetUpdatedVersioniDiagnosiResponse() {
        }
        
        public GetUpdatedVersioniDiagnosiResponse(VersioniDiagnosi[] GetUpdatedVersioniDiagnosiResult) {
            this.GetUpdatedVersioniDiagnosiResult = GetUpdatedVersioniDiagnosiResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedTraduzioni", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedTraduzioniRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserNameTokenHeader UserNameTokenHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> last_mod;
        
        public GetUpdatedTraduzioniRequest() {
        }
        
        public GetUpdatedTraduzioniRequest(UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            this.UserNameTokenHeader = UserNameTokenHeader;
            this.last_mod = last_mod;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedTraduzioniResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedTraduzioniResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Traduzione[] GetUpdatedTraduzioniResult;
        
        public GetUpdatedTraduzioniResponse() {
        }
        
        public GetUpdatedTraduzioniResponse(Traduzione[] GetUpdatedTraduzioniResult) {
            this.GetUpdatedTraduzioniResult = GetUpdatedTraduzioniResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedTraduzioni_LCID", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedTraduzioni_LCIDRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserNameTokenHeader UserNameTokenHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> last_mod;
        
        public GetUpdatedTraduzioni_LCIDRequest() {
        }
        
        public GetUpdatedTraduzioni_LCIDRequest(UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            this.UserNameTokenHeader = UserNameTokenHeader;
            this.last_mod = last_mod;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedTraduzioni_LCIDResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedTraduzioni_LCIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Traduzione_LCID[] GetUpdatedTraduzioni_LCIDResult;
        
        public GetUpdatedTraduzioni_LCIDResponse() {
        }
        
        public GetUpdatedTraduzioni_LCIDResponse(Traduzione_LCID[] GetUpdatedTraduzioni_LCIDResult) {
            this.GetUpdatedTraduzioni_LCIDResult = GetUpdatedTraduzioni_LCIDResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedCategorieVeicoli", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedCategorieVeicoliRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserNameTokenHeader UserNameTokenHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> last_mod;
        
        public GetUpdatedCategorieVeicoliRequest() {
        }
        
        public GetUpdatedCategorieVeicoliRequest(UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            this.UserNameTokenHeader = UserNameTokenHeader;
            this.last_mod = last_mod;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedCategorieVeicoliResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedCategorieVeicoliResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public CategorieVeicoli[] GetUpdatedCategorieVeicoliResult;
        
        public GetUpdatedCategorieVeicoliResponse() {
        }
        
        public GetUpdatedCategorieVeicoliResponse(CategorieVeicoli[] GetUpdatedCategorieVeicoliResult) {
            this.GetUpdatedCategorieVeicoliResult = GetUpdatedCategorieVeicoliResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedFamiglieArticoli", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedFamiglieArticoliRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserNameTokenHeader UserNameTokenHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> last_mod;
        
        public GetUpdatedFamiglieArticoliRequest() {
        }
        
        public GetUpdatedFamiglieArticoliRequest(UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            this.UserNameTokenHeader = UserNameTokenHeader;
            this.last_mod = last_mod;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedFamiglieArticoliResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedFamiglieArticoliResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public FamiglieArticoli[] GetUpdatedFamiglieArticoliResult;
        
        public GetUpdatedFamiglieArticoliResponse() {
        }
        
        public GetUpdatedFamiglieArticoliResponse(FamiglieArticoli[] GetUpdatedFamiglieArticoliResult) {
            this.GetUpdatedFamiglieArticoliResult = GetUpdatedFamiglieArticoliResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedArticoli", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedArticoliRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserNameTokenHeader UserNameTokenHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> last_mod;
        
        public GetUpdatedArticoliRequest() {
        }
        
        public GetUpdatedArticoliRequest(UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            this.UserNameTokenHeader = UserNameTokenHeader;
            this.last_mod = last_mod;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedArticoliResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedArticoliResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Articoli[] GetUpdatedArticoliResult;
        
        public GetUpdatedArticoliResponse() {
        }
        
        public GetUpdatedArticoliResponse(Articoli[] GetUpdatedArticoliResult) {
            this.GetUpdatedArticoliResult = GetUpdatedArticoliResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedVersioniSW", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedVersioniSWRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserNameTokenHeader UserNameTokenHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> last_mod;
        
        public GetUpdatedVersioniSWRequest() {
        }
        
        public GetUpdatedVersioniSWRequest(UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            this.UserNameTokenHeader = UserNameTokenHeader;
            this.last_mod = last_mod;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedVersioniSWResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedVersioniSWResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public VersioniSW[] GetUpdatedVersioniSWResult;
        
        public GetUpdatedVersioniSWResponse() {
        }
        
        public GetUpdatedVersioniSWResponse(VersioniSW[] GetUpdatedVersioniSWResult) {
            this.GetUpdatedVersioniSWResult = GetUpdatedVersioniSWResult;
        }
    }

}
