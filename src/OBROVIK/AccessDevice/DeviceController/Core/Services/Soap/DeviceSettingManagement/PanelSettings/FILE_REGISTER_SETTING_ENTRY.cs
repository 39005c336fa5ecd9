namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// ファイル保存設定記述子型 ファイル保存設定情報を記述する要素であることを定義
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    #pragma warning disable 0168,0169,0219,0414
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    #pragma warning disable 0168,0169,0219,0414
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class FILE_REGISTER_SETTING_ENTRY {
        
        private SENDING_SIZE_TYPE storing_sizeField;
        
        private bool storing_sizeFieldSpecified;
        
        private string fax_sub_addressField;
        
        private string fax_sub_address_passwordField;
        
        /// <remarks/>
        public SENDING_SIZE_TYPE storing_size {
            get {
                return this.storing_sizeField;
            }
            set {
                this.storing_sizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storing_sizeSpecified {
            get {
                return this.storing_sizeFieldSpecified;
            }
            set {
                this.storing_sizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string fax_sub_address {
            get {
                return this.fax_sub_addressField;
            }
            set {
                this.fax_sub_addressField = value;
            }
        }
        
        /// <remarks/>
        public string fax_sub_address_password {
            get {
                return this.fax_sub_address_passwordField;
            }
            set {
                this.fax_sub_address_passwordField = value;
            }
        }
    }
}
