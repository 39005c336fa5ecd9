namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// ジョブ送信先情報記述子型 ジョブ送信先情報を記述する要素であることを定義
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    #pragma warning disable 0168,0169,0219,0414
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    #pragma warning disable 0168,0169,0219,0414
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class JOB_CHILD_ELEMENT_ENTRY {
        
        private JOB_CHILD_ELEMENT_EMAIL_ENTRY[] email_informationField;
        
        private JOB_CHILD_ELEMENT_FTP_ENTRY[] ftp_informationField;
        
        private JOB_CHILD_ELEMENT_SMB_ENTRY[] smb_informationField;
        
        private JOB_CHILD_ELEMENT_IFAX_ENTRY[] ifax_informationField;
        
        private JOB_CHILD_ELEMENT_FAX_ENTRY[] fax_informationField;
        
        private JOB_CHILD_ELEMENT_BOX_FORM_ENTRY[] box_form_informationField;
        
        private JOB_CHILD_ELEMENT_BOX_IN_ENTRY[] box_in_informationField;
        
        private JOB_CHILD_ELEMENT_BOX_OUT_ENTRY[] box_out_informationField;
        
        private JOB_CHILD_ELEMENT_APPLICATION_ENTRY[] application_informationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("email_information")]
        public JOB_CHILD_ELEMENT_EMAIL_ENTRY[] email_information {
            get {
                return this.email_informationField;
            }
            set {
                this.email_informationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ftp_information")]
        public JOB_CHILD_ELEMENT_FTP_ENTRY[] ftp_information {
            get {
                return this.ftp_informationField;
            }
            set {
                this.ftp_informationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("smb_information")]
        public JOB_CHILD_ELEMENT_SMB_ENTRY[] smb_information {
            get {
                return this.smb_informationField;
            }
            set {
                this.smb_informationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ifax_information")]
        public JOB_CHILD_ELEMENT_IFAX_ENTRY[] ifax_information {
            get {
                return this.ifax_informationField;
            }
            set {
                this.ifax_informationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("fax_information")]
        public JOB_CHILD_ELEMENT_FAX_ENTRY[] fax_information {
            get {
                return this.fax_informationField;
            }
            set {
                this.fax_informationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("box_form_information")]
        public JOB_CHILD_ELEMENT_BOX_FORM_ENTRY[] box_form_information {
            get {
                return this.box_form_informationField;
            }
            set {
                this.box_form_informationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("box_in_information")]
        public JOB_CHILD_ELEMENT_BOX_IN_ENTRY[] box_in_information {
            get {
                return this.box_in_informationField;
            }
            set {
                this.box_in_informationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("box_out_information")]
        public JOB_CHILD_ELEMENT_BOX_OUT_ENTRY[] box_out_information {
            get {
                return this.box_out_informationField;
            }
            set {
                this.box_out_informationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("application_information")]
        public JOB_CHILD_ELEMENT_APPLICATION_ENTRY[] application_information {
            get {
                return this.application_informationField;
            }
            set {
                this.application_informationField = value;
            }
        }
    }
}
