namespace GarreLor.GarreLorWebService {
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedVersioniMinimeSWArticoli", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedVersioniMinimeSWArticoliRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserNameTokenHeader UserNameTokenHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> last_mod;
        
        public GetUpdatedVersioniMinimeSWArticoliRequest() {
        }
        
        public GetUpdatedVersioniMinimeSWArticoliRequest(UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            this.UserNameTokenHeader = UserNameTokenHeader;
            this.last_mod = last_mod;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedVersioniMinimeSWArticoliResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedVersioniMinimeSWArticoliResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public VersioniMinimeSWArticoli[] GetUpdatedVersioniMinimeSWArticoliResult;
        
        public GetUpdatedVersioniMinimeSWArticoliResponse() {
        }
        
        public GetUpdatedVersioniMinimeSWArticoliResponse(VersioniMinimeSWArticoli[] GetUpdatedVersioniMinimeSWArticoliResult) {
            this.GetUpdatedVersioniMinimeSWArticoliResult = GetUpdatedVersioniMinimeSWArticoliResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedStatiPratica", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedStatiPraticaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserNameTokenHeader UserNameTokenHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> last_mod;
        
        public GetUpdatedStatiPraticaRequest() {
        }
        
        public GetUpdatedStatiPraticaRequest(UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            this.UserNameTokenHeader = UserNameTokenHeader;
            this.last_mod = last_mod;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedStatiPraticaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedStatiPraticaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public StatiPratica[] GetUpdatedStatiPraticaResult;
        
        public GetUpdatedStatiPraticaResponse() {
        }
        
        public GetUpdatedStatiPraticaResponse(StatiPratica[] GetUpdatedStatiPraticaResult) {
            this.GetUpdatedStatiPraticaResult = GetUpdatedStatiPraticaResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedTipologiePratica", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedTipologiePraticaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserNameTokenHeader UserNameTokenHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> last_mod;
        
        public GetUpdatedTipologiePraticaRequest() {
        }
        
        public GetUpdatedTipologiePraticaRequest(UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            this.UserNameTokenHeader = UserNameTokenHeader;
            this.last_mod = last_mod;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUpdatedTipologiePraticaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetUpdatedTipologiePraticaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public TipologiePratica[] GetUpdatedTipologiePraticaResult;
        
        public GetUpdatedTipologiePraticaResponse() {
        }
        
        public GetUpdatedTipologiePraticaResponse(TipologiePratica[] GetUpdatedTipologiePraticaResult) {
            this.GetUpdatedTipologiePraticaResult = GetUpdatedTipologiePraticaResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CheckConnection", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class CheckConnectionRequest {
        
        public CheckConnectionRequest() {
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CheckConnectionResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class CheckConnectionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/", Order=0)]
        public ReturnOperationStatus CheckConnectionResult;
        
        public CheckConnectionResponse() {
        }
        
        public CheckConnectionResponse(ReturnOperationStatus CheckConnectionResult) {
            this.CheckConnectionResult = CheckConnectionResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendFile", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SendFileRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public UserNameTokenHeader UserNameTokenHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/", Order=0)]
        public SendFileRequestDto send_file_request_dto;
        
        public SendFileRequest() {
        }
        
        public SendFileRequest(UserNameTokenHeader UserNameTokenHeader, SendFileRequestDto send_file_request_dto) {
            this.UserNameTokenHeader = UserNameTokenHeader;
            this.send_file_request_dto = send_file_request_dto;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendFileResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SendFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/GarreLorWS/GarreLorWS.DataTypes1.0/", Order=0)]
        public SendFileResponseDto SendFileResult;
        
        public SendFileResponse() {
        }
        
        public SendFileResponse(SendFileResponseDto SendFileResult) {
            this.SendFileResult = SendFileResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GarreLorWebServiceSoapClient : System.ServiceModel.ClientBase<GarreLor.GarreLorWebService.GarreLorWebServiceSoap>, GarreLor.GarreLorWebService.GarreLorWebServiceSoap {
        
        public GarreLorWebServiceSoapClient() {
        }
        
        public GarreLorWebServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GarreLorWebServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GarreLorWebServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GarreLorWebServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.ValidateUserResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.ValidateUser(GarreLor.GarreLorWebService.ValidateUserRequest request) {
            return base.Channel.ValidateUser(request);
        }
        
        public UserConfiguration ValidateUser(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader) {
            GarreLor.GarreLorWebService.ValidateUserRequest inValue = new GarreLor.GarreLorWebService.ValidateUserRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            GarreLor.GarreLorWebService.ValidateUserResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).ValidateUser(inValue);
            return retVal.ValidateUserResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.ChangeUserPasswordResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.ChangeUserPassword(GarreLor.GarreLorWebService.ChangeUserPasswordRequest request) {
            return base.Channel.ChangeUserPassword(request);
        }
        
        public GarreLor.GarreLorWebService.ChangeUserPasswordResponseDto ChangeUserPassword(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader, GarreLor.GarreLorWebService.ChangeUserPasswordRequestDto changeuserpasswordrequestdto) {
            GarreLor.GarreLorWebService.ChangeUserPasswordRequest inValue = new GarreLor.GarreLorWebService.ChangeUserPasswordRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            inValue.changeuserpasswordrequestdto = changeuserpasswordrequestdto;
            GarreLor.GarreLorWebService.ChangeUserPasswordResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).ChangeUserPassword(inValue);
            return retVal.ChangeUserPasswordResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.GetUserDataResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.GetUserData(GarreLor.GarreLorWebService.GetUserDataRequest request) {
            return base.Channel.GetUserData(request);
        }
        
        public GarreLor.GarreLorWebService.GetUserDataResponseDto GetUserData(GarreLor.GarreLorWebService.GetUserDataRequestDto getuserdatarequestdto) {
            GarreLor.GarreLorWebService.GetUserDataRequest inValue = new GarreLor.GarreLorWebService.GetUserDataRequest();
            inValue.getuserdatarequestdto = getuserdatarequestdto;
            GarreLor.GarreLorWebService.GetUserDataResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).GetUserData(inValue);
            return retVal.GetUserDataResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.GetUpdatedPraticheResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.GetUpdatedPratiche(GarreLor.GarreLorWebService.GetUpdatedPraticheRequest request) {
            return base.Channel.GetUpdatedPratiche(request);
        }
        
        public GarreLor.GarreLorWebService.Pratica[] GetUpdatedPratiche(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader, short lcid, int[] pratiche_aperte_local) {
            GarreLor.GarreLorWebService.GetUpdatedPraticheRequest inValue = new GarreLor.GarreLorWebService.GetUpdatedPraticheRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            inValue.lcid = lcid;
            inValue.pratiche_aperte_local = pratiche_aperte_local;
            GarreLor.GarreLorWebService.GetUpdatedPraticheResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).GetUpdatedPratiche(inValue);
            return retVal.GetUpdatedPraticheResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.GetUpdatedPraticheNumResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.GetUpdatedPraticheNum(GarreLor.GarreLorWebService.GetUpdatedPraticheNumRequest request) {
            return base.Channel.GetUpdatedPraticheNum(request);
        }
        
        public GarreLor.GarreLorWebService.ResultGetPraticheAperteNum GetUpdatedPraticheNum(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader, int[] pratiche_aperte_local) {
            GarreLor.GarreLorWebService.GetUpdatedPraticheNumRequest inValue = new GarreLor.GarreLorWebService.GetUpdatedPraticheNumRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            inValue.pratiche_aperte_local = pratiche_aperte_local;
            GarreLor.GarreLorWebService.GetUpdatedPraticheNumResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).GetUpdatedPraticheNum(inValue);
            return retVal.GetUpdatedPraticheNumResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.GetSistemiUpdatedResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.GetSistemiUpdated(GarreLor.GarreLorWebService.GetSistemiUpdatedRequest request) {
            return base.Channel.GetSistemiUpdated(request);
        }
        
        public GarreLor.GarreLorWebService.FileSistemaResponse GetSistemiUpdated(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader, GarreLor.GarreLorWebService.FileSistemaRequest file_sistema_request) {
            GarreLor.GarreLorWebService.GetSistemiUpdatedRequest inValue = new GarreLor.GarreLorWebService.GetSistemiUpdatedRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            inValue.file_sistema_request = file_sistema_request;
            GarreLor.GarreLorWebService.GetSistemiUpdatedResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).GetSistemiUpdated(inValue);
            return retVal.GetSistemiUpdatedResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.GetDocumentiUpdatedResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.GetDocumentiUpdated(GarreLor.GarreLorWebService.GetDocumentiUpdatedRequest request) {
            return base.Channel.GetDocumentiUpdated(request);
        }
        
        public GarreLor.GarreLorWebService.DocumentiResponse GetDocumentiUpdated(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader, GarreLor.GarreLorWebService.DocumentiRequest documenti_request) {
            GarreLor.GarreLorWebService.GetDocumentiUpdatedRequest inValue = new GarreLor.GarreLorWebService.GetDocumentiUpdatedRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            inValue.documenti_request = documenti_request;
            GarreLor.GarreLorWebService.GetDocumentiUpdatedResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).GetDocumentiUpdated(inValue);
            return retVal.GetDocumentiUpdatedResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.UpdatePraticheAperteResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.UpdatePraticheAperte(GarreLor.GarreLorWebService.UpdatePraticheAperteRequest request) {
            return base.Channel.UpdatePraticheAperte(request);
        }
        
        public GarreLor.GarreLorWebService.ResultUpdatePraticheAperte[] UpdatePraticheAperte(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader, GarreLor.GarreLorWebService.PraticaCompletata[] pratiche_completate) {
            GarreLor.GarreLorWebService.UpdatePraticheAperteRequest inValue = new GarreLor.GarreLorWebService.UpdatePraticheAperteRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            inValue.pratiche_completate = pratiche_completate;
            GarreLor.GarreLorWebService.UpdatePraticheAperteResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).UpdatePraticheAperte(inValue);
            return retVal.UpdatePraticheAperteResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.UpdateLOGResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.UpdateLOG(GarreLor.GarreLorWebService.UpdateLOGRequest request) {
            return base.Channel.UpdateLOG(request);
        }
        
        public GarreLor.GarreLorWebService.ResultUpdateLOG[] UpdateLOG(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader, GarreLor.GarreLorWebService.LOG_Application[] logs) {
            GarreLor.GarreLorWebService.UpdateLOGRequest inValue = new GarreLor.GarreLorWebService.UpdateLOGRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            inValue.logs = logs;
            GarreLor.GarreLorWebService.UpdateLOGResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).UpdateLOG(inValue);
            return retVal.UpdateLOGResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.GetUpdatedLCIDResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.GetUpdatedLCID(GarreLor.GarreLorWebService.GetUpdatedLCIDRequest request) {
            return base.Channel.GetUpdatedLCID(request);
        }
        
        public GarreLor.GarreLorWebService.LCID[] GetUpdatedLCID(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            GarreLor.GarreLorWebService.GetUpdatedLCIDRequest inValue = new GarreLor.GarreLorWebService.GetUpdatedLCIDRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            inValue.last_mod = last_mod;
            GarreLor.GarreLorWebService.GetUpdatedLCIDResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).GetUpdatedLCID(inValue);
            return retVal.GetUpdatedLCIDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.GetUpdatedVersioniDiagnosiResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.GetUpdatedVersioniDiagnosi(GarreLor.GarreLorWebService.GetUpdatedVersioniDiagnosiRequest request) {
            return base.Channel.GetUpdatedVersioniDiagnosi(request);
        }
        
        public GarreLor.GarreLorWebService.VersioniDiagnosi[] GetUpdatedVersioniDiagnosi(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            GarreLor.GarreLorWebService.GetUpdatedVersioniDiagnosiRequest inValue = new GarreLor.GarreLorWebService.GetUpdatedVersioniDiagnosiRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            inValue.last_mod = last_mod;
            GarreLor.GarreLorWebService.GetUpdatedVersioniDiagnosiResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).GetUpdatedVersioniDiagnosi(inValue);
            return retVal.GetUpdatedVersioniDiagnosiResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.GetUpdatedTraduzioniResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.GetUpdatedTraduzioni(GarreLor.GarreLorWebService.GetUpdatedTraduzioniRequest request) {
            return base.Channel.GetUpdatedTraduzioni(request);
        }
        
        public GarreLor.GarreLorWebService.Traduzione[] GetUpdatedTraduzioni(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            GarreLor.GarreLorWebService.GetUpdatedTraduzioniRequest inValue = new GarreLor.GarreLorWebService.GetUpdatedTraduzioniRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            inValue.last_mod = last_mod;
            GarreLor.GarreLorWebService.GetUpdatedTraduzioniResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).GetUpdatedTraduzioni(inValue);
            return retVal.GetUpdatedTraduzioniResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.GetUpdatedTraduzioni_LCIDResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.GetUpdatedTraduzioni_LCID(GarreLor.GarreLorWebService.GetUpdatedTraduzioni_LCIDRequest request) {
            return base.Channel.GetUpdatedTraduzioni_LCID(request);
        }
        
        public GarreLor.GarreLorWebService.Traduzione_LCID[] GetUpdatedTraduzioni_LCID(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            GarreLor.GarreLorWebService.GetUpdatedTraduzioni_LCIDRequest inValue = new GarreLor.GarreLorWebService.GetUpdatedTraduzioni_LCIDRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            inValue.last_mod = last_mod;
            GarreLor.GarreLorWebService.GetUpdatedTraduzioni_LCIDResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).GetUpdatedTraduzioni_LCID(inValue);
            return retVal.GetUpdatedTraduzioni_LCIDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.GetUpdatedCategorieVeicoliResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.GetUpdatedCategorieVeicoli(GarreLor.GarreLorWebService.GetUpdatedCategorieVeicoliRequest request) {
            return base.Channel.GetUpdatedCategorieVeicoli(request);
        }
        
        public GarreLor.GarreLorWebService.CategorieVeicoli[] GetUpdatedCategorieVeicoli(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            GarreLor.GarreLorWebService.GetUpdatedCategorieVeicoliRequest inValue = new GarreLor.GarreLorWebService.GetUpdatedCategorieVeicoliRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            inValue.last_mod = last_mod;
            GarreLor.GarreLorWebService.GetUpdatedCategorieVeicoliResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).GetUpdatedCategorieVeicoli(inValue);
            return retVal.GetUpdatedCategorieVeicoliResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.GetUpdatedFamiglieArticoliResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.GetUpdatedFamiglieArticoli(GarreLor.GarreLorWebService.GetUpdatedFamiglieArticoliRequest request) {
            return base.Channel.GetUpdatedFamiglieArticoli(request);
        }
        
        public GarreLor.GarreLorWebService.FamiglieArticoli[] GetUpdatedFamiglieArticoli(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            GarreLor.GarreLorWebService.GetUpdatedFamiglieArticoliRequest inValue = new GarreLor.GarreLorWebService.GetUpdatedFamiglieArticoliRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            inValue.last_mod = last_mod;
            GarreLor.GarreLorWebService.GetUpdatedFamiglieArticoliResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).GetUpdatedFamiglieArticoli(inValue);
            return retVal.GetUpdatedFamiglieArticoliResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.GetUpdatedArticoliResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.GetUpdatedArticoli(GarreLor.GarreLorWebService.GetUpdatedArticoliRequest request) {
            return base.Channel.GetUpdatedArticoli(request);
        }
        
        public GarreLor.GarreLorWebService.Articoli[] GetUpdatedArticoli(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            GarreLor.GarreLorWebService.GetUpdatedArticoliRequest inValue = new GarreLor.GarreLorWebService.GetUpdatedArticoliRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            inValue.last_mod = last_mod;
            GarreLor.GarreLorWebService.GetUpdatedArticoliResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).GetUpdatedArticoli(inValue);
            return retVal.GetUpdatedArticoliResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.GetUpdatedVersioniSWResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.GetUpdatedVersioniSW(GarreLor.GarreLorWebService.GetUpdatedVersioniSWRequest request) {
            return base.Channel.GetUpdatedVersioniSW(request);
        }
        
        public GarreLor.GarreLorWebService.VersioniSW[] GetUpdatedVersioniSW(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            GarreLor.GarreLorWebService.GetUpdatedVersioniSWRequest inValue = new GarreLor.GarreLorWebService.GetUpdatedVersioniSWRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            inValue.last_mod = last_mod;
            GarreLor.GarreLorWebService.GetUpdatedVersioniSWResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).GetUpdatedVersioniSW(inValue);
            return retVal.GetUpdatedVersioniSWResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.GetUpdatedVersioniMinimeSWArticoliResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.GetUpdatedVersioniMinimeSWArticoli(GarreLor.GarreLorWebService.GetUpdatedVersioniMinimeSWArticoliRequest request) {
            return base.Channel.GetUpdatedVersioniMinimeSWArticoli(request);
        }
        
        public GarreLor.GarreLorWebService.VersioniMinimeSWArticoli[] GetUpdatedVersioniMinimeSWArticoli(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            GarreLor.GarreLorWebService.GetUpdatedVersioniMinimeSWArticoliRequest inValue = new GarreLor.GarreLorWebService.GetUpdatedVersioniMinimeSWArticoliRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            inValue.last_mod = last_mod;
            GarreLor.GarreLorWebService.GetUpdatedVersioniMinimeSWArticoliResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).GetUpdatedVersioniMinimeSWArticoli(inValue);
            return retVal.GetUpdatedVersioniMinimeSWArticoliResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.GetUpdatedStatiPraticaResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.GetUpdatedStatiPratica(GarreLor.GarreLorWebService.GetUpdatedStatiPraticaRequest request) {
            return base.Channel.GetUpdatedStatiPratica(request);
        }
        
        public GarreLor.GarreLorWebService.StatiPratica[] GetUpdatedStatiPratica(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            GarreLor.GarreLorWebService.GetUpdatedStatiPraticaRequest inValue = new GarreLor.GarreLorWebService.GetUpdatedStatiPraticaRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            inValue.last_mod = last_mod;
            GarreLor.GarreLorWebService.GetUpdatedStatiPraticaResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).GetUpdatedStatiPratica(inValue);
            return retVal.GetUpdatedStatiPraticaResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.GetUpdatedTipologiePraticaResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.GetUpdatedTipologiePratica(GarreLor.GarreLorWebService.GetUpdatedTipologiePraticaRequest request) {
            return base.Channel.GetUpdatedTipologiePratica(request);
        }
        
        public GarreLor.GarreLorWebService.TipologiePratica[] GetUpdatedTipologiePratica(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader, System.Nullable<System.DateTime> last_mod) {
            GarreLor.GarreLorWebService.GetUpdatedTipologiePraticaRequest inValue = new GarreLor.GarreLorWebService.GetUpdatedTipologiePraticaRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            inValue.last_mod = last_mod;
            GarreLor.GarreLorWebService.GetUpdatedTipologiePraticaResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).GetUpdatedTipologiePratica(inValue);
            return retVal.GetUpdatedTipologiePraticaResult;
        }
        
        public GarreLor.GarreLorWebService.ReturnOperationStatus[] CheckSWVersion(string local_sw_version, ref string server_sw_version, string local_db_version, ref string server_db_version, ref string new_version_url) {
            return base.Channel.CheckSWVersion(local_sw_version, ref server_sw_version, local_db_version, ref server_db_version, ref new_version_url);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.CheckConnectionResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.CheckConnection(GarreLor.GarreLorWebService.CheckConnectionRequest request) {
            return base.Channel.CheckConnection(request);
        }
        
        public GarreLor.GarreLorWebService.ReturnOperationStatus CheckConnection() {
            GarreLor.GarreLorWebService.CheckConnectionRequest inValue = new GarreLor.GarreLorWebService.CheckConnectionRequest();
            GarreLor.GarreLorWebService.CheckConnectionResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).CheckConnection(inValue);
            return retVal.CheckConnectionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarreLor.GarreLorWebService.SendFileResponse GarreLor.GarreLorWebService.GarreLorWebServiceSoap.SendFile(GarreLor.GarreLorWebService.SendFileRequest request) {
            return base.Channel.SendFile(request);
        }
        
        public GarreLor.GarreLorWebService.SendFileResponseDto SendFile(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader, GarreLor.GarreLorWebService.SendFileRequestDto send_file_request_dto) {
            GarreLor.GarreLorWebService.SendFileRequest inValue = new GarreLor.GarreLorWebService.SendFileRequest();
            inValue.UserNameTokenHeader = UserNameTokenHeader;
            inValue.send_file_request_dto = send_file_request_dto;
            GarreLor.GarreLorWebService.SendFileResponse retVal = ((GarreLor.GarreLorWebService.GarreLorWebServiceSoap)(this)).SendFile(inValue);
            return retVal.SendFileResult;
        }
    }
}
