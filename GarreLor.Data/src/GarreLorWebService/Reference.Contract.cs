namespace GarreLor.GarreLorWebService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="GarreLorWebService.GarreLorWebServiceSoap")]
    public interface GarreLorWebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidateUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ValidateUserResponse ValidateUser(ValidateUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChangeUserPassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ChangeUserPasswordResponse ChangeUserPassword(ChangeUserPasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetUserDataResponse GetUserData(GetUserDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUpdatedPratiche", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetUpdatedPraticheResponse GetUpdatedPratiche(GetUpdatedPraticheRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUpdatedPraticheNum", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetUpdatedPraticheNumResponse GetUpdatedPraticheNum(GetUpdatedPraticheNumRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSistemiUpdated", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetSistemiUpdatedResponse GetSistemiUpdated(GetSistemiUpdatedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDocumentiUpdated", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetDocumentiUpdatedResponse GetDocumentiUpdated(GetDocumentiUpdatedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdatePraticheAperte", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UpdatePraticheAperteResponse UpdatePraticheAperte(UpdatePraticheAperteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateLOG", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UpdateLOGResponse UpdateLOG(UpdateLOGRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUpdatedLCID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetUpdatedLCIDResponse GetUpdatedLCID(GetUpdatedLCIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUpdatedVersioniDiagnosi", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetUpdatedVersioniDiagnosiResponse GetUpdatedVersioniDiagnosi(GetUpdatedVersioniDiagnosiRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUpdatedTraduzioni", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetUpdatedTraduzioniResponse GetUpdatedTraduzioni(GetUpdatedTraduzioniRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUpdatedTraduzioni_LCID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetUpdatedTraduzioni_LCIDResponse GetUpdatedTraduzioni_LCID(GetUpdatedTraduzioni_LCIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUpdatedCategorieVeicoli", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetUpdatedCategorieVeicoliResponse GetUpdatedCategorieVeicoli(GetUpdatedCategorieVeicoliRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUpdatedFamiglieArticoli", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetUpdatedFamiglieArticoliResponse GetUpdatedFamiglieArticoli(GetUpdatedFamiglieArticoliRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUpdatedArticoli", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetUpdatedArticoliResponse GetUpdatedArticoli(GetUpdatedArticoliRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUpdatedVersioniSW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetUpdatedVersioniSWResponse GetUpdatedVersioniSW(GetUpdatedVersioniSWRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUpdatedVersioniMinimeSWArticoli", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetUpdatedVersioniMinimeSWArticoliResponse GetUpdatedVersioniMinimeSWArticoli(GetUpdatedVersioniMinimeSWArticoliRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUpdatedStatiPratica", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetUpdatedStatiPraticaResponse GetUpdatedStatiPratica(GetUpdatedStatiPraticaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUpdatedTipologiePratica", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetUpdatedTipologiePraticaResponse GetUpdatedTipologiePratica(GetUpdatedTipologiePraticaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckSWVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ReturnOperationStatus[] CheckSWVersion(string local_sw_version, ref string server_sw_version, string local_db_version, ref string server_db_version, ref string new_version_url);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckConnection", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CheckConnectionResponse CheckConnection(CheckConnectionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SendFileResponse SendFile(SendFileRequest request);
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    public enum encType {

        MD5,

        SHA1,

        SHA256,

        SHA384,

        SHA512,

        PLAINTEXT,
    }
}
