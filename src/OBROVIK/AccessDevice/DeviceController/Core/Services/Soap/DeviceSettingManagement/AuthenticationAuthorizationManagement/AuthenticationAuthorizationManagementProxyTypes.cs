using ACCESS_LEVEL_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ACCESS_LEVEL_TYPE;
using COMBINE_PERMIT_PROHIBIT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.COMBINE_PERMIT_PROHIBIT_TYPE;
using DUPLEX_PERMIT_PROHIBIT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.DUPLEX_PERMIT_PROHIBIT_TYPE;
using ECOPRINT_PERMIT_PROHIBIT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ECOPRINT_PERMIT_PROHIBIT_TYPE;
using LDAP_AUTHENTICATION_MODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.LDAP_AUTHENTICATION_MODE_TYPE;
using LDAP_ENCRYPTION_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.LDAP_ENCRYPTION_TYPE;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
using PASSWORD_RANDOMNESS_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.PASSWORD_RANDOMNESS_TYPE;
using PERMIT_PROHIBIT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.PERMIT_PROHIBIT_TYPE;
#pragma warning disable 1591

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement {
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public enum ACCOUNT_LOCK_USER_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public enum AUTHENTICATION_MODE_TYPE {
        
        LOCAL,
        
        NETWORK,
        
        OFF,
        
        ON_local,
        
        ON_network,
    }
    
    public interface IAuthenticationAuthorizationSettingService {
        
        OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY UserToken { get; set; }
        
        int Timeout { get; set; }
        
        string Url { get; set; }
        
        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);
        
        get_authentication_authorization_configurationResponse get_authentication_authorization_configuration(get_authentication_authorization_configurationRequest get_authentication_authorization_configurationRequest);
        
        set_authentication_authorization_configurationResponse set_authentication_authorization_configuration(set_authentication_authorization_configurationRequest set_authentication_authorization_configurationRequest);
        
        add_group_authorization_informationResponse add_group_authorization_information(GROUP_AUTHORIZATION_PROPERTY_ENTRY[] add_group_authorization_informationRequest);
        
        update_group_authorization_informationResponse update_group_authorization_information(GROUP_AUTHORIZATION_INFORMATION_UPDATE_ENTRY[] update_group_authorization_informationRequest);
        
        delete_group_authorization_informationResponse delete_group_authorization_information(uint[] delete_group_authorization_informationRequest);
        
        search_group_authorization_information_by_group_idResponse search_group_authorization_information_by_group_id(search_group_authorization_information_by_group_idRequest search_group_authorization_information_by_group_idRequest);
        
        get_group_authorization_information_countResponse get_group_authorization_information_count(get_group_authorization_information_countRequest get_group_authorization_information_countRequest);
        
        create_group_authorization_information_enumerationResponse create_group_authorization_information_enumeration(create_group_authorization_information_enumerationRequest create_group_authorization_information_enumerationRequest);
        
        get_group_authorization_information_listResponse get_group_authorization_information_list(get_group_authorization_information_listRequest get_group_authorization_information_listRequest);
        
        destroy_group_authorization_information_enumerationResponse destroy_group_authorization_information_enumeration(destroy_group_authorization_information_enumerationRequest destroy_group_authorization_information_enumerationRequest);
        
        add_simple_login_informationResponse add_simple_login_information(SIMPLE_LOGIN_INFORMATION_ENTRY[] add_simple_login_informationRequest);
        
        update_simple_login_informationResponse update_simple_login_information(SIMPLE_LOGIN_INFORMATION_ENTRY[] update_simple_login_informationRequest);
        
        delete_simple_login_informationResponse delete_simple_login_information(int[] delete_simple_login_informationRequest);
        
        search_simple_login_information_by_idResponse search_simple_login_information_by_id(search_simple_login_information_by_idRequest search_simple_login_information_by_idRequest);
        
        get_simple_login_information_countResponse get_simple_login_information_count(get_simple_login_information_countRequest get_simple_login_information_countRequest);
        
        create_simple_login_information_enumerationResponse create_simple_login_information_enumeration(create_simple_login_information_enumerationRequest create_simple_login_information_enumerationRequest);
        
        get_simple_login_information_listResponse get_simple_login_information_list(get_simple_login_information_listRequest get_simple_login_information_listRequest);
        
        destroy_simple_login_information_enumerationResponse destroy_simple_login_information_enumeration(destroy_simple_login_information_enumerationRequest destroy_simple_login_information_enumerationRequest);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public enum RESULT_CODE_TYPE {
        
        OK,
        
        ERROR,
        
        END_OF_LIST,
        
        ENUMERATION_IS_LOCKED,
        
        DUPLICATED_USER_NAME,
        
        DUPLICATED_ID_IN_FUNCTION_KEY,
        
        AUTHENTICATION_INFO_ALREADY_REGISTERED_IN_DEVICE,
        
        DEVICE_RSLT_SUCCESS,
        
        DEVICE_RSLT_BUSY,
        
        DEVICE_RSLT_INVALID,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public enum ICON_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public enum NETWORK_AUTHENTICATION_SERVER_TYPE {
        
        NTLM,
        
        Kerberos,
        
        AccountServer,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class add_group_authorization_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class add_simple_login_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        private SIMPLE_LOGIN_ERROR_INFORMATION_ENTRY[] error_informationField;
        
        [System.Xml.Serialization.XmlElementAttribute("error_information")]
        public SIMPLE_LOGIN_ERROR_INFORMATION_ENTRY[] error_information {
            get {
                return this.error_informationField;
            }
            set {
                this.error_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting", IsNullable=false)]
    public partial class create_group_authorization_information_enumerationRequest {
        
        private int numberField;
        
        public int number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class create_group_authorization_information_enumerationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private int enumerationField;
        
        private bool enumerationSpecifiedField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
        
        public bool enumerationSpecified {
            get {
                return this.enumerationSpecifiedField;
            }
            set {
                this.enumerationSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class delete_group_authorization_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class delete_simple_login_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        private SIMPLE_LOGIN_ERROR_INFORMATION_ENTRY[] error_informationField;
        
        [System.Xml.Serialization.XmlElementAttribute("error_information")]
        public SIMPLE_LOGIN_ERROR_INFORMATION_ENTRY[] error_information {
            get {
                return this.error_informationField;
            }
            set {
                this.error_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting", IsNullable=false)]
    public partial class destroy_group_authorization_information_enumerationRequest {
        
        private int enumerationField;
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class destroy_group_authorization_information_enumerationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting", IsNullable=false)]
    public partial class get_authentication_authorization_configurationRequest {
        
        private AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY_TYPE typeField;
        
        public AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_authentication_authorization_configurationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY informationField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting", IsNullable=false)]
    public partial class get_group_authorization_information_countRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_group_authorization_information_countResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private int countField;
        
        private bool countSpecifiedField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public int count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        public bool countSpecified {
            get {
                return this.countSpecifiedField;
            }
            set {
                this.countSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting", IsNullable=false)]
    public partial class get_group_authorization_information_listRequest {
        
        private int enumerationField;
        
        private int numberField;
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
        
        public int number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_group_authorization_information_listResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private string[] informationField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public string[] information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
    }
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_service_informationResponse {

        private RESULT_CODE_TYPE resultField;

        private string informationField;

        private string versionField;

        private string release_dateField;

        private string model_nameField;

        /// <remarks/>
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }

        /// <remarks/>
        public string information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }

        /// <remarks/>
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        /// <remarks/>
        public string release_date {
            get {
                return this.release_dateField;
            }
            set {
                this.release_dateField = value;
            }
        }

        /// <remarks/>
        public string model_name {
            get {
                return this.model_nameField;
            }
            set {
                this.model_nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting", IsNullable=false)]
    public partial class search_group_authorization_information_by_group_idRequest {
        
        private int group_idField;
        
        public int group_id {
            get {
                return this.group_idField;
            }
            set {
                this.group_idField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class search_group_authorization_information_by_group_idResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting", IsNullable=false)]
    public partial class set_authentication_authorization_configurationRequest {
        
        private AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY informationField;
        
        private AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY_TYPE typeField;
        
        public AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
        
        public AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class set_authentication_authorization_configurationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class update_group_authorization_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class update_simple_login_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        private SIMPLE_LOGIN_ERROR_INFORMATION_ENTRY[] error_informationField;
        
        [System.Xml.Serialization.XmlElementAttribute("error_information")]
        public SIMPLE_LOGIN_ERROR_INFORMATION_ENTRY[] error_information {
            get {
                return this.error_informationField;
            }
            set {
                this.error_informationField = value;
            }
        }
    }
}
