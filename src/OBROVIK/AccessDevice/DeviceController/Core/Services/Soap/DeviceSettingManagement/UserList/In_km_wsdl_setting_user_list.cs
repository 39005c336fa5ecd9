using ACCESS_LEVEL_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ACCESS_LEVEL_TYPE;
using COMBINE_PERMIT_PROHIBIT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.COMBINE_PERMIT_PROHIBIT_TYPE;
using DUPLEX_PERMIT_PROHIBIT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.DUPLEX_PERMIT_PROHIBIT_TYPE;
using ECOPRINT_PERMIT_PROHIBIT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ECOPRINT_PERMIT_PROHIBIT_TYPE;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
using PERMIT_PROHIBIT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.PERMIT_PROHIBIT_TYPE;
using SHORTCUT_FUNCTION_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.SHORTCUT_FUNCTION_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public partial class USER_INFORMATION_ENTRY {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private string user_nameField;
        
        private string furiganaField;
        
        private string email_addressField;
        
        private int account_idField;
        
        private bool account_idFieldSpecified;
        
        private ACCESS_LEVEL_TYPE access_levelField;
        
        private bool access_levelFieldSpecified;
        
        private string login_user_nameField;
        
        private string login_user_passwordField;
        
        private string account_codeField;
        
        private USER_TYPE user_typeField;
        
        private bool user_typeFieldSpecified;
        
        private IC_CARD_INFORMATION_ENTRY ic_card_informationField;
        
        private PERSONALIZE_INFORMATION_ENTRY personalizeField;
        
        private JOB_AUTHORIZATION_ENTRY job_authorizationField;
        
        private ON_OFF_TYPE lock_statusField;
        
        private bool lock_statusFieldSpecified;
        
        private DATE_TIME_ENTRY password_registration_timeField;
        
        /// <remarks/>
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string user_name {
            get {
                return this.user_nameField;
            }
            set {
                this.user_nameField = value;
            }
        }
        
        /// <remarks/>
        public string furigana {
            get {
                return this.furiganaField;
            }
            set {
                this.furiganaField = value;
            }
        }
        
        /// <remarks/>
        public string email_address {
            get {
                return this.email_addressField;
            }
            set {
                this.email_addressField = value;
            }
        }
        
        /// <remarks/>
        public int account_id {
            get {
                return this.account_idField;
            }
            set {
                this.account_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool account_idSpecified {
            get {
                return this.account_idFieldSpecified;
            }
            set {
                this.account_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ACCESS_LEVEL_TYPE access_level {
            get {
                return this.access_levelField;
            }
            set {
                this.access_levelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool access_levelSpecified {
            get {
                return this.access_levelFieldSpecified;
            }
            set {
                this.access_levelFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string login_user_name {
            get {
                return this.login_user_nameField;
            }
            set {
                this.login_user_nameField = value;
            }
        }
        
        /// <remarks/>
        public string login_user_password {
            get {
                return this.login_user_passwordField;
            }
            set {
                this.login_user_passwordField = value;
            }
        }
        
        /// <remarks/>
        public string account_code {
            get {
                return this.account_codeField;
            }
            set {
                this.account_codeField = value;
            }
        }
        
        /// <remarks/>
        public USER_TYPE user_type {
            get {
                return this.user_typeField;
            }
            set {
                this.user_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool user_typeSpecified {
            get {
                return this.user_typeFieldSpecified;
            }
            set {
                this.user_typeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public IC_CARD_INFORMATION_ENTRY ic_card_information {
            get {
                return this.ic_card_informationField;
            }
            set {
                this.ic_card_informationField = value;
            }
        }
        
        /// <remarks/>
        public PERSONALIZE_INFORMATION_ENTRY personalize {
            get {
                return this.personalizeField;
            }
            set {
                this.personalizeField = value;
            }
        }
        
        /// <remarks/>
        public JOB_AUTHORIZATION_ENTRY job_authorization {
            get {
                return this.job_authorizationField;
            }
            set {
                this.job_authorizationField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE lock_status {
            get {
                return this.lock_statusField;
            }
            set {
                this.lock_statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lock_statusSpecified {
            get {
                return this.lock_statusFieldSpecified;
            }
            set {
                this.lock_statusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public DATE_TIME_ENTRY password_registration_time {
            get {
                return this.password_registration_timeField;
            }
            set {
                this.password_registration_timeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public partial class IC_CARD_INFORMATION_ENTRY {
        
        private string unique_idField;
        
        private string detail_informationField;
        
        /// <remarks/>
        public string unique_id {
            get {
                return this.unique_idField;
            }
            set {
                this.unique_idField = value;
            }
        }
        
        /// <remarks/>
        public string detail_information {
            get {
                return this.detail_informationField;
            }
            set {
                this.detail_informationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public partial class PERSONALIZE_INFORMATION_ENTRY {
        
        private DISPLAY_LANGUAGE_TYPE display_languageField;
        
        private bool display_languageFieldSpecified;
        
        private DEFAULT_SCREEN_TYPE default_screenField;
        
        private bool default_screenFieldSpecified;
        
        private SEND_DEFAULT_SCREEN_TYPE send_default_screenField;
        
        private bool send_default_screenFieldSpecified;
        
        private SHORTCUT_INFORMATION_ENTRY shortcut_settingField;
        
        private DEFAULT_ADDRESS_BOOK_TYPE default_address_bookField;
        
        private bool default_address_bookFieldSpecified;
        
        private DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE default_external_address_bookField;
        
        private bool default_external_address_bookFieldSpecified;
        
        private string default_screen_applicationField;
        
        /// <remarks/>
        public DISPLAY_LANGUAGE_TYPE display_language {
            get {
                return this.display_languageField;
            }
            set {
                this.display_languageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool display_languageSpecified {
            get {
                return this.display_languageFieldSpecified;
            }
            set {
                this.display_languageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public DEFAULT_SCREEN_TYPE default_screen {
            get {
                return this.default_screenField;
            }
            set {
                this.default_screenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool default_screenSpecified {
            get {
                return this.default_screenFieldSpecified;
            }
            set {
                this.default_screenFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SEND_DEFAULT_SCREEN_TYPE send_default_screen {
            get {
                return this.send_default_screenField;
            }
            set {
                this.send_default_screenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool send_default_screenSpecified {
            get {
                return this.send_default_screenFieldSpecified;
            }
            set {
                this.send_default_screenFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SHORTCUT_INFORMATION_ENTRY shortcut_setting {
            get {
                return this.shortcut_settingField;
            }
            set {
                this.shortcut_settingField = value;
            }
        }
        
        /// <remarks/>
        public DEFAULT_ADDRESS_BOOK_TYPE default_address_book {
            get {
                return this.default_address_bookField;
            }
            set {
                this.default_address_bookField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool default_address_bookSpecified {
            get {
                return this.default_address_bookFieldSpecified;
            }
            set {
                this.default_address_bookFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE default_external_address_book {
            get {
                return this.default_external_address_bookField;
            }
            set {
                this.default_external_address_bookField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool default_external_address_bookSpecified {
            get {
                return this.default_external_address_bookFieldSpecified;
            }
            set {
                this.default_external_address_bookFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string default_screen_application {
            get {
                return this.default_screen_applicationField;
            }
            set {
                this.default_screen_applicationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public partial class SHORTCUT_INFORMATION_ENTRY {
        
        private SHORTCUT_TYPE shortcut_typeField;
        
        private PANEL_SHORTCUT_SETTING_ENTRY private_shortcut_informationField;
        
        /// <remarks/>
        public SHORTCUT_TYPE shortcut_type {
            get {
                return this.shortcut_typeField;
            }
            set {
                this.shortcut_typeField = value;
            }
        }
        
        /// <remarks/>
        public PANEL_SHORTCUT_SETTING_ENTRY private_shortcut_information {
            get {
                return this.private_shortcut_informationField;
            }
            set {
                this.private_shortcut_informationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public partial class PANEL_SHORTCUT_SETTING_ENTRY {
        
        private SHORTCUT_SETTING_ENTRY[] copyField;
        
        private SHORTCUT_SETTING_ENTRY[] sendField;
        
        private SHORTCUT_SETTING_ENTRY[] box_storeField;
        
        private SHORTCUT_SETTING_ENTRY[] box_printField;
        
        private SHORTCUT_SETTING_ENTRY[] box_sendField;
        
        private SHORTCUT_SETTING_ENTRY[] faxField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("copy")]
        public SHORTCUT_SETTING_ENTRY[] copy {
            get {
                return this.copyField;
            }
            set {
                this.copyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("send")]
        public SHORTCUT_SETTING_ENTRY[] send {
            get {
                return this.sendField;
            }
            set {
                this.sendField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("box_store")]
        public SHORTCUT_SETTING_ENTRY[] box_store {
            get {
                return this.box_storeField;
            }
            set {
                this.box_storeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("box_print")]
        public SHORTCUT_SETTING_ENTRY[] box_print {
            get {
                return this.box_printField;
            }
            set {
                this.box_printField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("box_send")]
        public SHORTCUT_SETTING_ENTRY[] box_send {
            get {
                return this.box_sendField;
            }
            set {
                this.box_sendField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("fax")]
        public SHORTCUT_SETTING_ENTRY[] fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public partial class SHORTCUT_SETTING_ENTRY {
        
        private string nameField;
        
        private SHORTCUT_SETTING_PARAMETER_ENTRY[] parameterField;
        
        private SHORTCUT_FUNCTION_TYPE functionField;
        
        private bool functionFieldSpecified;
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("parameter")]
        public SHORTCUT_SETTING_PARAMETER_ENTRY[] parameter {
            get {
                return this.parameterField;
            }
            set {
                this.parameterField = value;
            }
        }
        
        /// <remarks/>
        public SHORTCUT_FUNCTION_TYPE function {
            get {
                return this.functionField;
            }
            set {
                this.functionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool functionSpecified {
            get {
                return this.functionFieldSpecified;
            }
            set {
                this.functionFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public partial class SHORTCUT_SETTING_PARAMETER_ENTRY {
        
        private uint idField;
        
        private int using_stringField;
        
        private uint numericalField;
        
        private string stringField;
        
        /// <remarks/>
        public uint id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public int using_string {
            get {
                return this.using_stringField;
            }
            set {
                this.using_stringField = value;
            }
        }
        
        /// <remarks/>
        public uint numerical {
            get {
                return this.numericalField;
            }
            set {
                this.numericalField = value;
            }
        }
        
        /// <remarks/>
        public string @string {
            get {
                return this.stringField;
            }
            set {
                this.stringField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public partial class JOB_AUTHORIZATION_ENTRY {
        
        private PERMIT_PROHIBIT_TYPE print_restriction_black_and_whiteField;
        
        private bool print_restriction_black_and_whiteFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE print_restriction_full_colorField;
        
        private bool print_restriction_full_colorFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE copy_restriction_black_and_whiteField;
        
        private bool copy_restriction_black_and_whiteFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE copy_restriction_single_colorField;
        
        private bool copy_restriction_single_colorFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE copy_restriction_full_colorField;
        
        private bool copy_restriction_full_colorFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE send_restrictionField;
        
        private bool send_restrictionFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE fax_send_restrictionField;
        
        private bool fax_send_restrictionFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE storing_restriction_in_boxField;
        
        private bool storing_restriction_in_boxFieldSpecified;
        
        private PERMIT_PROHIBIT_TYPE storing_restriction_in_memoryField;
        
        private bool storing_restriction_in_memoryFieldSpecified;
        
        private DUPLEX_PERMIT_PROHIBIT_TYPE copy_print_duplexField;
        
        private bool copy_print_duplexFieldSpecified;
        
        private COMBINE_PERMIT_PROHIBIT_TYPE copy_print_combineField;
        
        private bool copy_print_combineFieldSpecified;
        
        private ECOPRINT_PERMIT_PROHIBIT_TYPE copy_print_ecoprintField;
        
        private bool copy_print_ecoprintFieldSpecified;
        
        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE print_restriction_black_and_white {
            get {
                return this.print_restriction_black_and_whiteField;
            }
            set {
                this.print_restriction_black_and_whiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_restriction_black_and_whiteSpecified {
            get {
                return this.print_restriction_black_and_whiteFieldSpecified;
            }
            set {
                this.print_restriction_black_and_whiteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE print_restriction_full_color {
            get {
                return this.print_restriction_full_colorField;
            }
            set {
                this.print_restriction_full_colorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_restriction_full_colorSpecified {
            get {
                return this.print_restriction_full_colorFieldSpecified;
            }
            set {
                this.print_restriction_full_colorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE copy_restriction_black_and_white {
            get {
                return this.copy_restriction_black_and_whiteField;
            }
            set {
                this.copy_restriction_black_and_whiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_restriction_black_and_whiteSpecified {
            get {
                return this.copy_restriction_black_and_whiteFieldSpecified;
            }
            set {
                this.copy_restriction_black_and_whiteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE copy_restriction_single_color {
            get {
                return this.copy_restriction_single_colorField;
            }
            set {
                this.copy_restriction_single_colorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_restriction_single_colorSpecified {
            get {
                return this.copy_restriction_single_colorFieldSpecified;
            }
            set {
                this.copy_restriction_single_colorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE copy_restriction_full_color {
            get {
                return this.copy_restriction_full_colorField;
            }
            set {
                this.copy_restriction_full_colorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_restriction_full_colorSpecified {
            get {
                return this.copy_restriction_full_colorFieldSpecified;
            }
            set {
                this.copy_restriction_full_colorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE send_restriction {
            get {
                return this.send_restrictionField;
            }
            set {
                this.send_restrictionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool send_restrictionSpecified {
            get {
                return this.send_restrictionFieldSpecified;
            }
            set {
                this.send_restrictionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE fax_send_restriction {
            get {
                return this.fax_send_restrictionField;
            }
            set {
                this.fax_send_restrictionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_send_restrictionSpecified {
            get {
                return this.fax_send_restrictionFieldSpecified;
            }
            set {
                this.fax_send_restrictionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE storing_restriction_in_box {
            get {
                return this.storing_restriction_in_boxField;
            }
            set {
                this.storing_restriction_in_boxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storing_restriction_in_boxSpecified {
            get {
                return this.storing_restriction_in_boxFieldSpecified;
            }
            set {
                this.storing_restriction_in_boxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE storing_restriction_in_memory {
            get {
                return this.storing_restriction_in_memoryField;
            }
            set {
                this.storing_restriction_in_memoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storing_restriction_in_memorySpecified {
            get {
                return this.storing_restriction_in_memoryFieldSpecified;
            }
            set {
                this.storing_restriction_in_memoryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public DUPLEX_PERMIT_PROHIBIT_TYPE copy_print_duplex {
            get {
                return this.copy_print_duplexField;
            }
            set {
                this.copy_print_duplexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_print_duplexSpecified {
            get {
                return this.copy_print_duplexFieldSpecified;
            }
            set {
                this.copy_print_duplexFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public COMBINE_PERMIT_PROHIBIT_TYPE copy_print_combine {
            get {
                return this.copy_print_combineField;
            }
            set {
                this.copy_print_combineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_print_combineSpecified {
            get {
                return this.copy_print_combineFieldSpecified;
            }
            set {
                this.copy_print_combineFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ECOPRINT_PERMIT_PROHIBIT_TYPE copy_print_ecoprint {
            get {
                return this.copy_print_ecoprintField;
            }
            set {
                this.copy_print_ecoprintField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_print_ecoprintSpecified {
            get {
                return this.copy_print_ecoprintFieldSpecified;
            }
            set {
                this.copy_print_ecoprintFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    public partial class DATE_TIME_ENTRY {
        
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
        
        /// <remarks/>
        public int second {
            get {
                return this.secondField;
            }
            set {
                this.secondField = value;
            }
        }
        
        /// <remarks/>
        public int minute {
            get {
                return this.minuteField;
            }
            set {
                this.minuteField = value;
            }
        }
        
        /// <remarks/>
        public int hour {
            get {
                return this.hourField;
            }
            set {
                this.hourField = value;
            }
        }
        
        /// <remarks/>
        public int day {
            get {
                return this.dayField;
            }
            set {
                this.dayField = value;
            }
        }
        
        /// <remarks/>
        public int month {
            get {
                return this.monthField;
            }
            set {
                this.monthField = value;
            }
        }
        
        /// <remarks/>
        public int year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
        
        /// <remarks/>
        public int wday {
            get {
                return this.wdayField;
            }
            set {
                this.wdayField = value;
            }
        }
        
        /// <remarks/>
        public int yday {
            get {
                return this.ydayField;
            }
            set {
                this.ydayField = value;
            }
        }
        
        /// <remarks/>
        public int is_dst {
            get {
                return this.is_dstField;
            }
            set {
                this.is_dstField = value;
            }
        }
        
        /// <remarks/>
        public int time_zone {
            get {
                return this.time_zoneField;
            }
            set {
                this.time_zoneField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list", IsNullable=false)]
    public partial class add_user_informationRequest {
        
        private USER_INFORMATION_ENTRY[] user_informationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("user_information")]
        public USER_INFORMATION_ENTRY[] user_information {
            get {
                return this.user_informationField;
            }
            set {
                this.user_informationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class add_user_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private USER_LIST_ERROR_INFORMATION_ENTRY[] error_informationField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("error_information")]
        public USER_LIST_ERROR_INFORMATION_ENTRY[] error_information {
            get {
                return this.error_informationField;
            }
            set {
                this.error_informationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list", IsNullable=false)]
    public partial class update_user_informationRequest {
        
        private USER_INFORMATION_ENTRY[] user_informationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("user_information")]
        public USER_INFORMATION_ENTRY[] user_information {
            get {
                return this.user_informationField;
            }
            set {
                this.user_informationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class update_user_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private USER_LIST_ERROR_INFORMATION_ENTRY[] error_informationField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("error_information")]
        public USER_LIST_ERROR_INFORMATION_ENTRY[] error_information {
            get {
                return this.error_informationField;
            }
            set {
                this.error_informationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list", IsNullable=false)]
    public partial class delete_user_informationRequest {
        
        private int[] idField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("id")]
        public int[] id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class delete_user_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private USER_LIST_ERROR_INFORMATION_ENTRY[] error_informationField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("error_information")]
        public USER_LIST_ERROR_INFORMATION_ENTRY[] error_information {
            get {
                return this.error_informationField;
            }
            set {
                this.error_informationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list", IsNullable=false)]
    public partial class search_user_information_by_login_user_nameRequest {
        
        private string login_user_nameField;
        
        /// <remarks/>
        public string login_user_name {
            get {
                return this.login_user_nameField;
            }
            set {
                this.login_user_nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class search_user_information_by_login_user_nameResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private USER_INFORMATION_ENTRY user_informationField;
        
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
        public USER_INFORMATION_ENTRY user_information {
            get {
                return this.user_informationField;
            }
            set {
                this.user_informationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/user_list", IsNullable=false)]
    public partial class search_user_information_by_user_nameRequest {
        
        private string user_nameField;
        
        /// <remarks/>
        public string user_name {
            get {
                return this.user_nameField;
            }
            set {
                this.user_nameField = value;
            }
        }
    }
}
