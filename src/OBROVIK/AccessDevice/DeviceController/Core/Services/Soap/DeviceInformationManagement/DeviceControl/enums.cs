using System.Xml.Serialization;
using System.CodeDom.Compiler;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl {
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public enum DEVICE_REGISTRATION_STATUS_TYPE {
        
        REGISTRATION_NONE,
        
        REGISTRATION_REGISTERING,
        
        REGISTRATION_REGISTED,
        
        REGISTRATION_COMPLETED,
        
        REGISTRATION_DELETING,
        
        REGISTRATION_ERROR,
    }
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public enum ACTIVATE_MODE_TYPE {
        
        OFFICIAL,
        
        TRIAL,
    }
}
