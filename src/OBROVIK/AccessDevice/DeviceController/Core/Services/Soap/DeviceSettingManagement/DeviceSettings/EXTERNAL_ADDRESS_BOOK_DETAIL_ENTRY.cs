namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class EXTERNAL_ADDRESS_BOOK_DETAIL_ENTRY {
        
        private string item_nameField;
        
        private string ldap_parameterField;
        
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
    }
}
