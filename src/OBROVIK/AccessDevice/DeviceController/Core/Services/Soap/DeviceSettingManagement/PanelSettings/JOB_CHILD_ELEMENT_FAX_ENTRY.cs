using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// 送信先情報_Fax記述子型 ジョブ送信先情報のうち、FAX情報を記述する要素であることを定義
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    #pragma warning disable 0168,0169,0219,0414
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    #pragma warning disable 0168,0169,0219,0414
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class JOB_CHILD_ELEMENT_FAX_ENTRY {
        
        private string fax_numberField;
        
        private int connection_beginning_speedField;
        
        private bool connection_beginning_speedFieldSpecified;
        
        private ON_OFF_TYPE ecmField;
        
        private bool ecmFieldSpecified;
        
        private string fcode_sub_addressField;
        
        private string fcode_passwordField;
        
        private int code_key_idField;
        
        private bool code_key_idFieldSpecified;
        
        private ON_OFF_TYPE code_send_settingField;
        
        private bool code_send_settingFieldSpecified;
        
        private int code_box_numberField;
        
        private bool code_box_numberFieldSpecified;
        
        private ON_OFF_TYPE code_box_settingField;
        
        private bool code_box_settingFieldSpecified;
        
        /// <remarks/>
        public string fax_number {
            get {
                return this.fax_numberField;
            }
            set {
                this.fax_numberField = value;
            }
        }
        
        /// <remarks/>
        public int connection_beginning_speed {
            get {
                return this.connection_beginning_speedField;
            }
            set {
                this.connection_beginning_speedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool connection_beginning_speedSpecified {
            get {
                return this.connection_beginning_speedFieldSpecified;
            }
            set {
                this.connection_beginning_speedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE ecm {
            get {
                return this.ecmField;
            }
            set {
                this.ecmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ecmSpecified {
            get {
                return this.ecmFieldSpecified;
            }
            set {
                this.ecmFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string fcode_sub_address {
            get {
                return this.fcode_sub_addressField;
            }
            set {
                this.fcode_sub_addressField = value;
            }
        }
        
        /// <remarks/>
        public string fcode_password {
            get {
                return this.fcode_passwordField;
            }
            set {
                this.fcode_passwordField = value;
            }
        }
        
        /// <remarks/>
        public int code_key_id {
            get {
                return this.code_key_idField;
            }
            set {
                this.code_key_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_key_idSpecified {
            get {
                return this.code_key_idFieldSpecified;
            }
            set {
                this.code_key_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE code_send_setting {
            get {
                return this.code_send_settingField;
            }
            set {
                this.code_send_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_send_settingSpecified {
            get {
                return this.code_send_settingFieldSpecified;
            }
            set {
                this.code_send_settingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int code_box_number {
            get {
                return this.code_box_numberField;
            }
            set {
                this.code_box_numberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_box_numberSpecified {
            get {
                return this.code_box_numberFieldSpecified;
            }
            set {
                this.code_box_numberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE code_box_setting {
            get {
                return this.code_box_settingField;
            }
            set {
                this.code_box_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_box_settingSpecified {
            get {
                return this.code_box_settingFieldSpecified;
            }
            set {
                this.code_box_settingFieldSpecified = value;
            }
        }
    }
}
