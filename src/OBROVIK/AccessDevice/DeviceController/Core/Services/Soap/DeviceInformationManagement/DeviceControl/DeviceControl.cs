using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute("restart_deviceRequest", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control", IsNullable = false)]
    public partial class restart_deviceRequest
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute("restart_deviceResponse", Namespace = "", IsNullable = false)]
    public partial class restart_deviceResponse
    {

        private RESULT_CODE_TYPE resultField;

        /// <remarks/>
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute("restart_networkRequest", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control", IsNullable = false)]
    public partial class restart_networkRequest
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute("restart_networkResponse", Namespace = "", IsNullable = false)]
    public partial class restart_networkResponse
    {

        private RESULT_CODE_TYPE resultField;

        /// <remarks/>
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute("reset_factory_defaultRequest", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control", IsNullable = false)]
    public partial class reset_factory_defaultRequest
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute("reset_factory_defaultResponse", Namespace = "", IsNullable = false)]
    public partial class reset_factory_defaultResponse
    {

        private RESULT_CODE_TYPE resultField;

        /// <remarks/>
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute("get_option_kit_informationRequest", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control", IsNullable = false)]
    public partial class get_option_kit_informationRequest
    {

        private OPTION_KIT_TYPE typeField;

        /// <remarks/>
        public OPTION_KIT_TYPE type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute("get_option_kit_informationResponse", Namespace = "", IsNullable = false)]
    public partial class get_option_kit_informationResponse
    {

        private RESULT_CODE_TYPE resultField;

        private OPTION_KIT_INFORMATION_ENTRY informationField;

        /// <remarks/>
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

        /// <remarks/>
        public OPTION_KIT_INFORMATION_ENTRY information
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute("activate_option_kitRequest", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control", IsNullable = false)]
    public partial class activate_option_kitRequest
    {

        private OPTION_KIT_TYPE typeField;

        private ACTIVATE_INFORMATION_ENTRY activate_informationField;

        /// <remarks/>
        public OPTION_KIT_TYPE type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <remarks/>
        public ACTIVATE_INFORMATION_ENTRY activate_information
        {
            get
            {
                return this.activate_informationField;
            }
            set
            {
                this.activate_informationField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute("activate_option_kitResponse", Namespace = "", IsNullable = false)]
    public partial class activate_option_kitResponse
    {

        private RESULT_CODE_TYPE resultField;

        /// <remarks/>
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute("register_to_google_cloud_printRequest", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control", IsNullable = false)]
    public partial class register_to_google_cloud_printRequest
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute("register_to_google_cloud_printResponse", Namespace = "", IsNullable = false)]
    public partial class register_to_google_cloud_printResponse
    {

        private RESULT_CODE_TYPE resultField;

        private int idField;

        private bool idFieldSpecified;

        /// <remarks/>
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

        /// <remarks/>
        public int id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified
        {
            get
            {
                return this.idFieldSpecified;
            }
            set
            {
                this.idFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute("unregister_from_google_cloud_printRequest", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control", IsNullable = false)]
    public partial class unregister_from_google_cloud_printRequest
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute("unregister_from_google_cloud_printResponse", Namespace = "", IsNullable = false)]
    public partial class unregister_from_google_cloud_printResponse
    {

        private RESULT_CODE_TYPE resultField;

        /// <remarks/>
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute("check_google_cloud_print_registration_statusRequest", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control", IsNullable = false)]
    public partial class check_google_cloud_print_registration_statusRequest
    {

        private int idField;

        private bool idFieldSpecified;

        /// <remarks/>
        public int id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified
        {
            get
            {
                return this.idFieldSpecified;
            }
            set
            {
                this.idFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute("check_google_cloud_print_registration_statusResponse", Namespace = "", IsNullable = false)]
    public partial class check_google_cloud_print_registration_statusResponse
    {

        private RESULT_CODE_TYPE resultField;

        private DEVICE_REGISTRATION_STATUS_TYPE registration_statusField;

        private bool registration_statusFieldSpecified;

        private string urlField;

        private string mail_addressField;

        /// <remarks/>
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

        /// <remarks/>
        public DEVICE_REGISTRATION_STATUS_TYPE registration_status
        {
            get
            {
                return this.registration_statusField;
            }
            set
            {
                this.registration_statusField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool registration_statusSpecified
        {
            get
            {
                return this.registration_statusFieldSpecified;
            }
            set
            {
                this.registration_statusFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string url
        {
            get
            {
                return this.urlField;
            }
            set
            {
                this.urlField = value;
            }
        }

        /// <remarks/>
        public string mail_address
        {
            get
            {
                return this.mail_addressField;
            }
            set
            {
                this.mail_addressField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    public partial class delete_wifi_persistent_informationRequest
    {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
    public partial class delete_wifi_persistent_informationResponse
    {

        private RESULT_CODE_TYPE resultField;

        /// <remarks/>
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
    }
}
