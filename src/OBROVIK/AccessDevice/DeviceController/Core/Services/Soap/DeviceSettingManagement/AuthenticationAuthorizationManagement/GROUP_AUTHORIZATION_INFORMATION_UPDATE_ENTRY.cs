using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using ACCESS_LEVEL_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ACCESS_LEVEL_TYPE;
using COMBINE_PERMIT_PROHIBIT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.COMBINE_PERMIT_PROHIBIT_TYPE;
using DUPLEX_PERMIT_PROHIBIT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.DUPLEX_PERMIT_PROHIBIT_TYPE;
using ECOPRINT_PERMIT_PROHIBIT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ECOPRINT_PERMIT_PROHIBIT_TYPE;
using LDAP_AUTHENTICATION_MODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE;
using LDAP_ENCRYPTION_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.LDAP_ENCRYPTION_TYPE;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
using PASSWORD_RANDOMNESS_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.PASSWORD_RANDOMNESS_TYPE;
using PERMIT_PROHIBIT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.PERMIT_PROHIBIT_TYPE;


namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class GROUP_AUTHORIZATION_INFORMATION_UPDATE_ENTRY {

        private uint group_idField;

        private GROUP_AUTHORIZATION_PROPERTY_ENTRY informationField;

        public uint group_id {
            get {
                return this.group_idField;
            }
            set {
                this.group_idField = value;
            }
        }

        public GROUP_AUTHORIZATION_PROPERTY_ENTRY information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class GROUP_AUTHORIZATION_PROPERTY_ENTRY {

        private uint group_idField;

        private string group_nameField;

        private ACCESS_LEVEL_TYPE access_levelField;

        private bool access_levelFieldSpecified;

        private JOB_AUTHORIZATION_ENTRY job_authorizationField;

        public uint group_id {
            get {
                return this.group_idField;
            }
            set {
                this.group_idField = value;
            }
        }

        public string group_name {
            get {
                return this.group_nameField;
            }
            set {
                this.group_nameField = value;
            }
        }

        public ACCESS_LEVEL_TYPE access_level {
            get {
                return this.access_levelField;
            }
            set {
                this.access_levelField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool access_levelSpecified {
            get {
                return this.access_levelFieldSpecified;
            }
            set {
                this.access_levelFieldSpecified = value;
            }
        }

        public JOB_AUTHORIZATION_ENTRY job_authorization {
            get {
                return this.job_authorizationField;
            }
            set {
                this.job_authorizationField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class JOB_AUTHORIZATION_ENTRY {

        private PERMIT_PROHIBIT_TYPE print_black_and_whiteField;

        private bool print_black_and_whiteFieldSpecified;

        private PERMIT_PROHIBIT_TYPE print_full_colorField;

        private bool print_full_colorFieldSpecified;

        private PERMIT_PROHIBIT_TYPE copy_black_and_whiteField;

        private bool copy_black_and_whiteFieldSpecified;

        private PERMIT_PROHIBIT_TYPE copy_single_colorField;

        private bool copy_single_colorFieldSpecified;

        private PERMIT_PROHIBIT_TYPE copy_full_colorField;

        private bool copy_full_colorFieldSpecified;

        private PERMIT_PROHIBIT_TYPE sendField;

        private bool sendFieldSpecified;

        private PERMIT_PROHIBIT_TYPE fax_sendField;

        private bool fax_sendFieldSpecified;

        private PERMIT_PROHIBIT_TYPE storing_in_boxField;

        private bool storing_in_boxFieldSpecified;

        private PERMIT_PROHIBIT_TYPE storing_in_memoryField;

        private bool storing_in_memoryFieldSpecified;

        private DUPLEX_PERMIT_PROHIBIT_TYPE copy_print_duplexField;

        private bool copy_print_duplexFieldSpecified;

        private COMBINE_PERMIT_PROHIBIT_TYPE copy_print_combineField;

        private bool copy_print_combineFieldSpecified;

        private ECOPRINT_PERMIT_PROHIBIT_TYPE copy_print_ecoprintField;

        private bool copy_print_ecoprintFieldSpecified;

        public PERMIT_PROHIBIT_TYPE print_black_and_white {
            get {
                return this.print_black_and_whiteField;
            }
            set {
                this.print_black_and_whiteField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool print_black_and_whiteSpecified {
            get {
                return this.print_black_and_whiteFieldSpecified;
            }
            set {
                this.print_black_and_whiteFieldSpecified = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE print_full_color {
            get {
                return this.print_full_colorField;
            }
            set {
                this.print_full_colorField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool print_full_colorSpecified {
            get {
                return this.print_full_colorFieldSpecified;
            }
            set {
                this.print_full_colorFieldSpecified = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE copy_black_and_white {
            get {
                return this.copy_black_and_whiteField;
            }
            set {
                this.copy_black_and_whiteField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool copy_black_and_whiteSpecified {
            get {
                return this.copy_black_and_whiteFieldSpecified;
            }
            set {
                this.copy_black_and_whiteFieldSpecified = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE copy_single_color {
            get {
                return this.copy_single_colorField;
            }
            set {
                this.copy_single_colorField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool copy_single_colorSpecified {
            get {
                return this.copy_single_colorFieldSpecified;
            }
            set {
                this.copy_single_colorFieldSpecified = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE copy_full_color {
            get {
                return this.copy_full_colorField;
            }
            set {
                this.copy_full_colorField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool copy_full_colorSpecified {
            get {
                return this.copy_full_colorFieldSpecified;
            }
            set {
                this.copy_full_colorFieldSpecified = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE send {
            get {
                return this.sendField;
            }
            set {
                this.sendField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool sendSpecified {
            get {
                return this.sendFieldSpecified;
            }
            set {
                this.sendFieldSpecified = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE fax_send {
            get {
                return this.fax_sendField;
            }
            set {
                this.fax_sendField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool fax_sendSpecified {
            get {
                return this.fax_sendFieldSpecified;
            }
            set {
                this.fax_sendFieldSpecified = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE storing_in_box {
            get {
                return this.storing_in_boxField;
            }
            set {
                this.storing_in_boxField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool storing_in_boxSpecified {
            get {
                return this.storing_in_boxFieldSpecified;
            }
            set {
                this.storing_in_boxFieldSpecified = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE storing_in_memory {
            get {
                return this.storing_in_memoryField;
            }
            set {
                this.storing_in_memoryField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool storing_in_memorySpecified {
            get {
                return this.storing_in_memoryFieldSpecified;
            }
            set {
                this.storing_in_memoryFieldSpecified = value;
            }
        }

        public DUPLEX_PERMIT_PROHIBIT_TYPE copy_print_duplex {
            get {
                return this.copy_print_duplexField;
            }
            set {
                this.copy_print_duplexField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool copy_print_duplexSpecified {
            get {
                return this.copy_print_duplexFieldSpecified;
            }
            set {
                this.copy_print_duplexFieldSpecified = value;
            }
        }

        public COMBINE_PERMIT_PROHIBIT_TYPE copy_print_combine {
            get {
                return this.copy_print_combineField;
            }
            set {
                this.copy_print_combineField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool copy_print_combineSpecified {
            get {
                return this.copy_print_combineFieldSpecified;
            }
            set {
                this.copy_print_combineFieldSpecified = value;
            }
        }

        public ECOPRINT_PERMIT_PROHIBIT_TYPE copy_print_ecoprint {
            get {
                return this.copy_print_ecoprintField;
            }
            set {
                this.copy_print_ecoprintField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool copy_print_ecoprintSpecified {
            get {
                return this.copy_print_ecoprintFieldSpecified;
            }
            set {
                this.copy_print_ecoprintFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class GROUP_AUTHORIZATION_ERROR_INFORMATION_ENTRY {

        private uint group_idField;

        private RESULT_CODE_TYPE resultField;

        public uint group_id {
            get {
                return this.group_idField;
            }
            set {
                this.group_idField = value;
            }
        }

        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class OPERATION_PERMIT_SETTING_ENTRY {

        private ON_OFF_TYPE addressbookField;

        private bool addressbookFieldSpecified;

        private ON_OFF_TYPE onetouchField;

        private bool onetouchFieldSpecified;

        public ON_OFF_TYPE addressbook {
            get {
                return this.addressbookField;
            }
            set {
                this.addressbookField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool addressbookSpecified {
            get {
                return this.addressbookFieldSpecified;
            }
            set {
                this.addressbookFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE onetouch {
            get {
                return this.onetouchField;
            }
            set {
                this.onetouchField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool onetouchSpecified {
            get {
                return this.onetouchFieldSpecified;
            }
            set {
                this.onetouchFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class GUEST_USER_SETTING_ENTRY {

        private string user_nameField;

        private string furiganaField;

        private string account_codeField;

        private JOB_AUTHORIZATION_ENTRY job_authorizationField;

        public string user_name {
            get {
                return this.user_nameField;
            }
            set {
                this.user_nameField = value;
            }
        }

        public string furigana {
            get {
                return this.furiganaField;
            }
            set {
                this.furiganaField = value;
            }
        }

        public string account_code {
            get {
                return this.account_codeField;
            }
            set {
                this.account_codeField = value;
            }
        }

        public JOB_AUTHORIZATION_ENTRY job_authorization {
            get {
                return this.job_authorizationField;
            }
            set {
                this.job_authorizationField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class EACH_FUNCTION_LOGIN_SETTING_ENTRY {

        private ON_OFF_TYPE modeField;

        private bool modeFieldSpecified;

        private GUEST_USER_SETTING_ENTRY guest_user_settingField;

        private GUEST_USER_SETTING_ENTRY guest2_user_settingField;

        public ON_OFF_TYPE mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool modeSpecified {
            get {
                return this.modeFieldSpecified;
            }
            set {
                this.modeFieldSpecified = value;
            }
        }

        public GUEST_USER_SETTING_ENTRY guest_user_setting {
            get {
                return this.guest_user_settingField;
            }
            set {
                this.guest_user_settingField = value;
            }
        }

        public GUEST_USER_SETTING_ENTRY guest2_user_setting {
            get {
                return this.guest2_user_settingField;
            }
            set {
                this.guest2_user_settingField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class SIMPLE_LOGIN_SETTING_ENTRY {

        private ON_OFF_TYPE simple_login_modeField;

        private bool simple_login_modeFieldSpecified;

        public ON_OFF_TYPE simple_login_mode {
            get {
                return this.simple_login_modeField;
            }
            set {
                this.simple_login_modeField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool simple_login_modeSpecified {
            get {
                return this.simple_login_modeFieldSpecified;
            }
            set {
                this.simple_login_modeFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class GROUP_AUTHORIZATION_SETTING_ENTRY {

        private ON_OFF_TYPE group_authorizationField;

        private bool group_authorizationFieldSpecified;

        public ON_OFF_TYPE group_authorization {
            get {
                return this.group_authorizationField;
            }
            set {
                this.group_authorizationField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool group_authorizationSpecified {
            get {
                return this.group_authorizationFieldSpecified;
            }
            set {
                this.group_authorizationFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class ACQUISITION_OF_USER_INFORMATION_ENTRY {

        private string name1Field;

        private string name2Field;

        private string emailField;

        public string name1 {
            get {
                return this.name1Field;
            }
            set {
                this.name1Field = value;
            }
        }

        public string name2 {
            get {
                return this.name2Field;
            }
            set {
                this.name2Field = value;
            }
        }

        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class LDAP_SETTING_ENTRY {

        private string server_nameField;

        private int port_numberField;

        private bool port_numberFieldSpecified;

        private int search_timeoutField;

        private bool search_timeoutFieldSpecified;

        private LDAP_ENCRYPTION_TYPE encryptionField;

        private bool encryptionFieldSpecified;

        private LDAP_AUTHENTICATION_MODE_TYPE authentication_modeField;

        private bool authentication_modeFieldSpecified;

        public string server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }

        public int port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool port_numberSpecified {
            get {
                return this.port_numberFieldSpecified;
            }
            set {
                this.port_numberFieldSpecified = value;
            }
        }

        public int search_timeout {
            get {
                return this.search_timeoutField;
            }
            set {
                this.search_timeoutField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool search_timeoutSpecified {
            get {
                return this.search_timeoutFieldSpecified;
            }
            set {
                this.search_timeoutFieldSpecified = value;
            }
        }

        public LDAP_ENCRYPTION_TYPE encryption {
            get {
                return this.encryptionField;
            }
            set {
                this.encryptionField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool encryptionSpecified {
            get {
                return this.encryptionFieldSpecified;
            }
            set {
                this.encryptionFieldSpecified = value;
            }
        }

        public LDAP_AUTHENTICATION_MODE_TYPE authentication_mode {
            get {
                return this.authentication_modeField;
            }
            set {
                this.authentication_modeField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool authentication_modeSpecified {
            get {
                return this.authentication_modeFieldSpecified;
            }
            set {
                this.authentication_modeFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class NETWORK_USER_PROPERTY_SETTING_ENTRY {

        private ON_OFF_TYPE obtain_network_user_propertyField;

        private bool obtain_network_user_propertyFieldSpecified;

        private LDAP_SETTING_ENTRY ldap_settingField;

        private ACQUISITION_OF_USER_INFORMATION_ENTRY acquisition_of_user_informationField;

        public ON_OFF_TYPE obtain_network_user_property {
            get {
                return this.obtain_network_user_propertyField;
            }
            set {
                this.obtain_network_user_propertyField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool obtain_network_user_propertySpecified {
            get {
                return this.obtain_network_user_propertyFieldSpecified;
            }
            set {
                this.obtain_network_user_propertyFieldSpecified = value;
            }
        }

        public LDAP_SETTING_ENTRY ldap_setting {
            get {
                return this.ldap_settingField;
            }
            set {
                this.ldap_settingField = value;
            }
        }

        public ACQUISITION_OF_USER_INFORMATION_ENTRY acquisition_of_user_information {
            get {
                return this.acquisition_of_user_informationField;
            }
            set {
                this.acquisition_of_user_informationField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class ACCOUNT_LOCK_SETTING_ENTRY {

        private ON_OFF_TYPE enableField;

        private bool enableFieldSpecified;

        private int login_max_failureField;

        private bool login_max_failureFieldSpecified;

        private int lockout_durationField;

        private bool lockout_durationFieldSpecified;

        private ACCOUNT_LOCK_USER_TYPE user_typeField;

        private bool user_typeFieldSpecified;

        public ON_OFF_TYPE enable {
            get {
                return this.enableField;
            }
            set {
                this.enableField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool enableSpecified {
            get {
                return this.enableFieldSpecified;
            }
            set {
                this.enableFieldSpecified = value;
            }
        }

        public int login_max_failure {
            get {
                return this.login_max_failureField;
            }
            set {
                this.login_max_failureField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool login_max_failureSpecified {
            get {
                return this.login_max_failureFieldSpecified;
            }
            set {
                this.login_max_failureFieldSpecified = value;
            }
        }

        public int lockout_duration {
            get {
                return this.lockout_durationField;
            }
            set {
                this.lockout_durationField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool lockout_durationSpecified {
            get {
                return this.lockout_durationFieldSpecified;
            }
            set {
                this.lockout_durationFieldSpecified = value;
            }
        }

        public ACCOUNT_LOCK_USER_TYPE user_type {
            get {
                return this.user_typeField;
            }
            set {
                this.user_typeField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool user_typeSpecified {
            get {
                return this.user_typeFieldSpecified;
            }
            set {
                this.user_typeFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class PASSWORD_RANDOMNESS_SETTING_ENTRY {

        private ON_OFF_TYPE policy_1Field;

        private bool policy_1FieldSpecified;

        private PASSWORD_RANDOMNESS_TYPE policy_2Field;

        private bool policy_2FieldSpecified;

        private PASSWORD_RANDOMNESS_TYPE policy_3Field;

        private bool policy_3FieldSpecified;

        private PASSWORD_RANDOMNESS_TYPE policy_4Field;

        private bool policy_4FieldSpecified;

        private PASSWORD_RANDOMNESS_TYPE policy_5Field;

        private bool policy_5FieldSpecified;

        public ON_OFF_TYPE policy_1 {
            get {
                return this.policy_1Field;
            }
            set {
                this.policy_1Field = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool policy_1Specified {
            get {
                return this.policy_1FieldSpecified;
            }
            set {
                this.policy_1FieldSpecified = value;
            }
        }

        public PASSWORD_RANDOMNESS_TYPE policy_2 {
            get {
                return this.policy_2Field;
            }
            set {
                this.policy_2Field = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool policy_2Specified {
            get {
                return this.policy_2FieldSpecified;
            }
            set {
                this.policy_2FieldSpecified = value;
            }
        }

        public PASSWORD_RANDOMNESS_TYPE policy_3 {
            get {
                return this.policy_3Field;
            }
            set {
                this.policy_3Field = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool policy_3Specified {
            get {
                return this.policy_3FieldSpecified;
            }
            set {
                this.policy_3FieldSpecified = value;
            }
        }

        public PASSWORD_RANDOMNESS_TYPE policy_4 {
            get {
                return this.policy_4Field;
            }
            set {
                this.policy_4Field = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool policy_4Specified {
            get {
                return this.policy_4FieldSpecified;
            }
            set {
                this.policy_4FieldSpecified = value;
            }
        }

        public PASSWORD_RANDOMNESS_TYPE policy_5 {
            get {
                return this.policy_5Field;
            }
            set {
                this.policy_5Field = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool policy_5Specified {
            get {
                return this.policy_5FieldSpecified;
            }
            set {
                this.policy_5FieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class PASSWORD_POLICY_SETTING_ENTRY {

        private ON_OFF_TYPE enableField;

        private bool enableFieldSpecified;

        private int password_lengthField;

        private bool password_lengthFieldSpecified;

        private PASSWORD_RANDOMNESS_SETTING_ENTRY password_randomnessField;

        private int password_validityField;

        private bool password_validityFieldSpecified;

        public ON_OFF_TYPE enable {
            get {
                return this.enableField;
            }
            set {
                this.enableField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool enableSpecified {
            get {
                return this.enableFieldSpecified;
            }
            set {
                this.enableFieldSpecified = value;
            }
        }

        public int password_length {
            get {
                return this.password_lengthField;
            }
            set {
                this.password_lengthField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool password_lengthSpecified {
            get {
                return this.password_lengthFieldSpecified;
            }
            set {
                this.password_lengthFieldSpecified = value;
            }
        }

        public PASSWORD_RANDOMNESS_SETTING_ENTRY password_randomness {
            get {
                return this.password_randomnessField;
            }
            set {
                this.password_randomnessField = value;
            }
        }

        public int password_validity {
            get {
                return this.password_validityField;
            }
            set {
                this.password_validityField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool password_validitySpecified {
            get {
                return this.password_validityFieldSpecified;
            }
            set {
                this.password_validityFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class DOMAIN_NAME_LIST_ENTRY {

        private string domain_nameField;

        public string domain_name {
            get {
                return this.domain_nameField;
            }
            set {
                this.domain_nameField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class NETWORK_AUTHENTICATION_SETTING_ENTRY {

        private string domain_nameField;

        private string host_nameField;

        private NETWORK_AUTHENTICATION_SERVER_TYPE server_typeField;

        private bool server_typeFieldSpecified;

        private int port_numberField;

        private bool port_numberFieldSpecified;

        private DOMAIN_NAME_LIST_ENTRY[] domain_name_listField;

        private int default_domain_idField;

        private bool default_domain_idFieldSpecified;

        public string domain_name {
            get {
                return this.domain_nameField;
            }
            set {
                this.domain_nameField = value;
            }
        }

        public string host_name {
            get {
                return this.host_nameField;
            }
            set {
                this.host_nameField = value;
            }
        }

        public NETWORK_AUTHENTICATION_SERVER_TYPE server_type {
            get {
                return this.server_typeField;
            }
            set {
                this.server_typeField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool server_typeSpecified {
            get {
                return this.server_typeFieldSpecified;
            }
            set {
                this.server_typeFieldSpecified = value;
            }
        }

        public int port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool port_numberSpecified {
            get {
                return this.port_numberFieldSpecified;
            }
            set {
                this.port_numberFieldSpecified = value;
            }
        }

        [XmlElementAttribute("domain_name_list")]
        public DOMAIN_NAME_LIST_ENTRY[] domain_name_list {
            get {
                return this.domain_name_listField;
            }
            set {
                this.domain_name_listField = value;
            }
        }

        public int default_domain_id {
            get {
                return this.default_domain_idField;
            }
            set {
                this.default_domain_idField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool default_domain_idSpecified {
            get {
                return this.default_domain_idFieldSpecified;
            }
            set {
                this.default_domain_idFieldSpecified = value;
            }
        }
    }
}
