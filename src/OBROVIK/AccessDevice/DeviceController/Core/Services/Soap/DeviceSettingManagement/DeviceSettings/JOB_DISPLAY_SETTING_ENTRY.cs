using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class JOB_DISPLAY_SETTING_ENTRY {
        
        private PJL_JOB_NAME_DISPLAY_TYPE pjl_job_name_displayField;
        
        private bool pjl_job_name_displayFieldSpecified;
        
        private ON_OFF_TYPE pjl_user_name_displayField;
        
        private bool pjl_user_name_displayFieldSpecified;
        
        private string[] print_job_status_display_itemField;
        
        private string[] send_job_status_display_itemField;
        
        private string[] store_job_status_display_itemField;
        
        private JOB_LOG_DISPLAY_MODE_TYPE job_status_display_modeField;
        
        private bool job_status_display_modeFieldSpecified;
        
        private JOB_LOG_DISPLAY_MODE_TYPE fax_communication_log_display_modeField;
        
        private bool fax_communication_log_display_modeFieldSpecified;
        
        public PJL_JOB_NAME_DISPLAY_TYPE pjl_job_name_display {
            get {
                return this.pjl_job_name_displayField;
            }
            set {
                this.pjl_job_name_displayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pjl_job_name_displaySpecified {
            get {
                return this.pjl_job_name_displayFieldSpecified;
            }
            set {
                this.pjl_job_name_displayFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE pjl_user_name_display {
            get {
                return this.pjl_user_name_displayField;
            }
            set {
                this.pjl_user_name_displayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pjl_user_name_displaySpecified {
            get {
                return this.pjl_user_name_displayFieldSpecified;
            }
            set {
                this.pjl_user_name_displayFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("print_job_status_display_item")]
        public string[] print_job_status_display_item {
            get {
                return this.print_job_status_display_itemField;
            }
            set {
                this.print_job_status_display_itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("send_job_status_display_item")]
        public string[] send_job_status_display_item {
            get {
                return this.send_job_status_display_itemField;
            }
            set {
                this.send_job_status_display_itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("store_job_status_display_item")]
        public string[] store_job_status_display_item {
            get {
                return this.store_job_status_display_itemField;
            }
            set {
                this.store_job_status_display_itemField = value;
            }
        }
        
        public JOB_LOG_DISPLAY_MODE_TYPE job_status_display_mode {
            get {
                return this.job_status_display_modeField;
            }
            set {
                this.job_status_display_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool job_status_display_modeSpecified {
            get {
                return this.job_status_display_modeFieldSpecified;
            }
            set {
                this.job_status_display_modeFieldSpecified = value;
            }
        }
        
        public JOB_LOG_DISPLAY_MODE_TYPE fax_communication_log_display_mode {
            get {
                return this.fax_communication_log_display_modeField;
            }
            set {
                this.fax_communication_log_display_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_communication_log_display_modeSpecified {
            get {
                return this.fax_communication_log_display_modeFieldSpecified;
            }
            set {
                this.fax_communication_log_display_modeFieldSpecified = value;
            }
        }
    }
}
