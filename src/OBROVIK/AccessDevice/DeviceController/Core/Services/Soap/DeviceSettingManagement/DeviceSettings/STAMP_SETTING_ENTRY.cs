using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class STAMP_SETTING_ENTRY {
        
        private ON_OFF_TYPE modeField;
        
        private bool modeFieldSpecified;
        
        private string stamp_charactersField;
        
        private STAMP_POSITION_TYPE stamp_positionField;
        
        private bool stamp_positionFieldSpecified;
        
        private FONT_SETTING_ENTRY font_settingField;
        
        private STAMP_ADDITIONAL_MODE_TYPE stamp_additional_modeField;
        
        private bool stamp_additional_modeFieldSpecified;
        
        private STAMP_ORNAMENTAL_STRING_TYPE ornamental_stringField;
        
        private bool ornamental_stringFieldSpecified;
        
        private int rotation_angleField;
        
        private bool rotation_angleFieldSpecified;
        
        public ON_OFF_TYPE mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified {
            get {
                return this.modeFieldSpecified;
            }
            set {
                this.modeFieldSpecified = value;
            }
        }
        
        public string stamp_characters {
            get {
                return this.stamp_charactersField;
            }
            set {
                this.stamp_charactersField = value;
            }
        }
        
        public STAMP_POSITION_TYPE stamp_position {
            get {
                return this.stamp_positionField;
            }
            set {
                this.stamp_positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stamp_positionSpecified {
            get {
                return this.stamp_positionFieldSpecified;
            }
            set {
                this.stamp_positionFieldSpecified = value;
            }
        }
        
        public FONT_SETTING_ENTRY font_setting {
            get {
                return this.font_settingField;
            }
            set {
                this.font_settingField = value;
            }
        }
        
        public STAMP_ADDITIONAL_MODE_TYPE stamp_additional_mode {
            get {
                return this.stamp_additional_modeField;
            }
            set {
                this.stamp_additional_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stamp_additional_modeSpecified {
            get {
                return this.stamp_additional_modeFieldSpecified;
            }
            set {
                this.stamp_additional_modeFieldSpecified = value;
            }
        }
        
        public STAMP_ORNAMENTAL_STRING_TYPE ornamental_string {
            get {
                return this.ornamental_stringField;
            }
            set {
                this.ornamental_stringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ornamental_stringSpecified {
            get {
                return this.ornamental_stringFieldSpecified;
            }
            set {
                this.ornamental_stringFieldSpecified = value;
            }
        }
        
        public int rotation_angle {
            get {
                return this.rotation_angleField;
            }
            set {
                this.rotation_angleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rotation_angleSpecified {
            get {
                return this.rotation_angleFieldSpecified;
            }
            set {
                this.rotation_angleFieldSpecified = value;
            }
        }
    }
}
