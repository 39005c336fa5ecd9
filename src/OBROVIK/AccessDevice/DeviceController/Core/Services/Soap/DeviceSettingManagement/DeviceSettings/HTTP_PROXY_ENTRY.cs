using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum PROXY_MODE_TYPE {
        
        OFF,
        
        MANUAL,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class HTTP_PROXY_ENTRY {
        
        public PROXY_MODE_TYPE proxy_mode { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool proxy_modeSpecified { get; set; }
        
        public ON_OFF_TYPE proxy_auto_detect_setting { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool proxy_auto_detect_settingSpecified { get; set; }
        
        public string proxy_server_name_http { get; set; }
        
        public int proxy_port_number_http { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool proxy_port_number_httpSpecified { get; set; }
        
        public string proxy_server_name_ssl { get; set; }
        
        public int proxy_port_number_ssl { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool proxy_port_number_sslSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("proxy_account")]
        public PROXY_ACCOUNT_ENTRY[] proxy_account { get; set; }
    }
    
    public partial class NETWORK_SETTING_ENTRY {
        
        public HTTP_PROXY_ENTRY http_proxy { get; set; }
        
        public System.Xml.XmlElement escl { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting", IsNullable=false)]
    public class get_network_setting_capabilityRequest {
        
        public NETWORK_SETTING_ENTRY_TYPE type { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class get_network_setting_capabilityResponse {
        
        public RESULT_CODE_TYPE result { get; set; }
    }
}
