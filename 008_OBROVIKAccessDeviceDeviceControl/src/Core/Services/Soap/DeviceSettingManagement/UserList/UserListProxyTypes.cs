#pragma warning disable 1591

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList {
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public enum ACCESS_LEVEL_TYPE {

        DEFAULT_ADMINISTRATOR,

        ADMINISTRATOR,

        USER,

        SERVICE_MASTER,
    }
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public enum COMBINE_PERMIT_PROHIBIT_TYPE {

        NO_LIMITATION,

        ONLY_USE_2_IN_1_AND_4_IN_1,

        ONLY_USE_4_IN_1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public enum DEFAULT_ADDRESS_BOOK_TYPE {
        
        ADDRESS_BOOK,
        
        ADDRESS_BOOK_EXTERNAL,
        
        MACHINE_ADDRESS_BOOK,
        
        EXTERNAL_ADDRESS_BOOK,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public enum DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE {
        
        ADDRESS_BOOK_EXTERNAL_1,
        
        ADDRESS_BOOK_EXTERNAL_2,
        
        ADDRESS_BOOK_EXTERNAL_3,
        
        ADDRESS_BOOK_EXTERNAL_4,
        
        ADDRESS_BOOK_1,
        
        ADDRESS_BOOK_2,
        
        ADDRESS_BOOK_3,
        
        ADDRESS_BOOK_4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public enum DEFAULT_SCREEN_TYPE {
        
        STATUS,
        
        COPY,
        
        SEND,
        
        IMAGE_SEND_FILE,
        
        AC_PROGRAM,
        
        COPY_WIDE_AREA,
        
        SEND_WIDE_AREA,
        
        APPLICATION_INTEGRATED,
        
        APPLICATION_INTEGRATED_EXTERNAL,
        
        INTERNET_BROW,
        
        FACSIMILE,
        
        START_IMAGE_REQUIRED,
        
        FACSIMILE_WIDE_AREA_UIV3,
        
        START_IMAGE_REQUIRED_WIDE_AREA,
        
        CUSTOM_BOX,
        
        JOB_BOX,
        
        FACSIMILE_SEND_FILE,
        
        EXTERNAL_MEMORY,
        
        PRINT_BOX,
        
        FACSIMILE_INTERVAL_RX,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public enum DISPLAY_LANGUAGE_TYPE {
        
        ENGLISH,
        
        RUSSIAN,
        
        DUTCH,
        
        FRENCH,
        
        SPANISH,
        
        HUNGARIAN,
        
        ITALIAN,
        
        DANISH,
        
        SWEDISH,
        
        NORWEGIAN,
        
        GERMAN,
        
        PORTUGUESE_BRAZIL,
        
        JAPANESE,
        
        ROMANIAN,
        
        THAI,
        
        GREEK,
        
        POLISH,
        
        TURKISH,
        
        HINDI,
        
        PORTUGUESE_PORTUGAL,
        
        FINNISH,
        
        LITHUANIAN,
        
        CZECH,
        
        KOREAN,
        
        SIMPLIFIED_CHINESE,
        
        TRADITIONAL_CHINESE,
        
        ARABIC,
        
        HEBREW,
    }
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public enum DUPLEX_PERMIT_PROHIBIT_TYPE {

        NO_LIMITATION,

        ONLY_USE_DUPLEX,
    }
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public enum ECOPRINT_PERMIT_PROHIBIT_TYPE {

        NO_LIMITATION,

        ONLY_USE_ECOPRINT,
    }
    
    public interface IUserListService {
        
        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);
        
        add_user_informationResponse add_user_information(USER_INFORMATION_ENTRY[] add_user_informationRequest);
        
        update_user_informationResponse update_user_information(USER_INFORMATION_ENTRY[] update_user_informationRequest);
        
        delete_user_informationResponse delete_user_information(int[] delete_user_informationRequest);
        
        search_user_information_by_login_user_nameResponse search_user_information_by_login_user_name(search_user_information_by_login_user_nameRequest search_user_information_by_login_user_nameRequest);
        
        search_user_information_by_user_nameResponse search_user_information_by_user_name(search_user_information_by_user_nameRequest search_user_information_by_user_nameRequest);
        
        get_user_information_countResponse get_user_information_count(get_user_information_countRequest get_user_information_countRequest);
        
        create_user_information_enumerationResponse create_user_information_enumeration(create_user_information_enumerationRequest create_user_information_enumerationRequest);
        
        get_user_information_listResponse get_user_information_list(get_user_information_listRequest get_user_information_listRequest);
        
        destroy_user_information_enumerationResponse destroy_user_information_enumeration(destroy_user_information_enumerationRequest destroy_user_information_enumerationRequest);
        
        set_panel_shortcut_settingResponse set_panel_shortcut_setting(set_panel_shortcut_settingRequest set_panel_shortcut_settingRequest);
        
        get_panel_shortcut_settingResponse get_panel_shortcut_setting(get_panel_shortcut_settingRequest get_panel_shortcut_settingRequest);
        
        update_passwordResponse update_password(update_passwordRequest update_passwordRequest);
        
        unlock_accountResponse unlock_account(unlock_accountRequest unlock_accountRequest);
    }
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public enum ON_OFF_TYPE {

        OFF,

        ON,
    }
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public enum PERMIT_PROHIBIT_TYPE {

        PERMIT,

        PROHIBIT,
    }
    
    [GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public enum SEND_DEFAULT_SCREEN_TYPE {
        
        SINGLE_DESTINATION,
        
        ADDRESSBOOK,
        
        ADDRESSBOOK_EXTERNAL,
        
        ONE_TOUCH,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public enum SHORTCUT_FUNCTION_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public enum SHORTCUT_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public enum USER_TYPE {
        
        DEVICE_ADMIN,
        
        DEFAULT_GROUP,
        
        NORMAL,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list", IsNullable=false)]
    public partial class create_user_information_enumerationRequest {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class create_user_information_enumerationResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list", IsNullable=false)]
    public partial class destroy_user_information_enumerationRequest {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class destroy_user_information_enumerationResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list", IsNullable=false)]
    public partial class get_panel_shortcut_settingRequest {
        
        private string login_user_nameField;
        
        private string typeField;
        
        public string login_user_name {
            get {
                return this.login_user_nameField;
            }
            set {
                this.login_user_nameField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_panel_shortcut_settingResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list", IsNullable=false)]
    public partial class get_user_information_countRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_user_information_countResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list", IsNullable=false)]
    public partial class get_user_information_listRequest {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_user_information_listResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private USER_INFORMATION_ENTRY[] informationField;
        
        private USER_INFORMATION_ENTRY[] user_informationField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public USER_INFORMATION_ENTRY[] information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
        
        public USER_INFORMATION_ENTRY[] user_information {
            get {
                return this.user_informationField;
            }
            set {
                this.user_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class search_user_information_by_user_nameResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list", IsNullable=false)]
    public partial class set_panel_shortcut_settingRequest {
        
        private string informationField;
        
        private string login_user_nameField;
        
        private string machine_codeField;
        
        private SHORTCUT_INFORMATION_ENTRY shortcut_settingField;
        
        private string typeField;
        
        public string information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
        
        public string login_user_name {
            get {
                return this.login_user_nameField;
            }
            set {
                this.login_user_nameField = value;
            }
        }
        
        public string machine_code {
            get {
                return this.machine_codeField;
            }
            set {
                this.machine_codeField = value;
            }
        }
        
        public SHORTCUT_INFORMATION_ENTRY shortcut_setting {
            get {
                return this.shortcut_settingField;
            }
            set {
                this.shortcut_settingField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class set_panel_shortcut_settingResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list", IsNullable=false)]
    public partial class unlock_accountRequest {
        
        private string login_user_nameField;
        
        public string login_user_name {
            get {
                return this.login_user_nameField;
            }
            set {
                this.login_user_nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class unlock_accountResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list", IsNullable=false)]
    public partial class update_passwordRequest {
        
        private string current_passwordField;
        
        private string new_passwordField;
        
        public string current_password {
            get {
                return this.current_passwordField;
            }
            set {
                this.current_passwordField = value;
            }
        }
        
        public string new_password {
            get {
                return this.new_passwordField;
            }
            set {
                this.new_passwordField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class update_passwordResponse {
        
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
