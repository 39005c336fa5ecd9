using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
using PERMIT_PROHIBIT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.PERMIT_PROHIBIT_TYPE;


namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY {

        private GROUP_AUTHORIZATION_SETTING_ENTRY group_authorization_settingField;

        private NETWORK_USER_PROPERTY_SETTING_ENTRY network_user_property_settingField;

        private USER_AUTHENTICATION_SETTING_ENTRY user_authentication_settingField;

        private SIMPLE_LOGIN_SETTING_ENTRY simple_login_settingField;

        public GROUP_AUTHORIZATION_SETTING_ENTRY group_authorization_setting {
            get {
                return this.group_authorization_settingField;
            }
            set {
                this.group_authorization_settingField = value;
            }
        }

        public NETWORK_USER_PROPERTY_SETTING_ENTRY network_user_property_setting {
            get {
                return this.network_user_property_settingField;
            }
            set {
                this.network_user_property_settingField = value;
            }
        }

        public USER_AUTHENTICATION_SETTING_ENTRY user_authentication_setting {
            get {
                return this.user_authentication_settingField;
            }
            set {
                this.user_authentication_settingField = value;
            }
        }

        public SIMPLE_LOGIN_SETTING_ENTRY simple_login_setting {
            get {
                return this.simple_login_settingField;
            }
            set {
                this.simple_login_settingField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class USER_AUTHENTICATION_SETTING_ENTRY {

        private AUTHENTICATION_MODE_TYPE authentication_modeField;

        private bool authentication_modeFieldSpecified;

        private NETWORK_AUTHENTICATION_SETTING_ENTRY network_authentication_settingField;

        private PERMIT_PROHIBIT_TYPE permit_no_login_id_printField;

        private bool permit_no_login_id_printFieldSpecified;

        private PERMIT_PROHIBIT_TYPE keybord_loginField;

        private bool keybord_loginFieldSpecified;

        private IC_CARD_LOGIN_METHOD_TYPE ic_card_login_methodField;

        private bool ic_card_login_methodFieldSpecified;

        private PERMIT_PROHIBIT_TYPE pin_loginField;

        private bool pin_loginFieldSpecified;

        private ON_OFF_TYPE job_authorization_modeField;

        private bool job_authorization_modeFieldSpecified;

        public AUTHENTICATION_MODE_TYPE authentication_mode {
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

        public NETWORK_AUTHENTICATION_SETTING_ENTRY network_authentication_setting {
            get {
                return this.network_authentication_settingField;
            }
            set {
                this.network_authentication_settingField = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE permit_no_login_id_print {
            get {
                return this.permit_no_login_id_printField;
            }
            set {
                this.permit_no_login_id_printField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool permit_no_login_id_printSpecified {
            get {
                return this.permit_no_login_id_printFieldSpecified;
            }
            set {
                this.permit_no_login_id_printFieldSpecified = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE keybord_login {
            get {
                return this.keybord_loginField;
            }
            set {
                this.keybord_loginField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool keybord_loginSpecified {
            get {
                return this.keybord_loginFieldSpecified;
            }
            set {
                this.keybord_loginFieldSpecified = value;
            }
        }

        public IC_CARD_LOGIN_METHOD_TYPE ic_card_login_method {
            get {
                return this.ic_card_login_methodField;
            }
            set {
                this.ic_card_login_methodField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool ic_card_login_methodSpecified {
            get {
                return this.ic_card_login_methodFieldSpecified;
            }
            set {
                this.ic_card_login_methodFieldSpecified = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE pin_login {
            get {
                return this.pin_loginField;
            }
            set {
                this.pin_loginField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool pin_loginSpecified {
            get {
                return this.pin_loginFieldSpecified;
            }
            set {
                this.pin_loginFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE job_authorization_mode {
            get {
                return this.job_authorization_modeField;
            }
            set {
                this.job_authorization_modeField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool job_authorization_modeSpecified {
            get {
                return this.job_authorization_modeFieldSpecified;
            }
            set {
                this.job_authorization_modeFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public enum AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY_TYPE {

        AUTHENTICATION_AUTHORIZATION_SETTING,
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public enum IC_CARD_LOGIN_METHOD_TYPE {

        False,

        True,

        USE_PIN,
    }
}
