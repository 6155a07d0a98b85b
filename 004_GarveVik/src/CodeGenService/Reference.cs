namespace GarveVik.CodeGenService {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="Alvimex.CodeGen")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal partial class GetCodeAccessLevelResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int GetCodeAccessLevelResult;
        
        public GetCodeAccessLevelResponseBody() {
        }
        
        public GetCodeAccessLevelResponseBody(int GetCodeAccessLevelResult) {
            this.GetCodeAccessLevelResult = GetCodeAccessLevelResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class CheckCodeAccessResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CheckCodeAccessResponse", Namespace="Alvimex.CodeGen", Order=0)]
        public GarveVik.CodeGenService.CheckCodeAccessResponseBody Body;
        
        public CheckCodeAccessResponse() {
        }
        
        public CheckCodeAccessResponse(GarveVik.CodeGenService.CheckCodeAccessResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="Alvimex.CodeGen")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal partial class CheckCodeAccessResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool CheckCodeAccessResult;
        
        public CheckCodeAccessResponseBody() {
        }
        
        public CheckCodeAccessResponseBody(bool CheckCodeAccessResult) {
            this.CheckCodeAccessResult = CheckCodeAccessResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class RegisterCodeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegisterCodeResponse", Namespace="Alvimex.CodeGen", Order=0)]
        public GarveVik.CodeGenService.RegisterCodeResponseBody Body;
        
        public RegisterCodeResponse() {
        }
        
        public RegisterCodeResponse(GarveVik.CodeGenService.RegisterCodeResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="Alvimex.CodeGen")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal partial class RegisterCodeResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string RegisterCodeResult;
        
        public RegisterCodeResponseBody() {
        }
        
        public RegisterCodeResponseBody(string RegisterCodeResult) {
            this.RegisterCodeResult = RegisterCodeResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class CServiceSoapClient : System.ServiceModel.ClientBase<GarveVik.CodeGenService.CServiceSoap>, GarveVik.CodeGenService.CServiceSoap {
        
        public CServiceSoapClient() {
        }
        
        public CServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarveVik.CodeGenService.ValidGarveVikVersionResponse GarveVik.CodeGenService.CServiceSoap.ValidGarveVikVersion(GarveVik.CodeGenService.ValidGarveVikVersionRequest request) {
            return base.Channel.ValidGarveVikVersion(request);
        }
        
        public bool ValidGarveVikVersion(string UserName, string Password, string Version) {
            GarveVik.CodeGenService.ValidGarveVikVersionRequest inValue = new GarveVik.CodeGenService.ValidGarveVikVersionRequest();
            inValue.Body = new GarveVik.CodeGenService.ValidGarveVikVersionRequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.Password = Password;
            inValue.Body.Version = Version;
            GarveVik.CodeGenService.ValidGarveVikVersionResponse retVal = ((GarveVik.CodeGenService.CServiceSoap)(this)).ValidGarveVikVersion(inValue);
            return retVal.Body.ValidGarveVikVersionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarveVik.CodeGenService.GetCodeStatusResponse GarveVik.CodeGenService.CServiceSoap.GetCodeStatus(GarveVik.CodeGenService.GetCodeStatusRequest request) {
            return base.Channel.GetCodeStatus(request);
        }
        
        public int GetCodeStatus(string UserName, string Password, string Code, bool IsGeneratedCode) {
            GarveVik.CodeGenService.GetCodeStatusRequest inValue = new GarveVik.CodeGenService.GetCodeStatusRequest();
            inValue.Body = new GarveVik.CodeGenService.GetCodeStatusRequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.Password = Password;
            inValue.Body.Code = Code;
            inValue.Body.IsGeneratedCode = IsGeneratedCode;
            GarveVik.CodeGenService.GetCodeStatusResponse retVal = ((GarveVik.CodeGenService.CServiceSoap)(this)).GetCodeStatus(inValue);
            return retVal.Body.GetCodeStatusResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarveVik.CodeGenService.GetCodeAccessLevelResponse GarveVik.CodeGenService.CServiceSoap.GetCodeAccessLevel(GarveVik.CodeGenService.GetCodeAccessLevelRequest request) {
            return base.Channel.GetCodeAccessLevel(request);
        }
        
        public int GetCodeAccessLevel(string UserName, string Password, string Code, bool IsGeneratedCode) {
            GarveVik.CodeGenService.GetCodeAccessLevelRequest inValue = new GarveVik.CodeGenService.GetCodeAccessLevelRequest();
            inValue.Body = new GarveVik.CodeGenService.GetCodeAccessLevelRequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.Password = Password;
            inValue.Body.Code = Code;
            inValue.Body.IsGeneratedCode = IsGeneratedCode;
            GarveVik.CodeGenService.GetCodeAccessLevelResponse retVal = ((GarveVik.CodeGenService.CServiceSoap)(this)).GetCodeAccessLevel(inValue);
            return retVal.Body.GetCodeAccessLevelResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarveVik.CodeGenService.CheckCodeAccessResponse GarveVik.CodeGenService.CServiceSoap.CheckCodeAccess(GarveVik.CodeGenService.CheckCodeAccessRequest request) {
            return base.Channel.CheckCodeAccess(request);
        }
        
        public bool CheckCodeAccess(string UserName, string Password, string Code, bool IsGeneratedCode, string AccessName) {
            GarveVik.CodeGenService.CheckCodeAccessRequest inValue = new GarveVik.CodeGenService.CheckCodeAccessRequest();
            inValue.Body = new GarveVik.CodeGenService.CheckCodeAccessRequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.Password = Password;
            inValue.Body.Code = Code;
            inValue.Body.IsGeneratedCode = IsGeneratedCode;
            inValue.Body.AccessName = AccessName;
            GarveVik.CodeGenService.CheckCodeAccessResponse retVal = ((GarveVik.CodeGenService.CServiceSoap)(this)).CheckCodeAccess(inValue);
            return retVal.Body.CheckCodeAccessResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarveVik.CodeGenService.RegisterCodeResponse GarveVik.CodeGenService.CServiceSoap.RegisterCode(GarveVik.CodeGenService.RegisterCodeRequest request) {
            return base.Channel.RegisterCode(request);
        }
        
        public string RegisterCode(string UserName, string Password, string Name, string Address, string Email, string Phone, string ControlCode) {
            GarveVik.CodeGenService.RegisterCodeRequest inValue = new GarveVik.CodeGenService.RegisterCodeRequest();
            inValue.Body = new GarveVik.CodeGenService.RegisterCodeRequestBody();
            inValue.Body.UserName = UserName;
            inValue.Body.Password = Password;
            inValue.Body.Name = Name;
            inValue.Body.Address = Address;
            inValue.Body.Email = Email;
            inValue.Body.Phone = Phone;
            inValue.Body.ControlCode = ControlCode;
            GarveVik.CodeGenService.RegisterCodeResponse retVal = ((GarveVik.CodeGenService.CServiceSoap)(this)).RegisterCode(inValue);
            return retVal.Body.RegisterCodeResult;
        }
    }
}
