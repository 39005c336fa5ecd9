using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    // The secured protocol settings the certificate controller checks (properties 10200 and 10234, Conf/property-map.xml);
    // no file shows their wire names, so these are of our own.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class SECURITY_SETTING_ENTRY {
        
        public ON_OFF_TYPE ssl { get; set; }
        
        public ON_OFF_TYPE enhanced_wsd_over_ssl { get; set; }
    }
    
    public partial class system_setting_entry {
        
        public SECURITY_SETTING_ENTRY security_setting { get; set; }
    }
}
