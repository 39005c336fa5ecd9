namespace LocalDeviceAgent {
    using System.ServiceModel;
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "0.4.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="LocalDeviceAgent.ILDAService")]
    internal interface ILDAService {
        
        // CODEGEN: Generating message contract since the wrapper name (EnumeratePrintersRequest) of message EnumeratePrintersRequest does not match the default value (EnumeratePrinters)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILDAService/EnumeratePrinters", ReplyAction="http://tempuri.org/ILDAService/EnumeratePrintersResponse")]
        System.Threading.Tasks.Task<LocalDeviceAgent.EnumeratePrintersResponse> EnumeratePrintersAsync(LocalDeviceAgent.EnumeratePrintersRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetPropertyRequest) of message GetPropertyRequest does not match the default value (GetProperty)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILDAService/GetProperty", ReplyAction="http://tempuri.org/ILDAService/GetPropertyResponse")]
        System.Threading.Tasks.Task<LocalDeviceAgent.GetPropertyResponse> GetPropertyAsync(LocalDeviceAgent.GetPropertyRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SetPropertyRequest) of message SetPropertyRequest does not match the default value (SetProperty)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILDAService/SetProperty", ReplyAction="http://tempuri.org/ILDAService/SetPropertyResponse")]
        System.Threading.Tasks.Task<LocalDeviceAgent.SetPropertyResponse> SetPropertyAsync(LocalDeviceAgent.SetPropertyRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetLastErrorRequest) of message GetLastErrorRequest does not match the default value (GetLastError)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILDAService/GetLastError", ReplyAction="http://tempuri.org/ILDAService/GetLastErrorResponse")]
        System.Threading.Tasks.Task<LocalDeviceAgent.GetLastErrorResponse> GetLastErrorAsync(LocalDeviceAgent.GetLastErrorRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (ClearCacheRequest) of message ClearCacheRequest does not match the default value (ClearCache)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILDAService/ClearCache", ReplyAction="http://tempuri.org/ILDAService/ClearCacheResponse")]
        System.Threading.Tasks.Task<LocalDeviceAgent.ClearCacheResponse> ClearCacheAsync(LocalDeviceAgent.ClearCacheRequest request);
    }
}
