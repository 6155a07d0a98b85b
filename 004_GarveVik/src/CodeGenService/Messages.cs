// The request messages and the response parts of the CodeGen service contract (CServiceSoap)
// that the other generated files name, shaped like the generated ones beside them.
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace GarveVik.CodeGenService {
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    internal class ValidGarveVikVersionRequest {
        
        [MessageBodyMemberAttribute(Name="ValidGarveVikVersion", Namespace="Alvimex.CodeGen", Order=0)]
        public GarveVik.CodeGenService.ValidGarveVikVersionRequestBody Body;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="Alvimex.CodeGen")]
    internal class ValidGarveVikVersionRequestBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Password;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Version;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    internal class GetCodeStatusRequest {
        
        [MessageBodyMemberAttribute(Name="GetCodeStatus", Namespace="Alvimex.CodeGen", Order=0)]
        public GarveVik.CodeGenService.GetCodeStatusRequestBody Body;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="Alvimex.CodeGen")]
    internal class GetCodeStatusRequestBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Password;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Code;
        
        [DataMemberAttribute(Order=3)]
        public bool IsGeneratedCode;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    internal class GetCodeAccessLevelRequest {
        
        [MessageBodyMemberAttribute(Name="GetCodeAccessLevel", Namespace="Alvimex.CodeGen", Order=0)]
        public GarveVik.CodeGenService.GetCodeAccessLevelRequestBody Body;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="Alvimex.CodeGen")]
    internal class GetCodeAccessLevelRequestBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Password;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Code;
        
        [DataMemberAttribute(Order=3)]
        public bool IsGeneratedCode;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    internal class CheckCodeAccessRequest {
        
        [MessageBodyMemberAttribute(Name="CheckCodeAccess", Namespace="Alvimex.CodeGen", Order=0)]
        public GarveVik.CodeGenService.CheckCodeAccessRequestBody Body;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="Alvimex.CodeGen")]
    internal class CheckCodeAccessRequestBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Password;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Code;
        
        [DataMemberAttribute(Order=3)]
        public bool IsGeneratedCode;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string AccessName;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    internal class RegisterCodeRequest {
        
        [MessageBodyMemberAttribute(Name="RegisterCode", Namespace="Alvimex.CodeGen", Order=0)]
        public GarveVik.CodeGenService.RegisterCodeRequestBody Body;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="Alvimex.CodeGen")]
    internal class RegisterCodeRequestBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UserName;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Password;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Name;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Address;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string Email;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string Phone;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string ControlCode;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="Alvimex.CodeGen")]
    internal class ValidGarveVikVersionResponseBody {
        
        [DataMemberAttribute(Order=0)]
        public bool ValidGarveVikVersionResult;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    internal class GetCodeAccessLevelResponse {
        
        [MessageBodyMemberAttribute(Name="GetCodeAccessLevelResponse", Namespace="Alvimex.CodeGen", Order=0)]
        public GarveVik.CodeGenService.GetCodeAccessLevelResponseBody Body;
    }
}
