namespace GarveVik.CodeGenService
{
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="Alvimex.CodeGen", ConfigurationName="CodeGenService.CServiceSoap")]
    internal interface CServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="Alvimex.CodeGen/ValidGarveVikVersion", ReplyAction="*")]
        ValidGarveVikVersionResponse ValidGarveVikVersion(ValidGarveVikVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Alvimex.CodeGen/GetCodeStatus", ReplyAction="*")]
        GetCodeStatusResponse GetCodeStatus(GetCodeStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Alvimex.CodeGen/GetCodeAccessLevel", ReplyAction="*")]
        GetCodeAccessLevelResponse GetCodeAccessLevel(GetCodeAccessLevelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Alvimex.CodeGen/CheckCodeAccess", ReplyAction="*")]
        CheckCodeAccessResponse CheckCodeAccess(CheckCodeAccessRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Alvimex.CodeGen/RegisterCode", ReplyAction="*")]
        RegisterCodeResponse RegisterCode(RegisterCodeRequest request);
    }
}
