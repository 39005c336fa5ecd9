using FILE_FORMAT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.FILE_FORMAT_TYPE;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class FAX_SERVER_LINKAGE_ENTRY
    {
        private ON_OFF_TYPE modeField;
        private bool modeFieldSpecified;
        private string domain_nameField;
        private string prefixField;
        private string suffixField;
        private string host_nameField;
        private int port_numberField;
        private bool port_numberFieldSpecified;
        private FILE_FORMAT_TYPE file_formatField;
        private bool file_formatFieldSpecified;
        private EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY[] external_address_book_settingField;
        private FAX_SERVER_ADDRESS_BOOK_TYPE default_address_bookField;
        private bool default_address_bookFieldSpecified;
        public ON_OFF_TYPE mode
        {
            get { return modeField; }
            set { modeField = value; }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified
        {
            get { return modeFieldSpecified; }
            set { modeFieldSpecified = value; }
        }
        public string domain_name
        {
            get { return domain_nameField; }
            set { domain_nameField = value; }
        }
        public string prefix
        {
            get { return prefixField; }
            set { prefixField = value; }
        }
        public string suffix
        {
            get { return suffixField; }
            set { suffixField = value; }
        }
        public string host_name
        {
            get { return host_nameField; }
            set { host_nameField = value; }
        }
        public int port_number
        {
            get { return port_numberField; }
            set { port_numberField = value; }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified
        {
            get { return port_numberFieldSpecified; }
            set { port_numberFieldSpecified = value; }
        }
        public FILE_FORMAT_TYPE file_format
        {
            get { return file_formatField; }
            set { file_formatField = value; }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool file_formatSpecified
        {
            get { return file_formatFieldSpecified; }
            set { file_formatFieldSpecified = value; }
        }
        [System.Xml.Serialization.XmlElementAttribute("external_address_book_setting")]
        public EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY[] external_address_book_setting
        {
            get { return external_address_book_settingField; }
            set { external_address_book_settingField = value; }
        }
        public FAX_SERVER_ADDRESS_BOOK_TYPE default_address_book
        {
            get { return default_address_bookField; }
            set { default_address_bookField = value; }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool default_address_bookSpecified
        {
            get { return default_address_bookFieldSpecified; }
            set { default_address_bookFieldSpecified = value; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class FAX_SERVER_SMTP_ENTRY
    {
        private int smtp_port_numberField;
        private bool smtp_port_numberFieldSpecified;
        private string smtp_server_nameField;
        private int smtp_server_timeoutField;
        private bool smtp_server_timeoutFieldSpecified;
        private SMTP_AUTHENTICATION_PROTOCOL_TYPE authentication_protocolField;

        private bool authentication_protocolFieldSpecified;

        private SMTP_AUTHENTICATE_AS_TYPE authenticate_asField;

        private bool authenticate_asFieldSpecified;

        private string login_user_nameField;

        private string login_passwordField;

        private int pop_before_smtp_timeoutField;

        private bool pop_before_smtp_timeoutFieldSpecified;

        private SMTP_MESSAGE_SETTING_ENTRY send_message_settingField;

        private EMAIL_DOMAIN_RESTRICTION_TYPE domain_restriction_modeField;

        private bool domain_restriction_modeFieldSpecified;

        private string[] domain_nameField;

        private SSL_ENCRYPTION_TYPE smtps_protocol_modeField;

        private bool smtps_protocol_modeFieldSpecified;

        private ON_OFF_TYPE enable_modeField;

        private bool enable_modeFieldSpecified;

        public int smtp_port_number
        {
            get { return smtp_port_numberField; }
            set { smtp_port_numberField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool smtp_port_numberSpecified
        {
            get { return smtp_port_numberFieldSpecified; }
            set { smtp_port_numberFieldSpecified = value; }
        }

        public string smtp_server_name
        {
            get { return smtp_server_nameField; }
            set { smtp_server_nameField = value; }
        }

        public int smtp_server_timeout
        {
            get { return smtp_server_timeoutField; }
            set { smtp_server_timeoutField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool smtp_server_timeoutSpecified
        {
            get { return smtp_server_timeoutFieldSpecified; }
            set { smtp_server_timeoutFieldSpecified = value; }
        }

        public SMTP_AUTHENTICATION_PROTOCOL_TYPE authentication_protocol
        {
            get { return authentication_protocolField; }
            set { authentication_protocolField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_protocolSpecified
        {
            get { return authentication_protocolFieldSpecified; }
            set { authentication_protocolFieldSpecified = value; }
        }

        public SMTP_AUTHENTICATE_AS_TYPE authenticate_as
        {
            get { return authenticate_asField; }
            set { authenticate_asField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authenticate_asSpecified
        {
            get { return authenticate_asFieldSpecified; }
            set { authenticate_asFieldSpecified = value; }
        }

        public string login_user_name
        {
            get { return login_user_nameField; }
            set { login_user_nameField = value; }
        }

        public string login_password
        {
            get { return login_passwordField; }
            set { login_passwordField = value; }
        }

        public int pop_before_smtp_timeout
        {
            get { return pop_before_smtp_timeoutField; }
            set { pop_before_smtp_timeoutField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pop_before_smtp_timeoutSpecified
        {
            get { return pop_before_smtp_timeoutFieldSpecified; }
            set { pop_before_smtp_timeoutFieldSpecified = value; }
        }

        public SMTP_MESSAGE_SETTING_ENTRY send_message_setting
        {
            get { return send_message_settingField; }
            set { send_message_settingField = value; }
        }

        public EMAIL_DOMAIN_RESTRICTION_TYPE domain_restriction_mode
        {
            get { return domain_restriction_modeField; }
            set { domain_restriction_modeField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool domain_restriction_modeSpecified
        {
            get { return domain_restriction_modeFieldSpecified; }
            set { domain_restriction_modeFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("domain_name")]
        public string[] domain_name
        {
            get { return domain_nameField; }
            set { domain_nameField = value; }
        }

        public SSL_ENCRYPTION_TYPE smtps_protocol_mode
        {
            get { return smtps_protocol_modeField; }
            set { smtps_protocol_modeField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool smtps_protocol_modeSpecified
        {
            get { return smtps_protocol_modeFieldSpecified; }
            set { smtps_protocol_modeFieldSpecified = value; }
        }

        public ON_OFF_TYPE enable_mode
        {
            get { return enable_modeField; }
            set { enable_modeField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enable_modeSpecified
        {
            get { return enable_modeFieldSpecified; }
            set { enable_modeFieldSpecified = value; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class FAX_SERVER_POP3_USER_ENTRY
    {
        private string server_nameField;

        private int port_numberField;

        private bool port_numberFieldSpecified;

        private int timeoutField;

        private bool timeoutFieldSpecified;

        private string user_nameField;

        private string passwordField;

        private ON_OFF_TYPE apop_modeField;

        private bool apop_modeFieldSpecified;

        public string server_name
        {
            get { return server_nameField; }
            set { server_nameField = value; }
        }

        public int port_number
        {
            get { return port_numberField; }
            set { port_numberField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified
        {
            get { return port_numberFieldSpecified; }
            set { port_numberFieldSpecified = value; }
        }

        public int timeout
        {
            get { return timeoutField; }
            set { timeoutField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeoutSpecified
        {
            get { return timeoutFieldSpecified; }
            set { timeoutFieldSpecified = value; }
        }

        public string user_name
        {
            get { return user_nameField; }
            set { user_nameField = value; }
        }

        public string password
        {
            get { return passwordField; }
            set { passwordField = value; }
        }

        public ON_OFF_TYPE apop_mode
        {
            get { return apop_modeField; }
            set { apop_modeField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool apop_modeSpecified
        {
            get { return apop_modeFieldSpecified; }
            set { apop_modeFieldSpecified = value; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class JOB_DIVISION_SETTING_ENTRY
    {
        private JOB_DIVISION_SETTING_TYPE modeField;

        private bool modeFieldSpecified;

        public JOB_DIVISION_SETTING_TYPE mode
        {
            get { return modeField; }
            set { modeField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified
        {
            get { return modeFieldSpecified; }
            set { modeFieldSpecified = value; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class get_job_settingResponse
    {

        private RESULT_CODE_TYPE resultField;

        private JOB_SETTING_ENTRY informationField;

        public RESULT_CODE_TYPE result
        {
            get { return resultField; }
            set { resultField = value; }
        }

        public JOB_SETTING_ENTRY information
        {
            get { return informationField; }
            set { informationField = value; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting", IsNullable = false)]
    public class set_job_settingRequest
    {

        private JOB_SETTING_ENTRY_TYPE typeField;

        private JOB_SETTING_ENTRY informationField;

        public JOB_SETTING_ENTRY_TYPE type
        {
            get { return typeField; }
            set { typeField = value; }
        }

        public JOB_SETTING_ENTRY information
        {
            get { return informationField; }
            set { informationField = value; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class set_job_settingResponse
    {

        private RESULT_CODE_TYPE resultField;

        private JOB_SETTING_ENTRY informationField;

        public RESULT_CODE_TYPE result
        {
            get { return resultField; }
            set { resultField = value; }
        }

        public JOB_SETTING_ENTRY information
        {
            get { return informationField; }
            set { informationField = value; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting", IsNullable = false)]
    public class get_job_setting_capabilityRequest
    {

        private JOB_SETTING_ENTRY_TYPE typeField;

        public JOB_SETTING_ENTRY_TYPE type
        {
            get { return typeField; }
            set { typeField = value; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class get_job_setting_capabilityResponse
    {

        private RESULT_CODE_TYPE resultField;

        private JOB_SETTING_CAPABILITY_ENTRY informationField;

        public RESULT_CODE_TYPE result
        {
            get { return resultField; }
            set { resultField = value; }
        }

        public JOB_SETTING_CAPABILITY_ENTRY information
        {
            get { return informationField; }
            set { informationField = value; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class PRIORITY_NETWORK_ENTRY
    {

        private PRIORITY_NETWORK_TYPE modeField;

        private bool modeFieldSpecified;

        public PRIORITY_NETWORK_TYPE mode
        {
            get { return modeField; }
            set { modeField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified
        {
            get { return modeFieldSpecified; }
            set { modeFieldSpecified = value; }
        }
    }
}
