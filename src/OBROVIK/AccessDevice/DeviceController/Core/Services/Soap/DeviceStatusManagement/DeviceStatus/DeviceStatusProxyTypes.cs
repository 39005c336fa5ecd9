#pragma warning disable 1591

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceStatusManagement.DeviceStatus {
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/status/device_status")]
    public enum ALERT_TYPE {
    }
    
    public interface IDeviceStatusService {
        
        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);
        
        get_alert_informationResponse get_alert_information(get_alert_informationRequest get_alert_informationRequest);
    }
}
