namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY {
        
        private LDAP_DISPLAY_MODE_TYPE display_modeField;
        
        private bool display_modeFieldSpecified;
        
        private EXTERNAL_ADDRESS_BOOK_SEARCH_ENTRY[] search_information_settingField;
        
        private EXTERNAL_ADDRESS_BOOK_DETAIL_ENTRY[] detail_information_settingField;
        
        public LDAP_DISPLAY_MODE_TYPE display_mode {
            get {
                return this.display_modeField;
            }
            set {
                this.display_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool display_modeSpecified {
            get {
                return this.display_modeFieldSpecified;
            }
            set {
                this.display_modeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("search_information_setting")]
        public EXTERNAL_ADDRESS_BOOK_SEARCH_ENTRY[] search_information_setting {
            get {
                return this.search_information_settingField;
            }
            set {
                this.search_information_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("detail_information_setting")]
        public EXTERNAL_ADDRESS_BOOK_DETAIL_ENTRY[] detail_information_setting {
            get {
                return this.detail_information_settingField;
            }
            set {
                this.detail_information_settingField = value;
            }
        }
    }
}
