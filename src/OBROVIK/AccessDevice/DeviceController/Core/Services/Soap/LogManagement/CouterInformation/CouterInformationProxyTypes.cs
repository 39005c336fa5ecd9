using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;
#pragma warning disable 1591

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.CouterInformation {
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/log/counter_information")]
    public enum COUNTER_TYPE {
        
        ALL,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/log/counter_information")]
    public partial class DEVICE_LIFE_COUNTER_ENTRY {
    }
    
}
