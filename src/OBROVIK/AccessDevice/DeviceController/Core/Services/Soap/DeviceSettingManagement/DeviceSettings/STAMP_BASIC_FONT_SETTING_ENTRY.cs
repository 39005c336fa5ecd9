namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class STAMP_BASIC_FONT_SETTING_ENTRY {
        
        private FONT_TYPE typeField;
        
        private bool typeFieldSpecified;
        
        private int size1Field;
        
        private bool size1FieldSpecified;
        
        private int size2Field;
        
        private bool size2FieldSpecified;
        
        private int size3Field;
        
        private bool size3FieldSpecified;
        
        public FONT_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
        
        public int size1 {
            get {
                return this.size1Field;
            }
            set {
                this.size1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool size1Specified {
            get {
                return this.size1FieldSpecified;
            }
            set {
                this.size1FieldSpecified = value;
            }
        }
        
        public int size2 {
            get {
                return this.size2Field;
            }
            set {
                this.size2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool size2Specified {
            get {
                return this.size2FieldSpecified;
            }
            set {
                this.size2FieldSpecified = value;
            }
        }
        
        public int size3 {
            get {
                return this.size3Field;
            }
            set {
                this.size3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool size3Specified {
            get {
                return this.size3FieldSpecified;
            }
            set {
                this.size3FieldSpecified = value;
            }
        }
    }
}
