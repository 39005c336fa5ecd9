using DEFAULT_ADDRESS_BOOK_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.DEFAULT_ADDRESS_BOOK_TYPE;
using DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class PANEL_CONFIGURATION_ENTRY {
        
        private DEFAULT_ADDRESS_BOOK_TYPE default_address_bookField;
        
        private bool default_address_bookFieldSpecified;
        
        private DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE default_external_address_bookField;
        
        private bool default_external_address_bookFieldSpecified;
        
        private FUNCTION_KEY_SETTING_ENTRY function_key_settingField;
        
        public DEFAULT_ADDRESS_BOOK_TYPE default_address_book {
            get {
                return this.default_address_bookField;
            }
            set {
                this.default_address_bookField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool default_address_bookSpecified {
            get {
                return this.default_address_bookFieldSpecified;
            }
            set {
                this.default_address_bookFieldSpecified = value;
            }
        }
        
        public DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE default_external_address_book {
            get {
                return this.default_external_address_bookField;
            }
            set {
                this.default_external_address_bookField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool default_external_address_bookSpecified {
            get {
                return this.default_external_address_bookFieldSpecified;
            }
            set {
                this.default_external_address_bookFieldSpecified = value;
            }
        }
        
        public FUNCTION_KEY_SETTING_ENTRY function_key_setting {
            get {
                return this.function_key_settingField;
            }
            set {
                this.function_key_settingField = value;
            }
        }
    }
}
