namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class EXTERNAL_ADDRESS_BOOK_SEARCH_ENTRY {
        
        private string item_nameField;
        
        private string ldap_parameterField;
        
        private string search_resultField;
        
        private SEND_DESTINATION_TYPE send_typeField;
        
        private bool send_typeFieldSpecified;
        
        public string item_name {
            get {
                return this.item_nameField;
            }
            set {
                this.item_nameField = value;
            }
        }
        
        public string ldap_parameter {
            get {
                return this.ldap_parameterField;
            }
            set {
                this.ldap_parameterField = value;
            }
        }
        
        public string search_result {
            get {
                return this.search_resultField;
            }
            set {
                this.search_resultField = value;
            }
        }
        
        public SEND_DESTINATION_TYPE send_type {
            get {
                return this.send_typeField;
            }
            set {
                this.send_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool send_typeSpecified {
            get {
                return this.send_typeFieldSpecified;
            }
            set {
                this.send_typeFieldSpecified = value;
            }
        }
    }
}
