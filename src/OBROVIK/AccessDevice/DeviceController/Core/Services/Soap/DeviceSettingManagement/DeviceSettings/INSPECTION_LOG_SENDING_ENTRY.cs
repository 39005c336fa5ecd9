using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class INSPECTION_LOG_SENDING_ENTRY {
        
        private ON_OFF_TYPE logging_enableField;
        
        private bool logging_enableFieldSpecified;
        
        private ON_OFF_TYPE sending_enableField;
        
        private bool sending_enableFieldSpecified;
        
        private int log_countField;
        
        private bool log_countFieldSpecified;
        
        private string destinationField;
        
        private string subjectField;
        
        public ON_OFF_TYPE logging_enable {
            get {
                return this.logging_enableField;
            }
            set {
                this.logging_enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool logging_enableSpecified {
            get {
                return this.logging_enableFieldSpecified;
            }
            set {
                this.logging_enableFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE sending_enable {
            get {
                return this.sending_enableField;
            }
            set {
                this.sending_enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sending_enableSpecified {
            get {
                return this.sending_enableFieldSpecified;
            }
            set {
                this.sending_enableFieldSpecified = value;
            }
        }
        
        public int log_count {
            get {
                return this.log_countField;
            }
            set {
                this.log_countField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool log_countSpecified {
            get {
                return this.log_countFieldSpecified;
            }
            set {
                this.log_countFieldSpecified = value;
            }
        }
        
        public string destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
            }
        }
        
        public string subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
    }
}
