namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    #pragma warning disable 0168,0169,0219,0414
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    #pragma warning disable 0168,0169,0219,0414
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class MAIL_INFORMATION_ENTRY {
        
        private string email_subjectField;
        
        private string email_bodyField;
        
        private string ifax_subjectField;
        
        private string ifax_bodyField;
        
        private EMAIL_SELECT_INFORMATION_TYPE information_selectField;
        
        private bool information_selectFieldSpecified;
        
        /// <remarks/>
        public string email_subject {
            get {
                return this.email_subjectField;
            }
            set {
                this.email_subjectField = value;
            }
        }
        
        /// <remarks/>
        public string email_body {
            get {
                return this.email_bodyField;
            }
            set {
                this.email_bodyField = value;
            }
        }
        
        /// <remarks/>
        public string ifax_subject {
            get {
                return this.ifax_subjectField;
            }
            set {
                this.ifax_subjectField = value;
            }
        }
        
        /// <remarks/>
        public string ifax_body {
            get {
                return this.ifax_bodyField;
            }
            set {
                this.ifax_bodyField = value;
            }
        }
        
        /// <remarks/>
        public EMAIL_SELECT_INFORMATION_TYPE information_select {
            get {
                return this.information_selectField;
            }
            set {
                this.information_selectField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool information_selectSpecified {
            get {
                return this.information_selectFieldSpecified;
            }
            set {
                this.information_selectFieldSpecified = value;
            }
        }
    }
}
