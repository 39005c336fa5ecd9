namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// 送信先情報_Boxフォーム記述子型 ジョブ送信先情報のうち、Boxフォーム情報を記述する要素であることを定義
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    #pragma warning disable 0168,0169,0219,0414
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    #pragma warning disable 0168,0169,0219,0414
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class JOB_CHILD_ELEMENT_BOX_FORM_ENTRY {
        
        private string passwordField;
        
        private uint document_page_idField;
        
        private bool document_page_idFieldSpecified;
        
        private BOX_TYPE box_typeField;
        
        private bool box_typeFieldSpecified;
        
        private uint box_idField;
        
        private bool box_idFieldSpecified;
        
        private uint document_idField;
        
        private bool document_idFieldSpecified;
        
        private string file_nameField;
        
        /// <remarks/>
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        public uint document_page_id {
            get {
                return this.document_page_idField;
            }
            set {
                this.document_page_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool document_page_idSpecified {
            get {
                return this.document_page_idFieldSpecified;
            }
            set {
                this.document_page_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public BOX_TYPE box_type {
            get {
                return this.box_typeField;
            }
            set {
                this.box_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool box_typeSpecified {
            get {
                return this.box_typeFieldSpecified;
            }
            set {
                this.box_typeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public uint box_id {
            get {
                return this.box_idField;
            }
            set {
                this.box_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool box_idSpecified {
            get {
                return this.box_idFieldSpecified;
            }
            set {
                this.box_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public uint document_id {
            get {
                return this.document_idField;
            }
            set {
                this.document_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool document_idSpecified {
            get {
                return this.document_idFieldSpecified;
            }
            set {
                this.document_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string file_name {
            get {
                return this.file_nameField;
            }
            set {
                this.file_nameField = value;
            }
        }
    }
}
