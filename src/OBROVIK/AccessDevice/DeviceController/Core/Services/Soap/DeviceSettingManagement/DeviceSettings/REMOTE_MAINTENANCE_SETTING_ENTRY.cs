using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum REMOTE_MAINTENANCE_CONNECT_TYPE {
        
        All,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class remote_maintenance_setting_entry {
        
        public ON_OFF_TYPE remote_maintenance_mode { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool remote_maintenance_modeSpecified { get; set; }
        
        public REMOTE_MAINTENANCE_CONNECT_TYPE connect_mode { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool connect_modeSpecified { get; set; }
    }
    
    public partial class system_setting_entry {
        
        public remote_maintenance_setting_entry remote_maintenance_setting { get; set; }
    }
}
