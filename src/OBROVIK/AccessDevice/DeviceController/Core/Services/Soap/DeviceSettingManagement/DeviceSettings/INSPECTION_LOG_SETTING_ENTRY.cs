namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class INSPECTION_LOG_SETTING_ENTRY {
        
        private INSPECTION_LOG_SENDING_ENTRY access_logField;
        
        private INSPECTION_LOG_SENDING_ENTRY operation_logField;
        
        private INSPECTION_LOG_SENDING_ENTRY security_communication_logField;
        
        public INSPECTION_LOG_SENDING_ENTRY access_log {
            get {
                return this.access_logField;
            }
            set {
                this.access_logField = value;
            }
        }
        
        public INSPECTION_LOG_SENDING_ENTRY operation_log {
            get {
                return this.operation_logField;
            }
            set {
                this.operation_logField = value;
            }
        }
        
        public INSPECTION_LOG_SENDING_ENTRY security_communication_log {
            get {
                return this.security_communication_logField;
            }
            set {
                this.security_communication_logField = value;
            }
        }
    }
}
