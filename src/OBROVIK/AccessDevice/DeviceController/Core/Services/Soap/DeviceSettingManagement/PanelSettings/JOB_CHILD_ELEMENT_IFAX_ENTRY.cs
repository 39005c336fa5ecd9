namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// 送信先情報_IFax記述子型 ジョブ送信先情報のうち、IFax情報を記述する要素であることを定義
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    #pragma warning disable 0168,0169,0219,0414
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    #pragma warning disable 0168,0169,0219,0414
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class JOB_CHILD_ELEMENT_IFAX_ENTRY {
        
        private string addressField;
        
        private IFAX_MODE_TYPE modeField;
        
        private bool modeFieldSpecified;
        
        private IMAGE_RESOLUTION_TYPE[] send_resolutionField;
        
        private IFAX_IMAGE_FILE_FORMAT_TYPE file_formatField;
        
        private bool file_formatFieldSpecified;
        
        private IFAX_SENDING_SIZE_TYPE file_sizeField;
        
        private bool file_sizeFieldSpecified;
        
        private SENDING_MODE_TYPE sending_modeField;
        
        private bool sending_modeFieldSpecified;
        
        /// <remarks/>
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        /// <remarks/>
        public IFAX_MODE_TYPE mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified {
            get {
                return this.modeFieldSpecified;
            }
            set {
                this.modeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("send_resolution")]
        public IMAGE_RESOLUTION_TYPE[] send_resolution {
            get {
                return this.send_resolutionField;
            }
            set {
                this.send_resolutionField = value;
            }
        }
        
        /// <remarks/>
        public IFAX_IMAGE_FILE_FORMAT_TYPE file_format {
            get {
                return this.file_formatField;
            }
            set {
                this.file_formatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool file_formatSpecified {
            get {
                return this.file_formatFieldSpecified;
            }
            set {
                this.file_formatFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public IFAX_SENDING_SIZE_TYPE file_size {
            get {
                return this.file_sizeField;
            }
            set {
                this.file_sizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool file_sizeSpecified {
            get {
                return this.file_sizeFieldSpecified;
            }
            set {
                this.file_sizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SENDING_MODE_TYPE sending_mode {
            get {
                return this.sending_modeField;
            }
            set {
                this.sending_modeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sending_modeSpecified {
            get {
                return this.sending_modeFieldSpecified;
            }
            set {
                this.sending_modeFieldSpecified = value;
            }
        }
    }
}
