namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class STAMP_BASIC_SETTING_ENTRY {
        
        private string[] stamp_charactersField;
        
        private STAMP_BASIC_FONT_SETTING_ENTRY page_font_settingField;
        
        private STAMP_BASIC_FONT_SETTING_ENTRY additional_information_font_settingField;
        
        private STAMP_BASIC_FONT_SETTING_ENTRY stamp_font_settingField;
        
        [System.Xml.Serialization.XmlElementAttribute("stamp_characters")]
        public string[] stamp_characters {
            get {
                return this.stamp_charactersField;
            }
            set {
                this.stamp_charactersField = value;
            }
        }
        
        public STAMP_BASIC_FONT_SETTING_ENTRY page_font_setting {
            get {
                return this.page_font_settingField;
            }
            set {
                this.page_font_settingField = value;
            }
        }
        
        public STAMP_BASIC_FONT_SETTING_ENTRY additional_information_font_setting {
            get {
                return this.additional_information_font_settingField;
            }
            set {
                this.additional_information_font_settingField = value;
            }
        }
        
        public STAMP_BASIC_FONT_SETTING_ENTRY stamp_font_setting {
            get {
                return this.stamp_font_settingField;
            }
            set {
                this.stamp_font_settingField = value;
            }
        }
    }
}
