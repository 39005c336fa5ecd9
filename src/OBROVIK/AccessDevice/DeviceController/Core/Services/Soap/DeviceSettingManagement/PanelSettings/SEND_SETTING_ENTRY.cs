using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// 送信設定記述子型 送信設定情報を記述する要素であることを定義
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    #pragma warning disable 0168,0169,0219,0414
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    #pragma warning disable 0168,0169,0219,0414
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class SEND_SETTING_ENTRY {
        
        private SEND_SCAN_RESOLUTION_ENTRY send_scan_resolutionField;
        
        private SENDING_SIZE_TYPE send_size_selectionField;
        
        private bool send_size_selectionFieldSpecified;
        
        private MAIL_INFORMATION_ENTRY mail_informationField;
        
        private ON_OFF_TYPE secure_sendField;
        
        private bool secure_sendFieldSpecified;
        
        private FAX_DIRECT_TRANSMISSION_MODE_TYPE fax_direct_transmissionField;
        
        private bool fax_direct_transmissionFieldSpecified;
        
        private ON_OFF_TYPE banner_sendingField;
        
        private bool banner_sendingFieldSpecified;
        
        /// <remarks/>
        public SEND_SCAN_RESOLUTION_ENTRY send_scan_resolution {
            get {
                return this.send_scan_resolutionField;
            }
            set {
                this.send_scan_resolutionField = value;
            }
        }
        
        /// <remarks/>
        public SENDING_SIZE_TYPE send_size_selection {
            get {
                return this.send_size_selectionField;
            }
            set {
                this.send_size_selectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool send_size_selectionSpecified {
            get {
                return this.send_size_selectionFieldSpecified;
            }
            set {
                this.send_size_selectionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public MAIL_INFORMATION_ENTRY mail_information {
            get {
                return this.mail_informationField;
            }
            set {
                this.mail_informationField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE secure_send {
            get {
                return this.secure_sendField;
            }
            set {
                this.secure_sendField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool secure_sendSpecified {
            get {
                return this.secure_sendFieldSpecified;
            }
            set {
                this.secure_sendFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public FAX_DIRECT_TRANSMISSION_MODE_TYPE fax_direct_transmission {
            get {
                return this.fax_direct_transmissionField;
            }
            set {
                this.fax_direct_transmissionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_direct_transmissionSpecified {
            get {
                return this.fax_direct_transmissionFieldSpecified;
            }
            set {
                this.fax_direct_transmissionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE banner_sending {
            get {
                return this.banner_sendingField;
            }
            set {
                this.banner_sendingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool banner_sendingSpecified {
            get {
                return this.banner_sendingFieldSpecified;
            }
            set {
                this.banner_sendingFieldSpecified = value;
            }
        }
    }
}
