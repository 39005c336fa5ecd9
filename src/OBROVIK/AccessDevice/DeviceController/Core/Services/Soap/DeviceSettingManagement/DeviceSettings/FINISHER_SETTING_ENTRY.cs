using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class FINISHER_SETTING_ENTRY {
        
        private ON_OFF_TYPE manual_staple_settingField;
        
        private bool manual_staple_settingFieldSpecified;
        
        private int manual_staple_auto_clear_timerField;
        
        private bool manual_staple_auto_clear_timerFieldSpecified;
        
        private STAPLE_JOB_FINISHER_JAM_RECOVERY_TYPE staple_job_jam_recovery_settingField;
        
        private bool staple_job_jam_recovery_settingFieldSpecified;
        
        public ON_OFF_TYPE manual_staple_setting {
            get {
                return this.manual_staple_settingField;
            }
            set {
                this.manual_staple_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manual_staple_settingSpecified {
            get {
                return this.manual_staple_settingFieldSpecified;
            }
            set {
                this.manual_staple_settingFieldSpecified = value;
            }
        }
        
        public int manual_staple_auto_clear_timer {
            get {
                return this.manual_staple_auto_clear_timerField;
            }
            set {
                this.manual_staple_auto_clear_timerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manual_staple_auto_clear_timerSpecified {
            get {
                return this.manual_staple_auto_clear_timerFieldSpecified;
            }
            set {
                this.manual_staple_auto_clear_timerFieldSpecified = value;
            }
        }
        
        public STAPLE_JOB_FINISHER_JAM_RECOVERY_TYPE staple_job_jam_recovery_setting {
            get {
                return this.staple_job_jam_recovery_settingField;
            }
            set {
                this.staple_job_jam_recovery_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staple_job_jam_recovery_settingSpecified {
            get {
                return this.staple_job_jam_recovery_settingFieldSpecified;
            }
            set {
                this.staple_job_jam_recovery_settingFieldSpecified = value;
            }
        }
    }
}
