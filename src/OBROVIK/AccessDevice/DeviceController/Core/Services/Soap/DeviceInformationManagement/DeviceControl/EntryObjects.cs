using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control", IsNullable = false)]
    public class get_service_informationRequest
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    public class ACTIVATE_INFORMATION_ENTRY
    {

        private ACTIVATE_MODE_TYPE activate_modeField;

        private string activate_codeField;

        public ACTIVATE_MODE_TYPE activate_mode
        {
            get
            {
                return this.activate_modeField;
            }
            set
            {
                this.activate_modeField = value;
            }
        }

        public string activate_code
        {
            get
            {
                return this.activate_codeField;
            }
            set
            {
                this.activate_codeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    public class DATE_TIME_ENTRY
    {

        private int secondField;

        private int minuteField;

        private int hourField;

        private int dayField;

        private int monthField;

        private int yearField;

        private int wdayField;

        private int ydayField;

        private int is_dstField;

        private int time_zoneField;

        public int second
        {
            get
            {
                return this.secondField;
            }
            set
            {
                this.secondField = value;
            }
        }

        public int minute
        {
            get
            {
                return this.minuteField;
            }
            set
            {
                this.minuteField = value;
            }
        }

        public int hour
        {
            get
            {
                return this.hourField;
            }
            set
            {
                this.hourField = value;
            }
        }

        public int day
        {
            get
            {
                return this.dayField;
            }
            set
            {
                this.dayField = value;
            }
        }

        public int month
        {
            get
            {
                return this.monthField;
            }
            set
            {
                this.monthField = value;
            }
        }

        public int year
        {
            get
            {
                return this.yearField;
            }
            set
            {
                this.yearField = value;
            }
        }

        public int wday
        {
            get
            {
                return this.wdayField;
            }
            set
            {
                this.wdayField = value;
            }
        }

        public int yday
        {
            get
            {
                return this.ydayField;
            }
            set
            {
                this.ydayField = value;
            }
        }

        public int is_dst
        {
            get
            {
                return this.is_dstField;
            }
            set
            {
                this.is_dstField = value;
            }
        }

        public int time_zone
        {
            get
            {
                return this.time_zoneField;
            }
            set
            {
                this.time_zoneField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    public class OPTION_KIT_INFORMATION_ENTRY
    {

        private OPTION_KIT_STATUS_TYPE statusField;

        private ACTIVATE_MODE_TYPE activate_modeField;

        private bool activate_modeFieldSpecified;

        private int remaining_trial_countersField;

        private bool remaining_trial_countersFieldSpecified;

        private DATE_TIME_ENTRY expiration_date_of_trialField;

        public OPTION_KIT_STATUS_TYPE status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        public ACTIVATE_MODE_TYPE activate_mode
        {
            get
            {
                return this.activate_modeField;
            }
            set
            {
                this.activate_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activate_modeSpecified
        {
            get
            {
                return this.activate_modeFieldSpecified;
            }
            set
            {
                this.activate_modeFieldSpecified = value;
            }
        }

        public int remaining_trial_counters
        {
            get
            {
                return this.remaining_trial_countersField;
            }
            set
            {
                this.remaining_trial_countersField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool remaining_trial_countersSpecified
        {
            get
            {
                return this.remaining_trial_countersFieldSpecified;
            }
            set
            {
                this.remaining_trial_countersFieldSpecified = value;
            }
        }

        public DATE_TIME_ENTRY expiration_date_of_trial
        {
            get
            {
                return this.expiration_date_of_trialField;
            }
            set
            {
                this.expiration_date_of_trialField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class get_service_informationResponse
    {

        private RESULT_CODE_TYPE resultField;

        private string informationField;

        private string versionField;

        private string release_dateField;

        private string model_nameField;

        public RESULT_CODE_TYPE result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }

        public string information
        {
            get
            {
                return this.informationField;
            }
            set
            {
                this.informationField = value;
            }
        }

        public string version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        public string release_date
        {
            get
            {
                return this.release_dateField;
            }
            set
            {
                this.release_dateField = value;
            }
        }

        public string model_name
        {
            get
            {
                return this.model_nameField;
            }
            set
            {
                this.model_nameField = value;
            }
        }
    }
}
