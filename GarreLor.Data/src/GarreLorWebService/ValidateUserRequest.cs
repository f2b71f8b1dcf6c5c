namespace GarreLor.GarreLorWebService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateUser", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ValidateUserRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader;
        
        public ValidateUserRequest() {
        }
        
        public ValidateUserRequest(GarreLor.GarreLorWebService.UserNameTokenHeader UserNameTokenHeader) {
            this.UserNameTokenHeader = UserNameTokenHeader;
        }
    }
}
