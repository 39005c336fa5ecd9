using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    // The secured protocol settings the certificate controller checks (properties 10200 and 10234, Conf/property-map.xml)
    // and enhanced WSD that the enhanced WSD rule sets (10233); no file shows their wire names, so these are of our own.
    // A set sends only the settings it names (each one's Specified flag, as the generated types have them).
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class SECURITY_SETTING_ENTRY {
        
        public ON_OFF_TYPE ssl { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sslSpecified { get; set; }
        
        public ON_OFF_TYPE enhanced_wsd { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enhanced_wsdSpecified { get; set; }
        
        public ON_OFF_TYPE enhanced_wsd_over_ssl { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enhanced_wsd_over_sslSpecified { get; set; }
    }
    
    public partial class system_setting_entry {
        
        public SECURITY_SETTING_ENTRY security_setting { get; set; }
    }
}
