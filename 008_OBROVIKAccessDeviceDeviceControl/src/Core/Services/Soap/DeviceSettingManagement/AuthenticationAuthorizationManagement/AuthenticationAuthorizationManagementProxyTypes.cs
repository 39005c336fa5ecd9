#pragma warning disable 1591

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement {
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public enum ACCESS_LEVEL_TYPE {

        DEFAULT_ADMINISTRATOR,

        ADMINISTRATOR,

        USER,

        SERVICE_MASTER,
    }
    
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
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public enum COMBINE_PERMIT_PROHIBIT_TYPE {

        NO_LIMITATION,

        ONLY_USE_2_IN_1_AND_4_IN_1,

        ONLY_USE_4_IN_1,
    }
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public enum DUPLEX_PERMIT_PROHIBIT_TYPE {

        NO_LIMITATION,

        ONLY_USE_DUPLEX,
    }
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public enum ECOPRINT_PERMIT_PROHIBIT_TYPE {

        NO_LIMITATION,

        ONLY_USE_ECOPRINT,
    }
    
    public interface IAuthenticationAuthorizationSettingService {
        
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
    public enum ICON_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public enum LDAP_AUTHENTICATION_MODE_TYPE {
        
        Simple,
        
        SASL,
        
        NORMAL,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public enum LDAP_ENCRYPTION_TYPE {
        
        OFF,
        
        LDAPoverSSL,
        
        LDAPv3TLS,
        
        LDAP_OVER_SSL,
        
        LDAP_V3_TLS,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public enum NETWORK_AUTHENTICATION_SERVER_TYPE {
        
        NTLM,
        
        Kerberos,
        
        AccountServer,
    }
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public enum ON_OFF_TYPE {

        OFF,

        ON,
    }
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public enum PASSWORD_RANDOMNESS_TYPE {

        NO_LIMITATION,

        ONE_LETTER_OR_HIGHER,
    }
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public enum PERMIT_PROHIBIT_TYPE {

        PERMIT,

        PROHIBIT,
    }
    
    [GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public enum RESULT_CODE_TYPE
    {
      SUCCESS,
      INTERNAL_ERROR,
      NOT_SUPPORTED_ERROR,
      DEEP_SLEEP_NOW_ERROR,
      OVERLAPPED_REGISTRATION_ERROR,
      NON_REGISTRATION_ERROR,
      INVALID_DATA_TYPE_ERROR,
      INDIVIDUAL_ERROR,
      CAPABILITY_ERROR,
      HTTP_INVALID_PARAM_ERROR,
      HTTP_OUT_OF_RESOURCE_ERROR,
      HTTP_COMMUNICATION_ERROR,
      HTTP_PROCESSING_ERROR,
      HTTP_XMPP_LOGIN_ERROR,
      HTTP_INTERNAL_ERROR,
      HTTP_AUTHENTICATION_ERROR,
      HTTP_REQUEST_ERROR,
      HTTP_SERVER_ERROR,
      HTTP_RESET_ERROR,
      HTTP_ABORTED_ERROR,
      HTTP_OTHER_ERROR,
      XMPP_INVALID_PARAM_ERROR,
      XMPP_OUT_OF_RESOURCE_ERROR,
      XMPP_COMMUNICATION_ERROR,
      XMPP_LOGIN_ERROR,
      XMPP_INTERNAL_ERROR,
      XMPP_OTHER_ERROR,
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
        
        private string typeField;
        
        public string type {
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
        
        private string informationField;
        
        private string typeField;
        
        public string information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
        
        public string type {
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
    }
}
