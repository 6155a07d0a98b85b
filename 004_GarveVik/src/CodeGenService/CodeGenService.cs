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
    internal class GetCodeStatusResponse {
        
        [MessageBodyMemberAttribute(Name="GetCodeStatusResponse", Namespace="Alvimex.CodeGen", Order=0)]
        public GarveVik.CodeGenService.GetCodeStatusResponseBody Body;
        
        public GetCodeStatusResponse() {
        }
        
        public GetCodeStatusResponse(GarveVik.CodeGenService.GetCodeStatusResponseBody Body) {
            this.Body = Body;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="Alvimex.CodeGen")]
    internal class GetCodeStatusResponseBody {
        
        [DataMemberAttribute(Order=0)]
        public int GetCodeStatusResult;
        
        public GetCodeStatusResponseBody() {
        }
        
        public GetCodeStatusResponseBody(int GetCodeStatusResult) {
            this.GetCodeStatusResult = GetCodeStatusResult;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    internal class ValidGarveVikVersionResponse {
        
        [MessageBodyMemberAttribute(Name="ValidGarveVikVersionResponse", Namespace="Alvimex.CodeGen", Order=0)]
        public GarveVik.CodeGenService.ValidGarveVikVersionResponseBody Body;
        
        public ValidGarveVikVersionResponse() {
        }
        
        public ValidGarveVikVersionResponse(GarveVik.CodeGenService.ValidGarveVikVersionResponseBody Body) {
            this.Body = Body;
        }
    }
}
