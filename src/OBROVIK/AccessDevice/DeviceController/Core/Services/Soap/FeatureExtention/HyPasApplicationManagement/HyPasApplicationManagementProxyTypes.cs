#pragma warning disable 1591

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement {
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    public interface IHypasApplicationManagementService {
        
        string Url { get; set; }
        
        OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY UserToken { get; set; }
        
        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);
        
        install_hypas_applicationResponse install_hypas_application(install_hypas_applicationRequest install_hypas_applicationRequest);
        
        check_hypas_application_install_statusResponse check_hypas_application_install_status(check_hypas_application_install_statusRequest check_hypas_application_install_statusRequest);
        
        get_hypas_application_countResponse get_hypas_application_count(get_hypas_application_countRequest get_hypas_application_countRequest);
        
        create_hypas_application_enumerationResponse create_hypas_application_enumeration(create_hypas_application_enumerationRequest create_hypas_application_enumerationRequest);
        
        get_hypas_application_listResponse get_hypas_application_list(get_hypas_application_listRequest get_hypas_application_listRequest);
        
        destroy_hypas_application_enumerationResponse destroy_hypas_application_enumeration(destroy_hypas_application_enumerationRequest destroy_hypas_application_enumerationRequest);
        
        activate_hypas_applicationResponse activate_hypas_application(activate_hypas_applicationRequest activate_hypas_applicationRequest);
        
        deactivate_hypas_applicationResponse deactivate_hypas_application(deactivate_hypas_applicationRequest deactivate_hypas_applicationRequest);
        
        uninstall_hypas_applicationResponse uninstall_hypas_application(uninstall_hypas_applicationRequest uninstall_hypas_applicationRequest);
        
        search_hypas_application_by_idResponse search_hypas_application_by_id(search_hypas_application_by_idRequest search_hypas_application_by_idRequest);
        
        get_hypas_application_maximum_numberResponse get_hypas_application_maximum_number(get_hypas_application_maximum_numberRequest get_hypas_application_maximum_numberRequest);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    public enum ACTIVATION_KEY_REQUIRED_TYPE {
        
        require,
        
        not_require,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    public enum APPLICATION_CATEGORY_TYPE {
        
        ACCOUNTING,
        
        CAPTURE,
        
        USABILITY,
        
        DEVICE_MANAGEMENT,
        
        SECURITY,
        
        MOBILE_APPLICATION,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    public enum APPLICATION_STATE_TYPE {
        
        APPLICATION_STATE_READY,
        
        APPLICATION_STATE_RUNNING,
        
        APPLICATION_STATE_ERROR,
        
        display_hold,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    public enum IMAGE_FILE_FORMAT_TYPE {
        
        PNG,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    public enum INSTALL_STATUS_TYPE {
        
        INSTALL_STATUS_COMPLETED,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    public enum LICENSE_TYPE {
        
        LICENSE_TYPE_UNDEFINED,
        
        LICENSE_TYPE_TRIAL,
        
        LICENSE_TYPE_UNLIMITED,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    public enum PROGRAM_TYPE {
        
        PROGRAM_TYPE_RESIDENT,
        
        PROGRAM_TYPE_USER_INITIATED,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    public enum RESULT_CODE_TYPE {
        
        RESULT_CODE_SUCCESS,
        
        RESULT_CODE_RESULT_END,
        
        RESULT_CODE_HDD_DEVICE_NOT_INSTALLED,
        
        next_operation_in_progress,
        
        next_operation_waiting,
        
        authorization_error,
        
        device_error,
        
        fails_https_negotiation,
        
        ipps_fails,
        
        fails_due_to_license_key_problem,
        
        maximum_number_of_applications_have_reached_the_limit,
        
        two_or_more_have_same_application_category,
        
        application_work_memory,
        
        mobile_application_exceed_install_limits,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    public enum TRIAL_LICENSE_ENABLED_TYPE {
        
        TRIAL_LICENSE_ENABLED_YES,
        
        TRIAL_LICENSE_ENABLED_NO,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management", IsNullable=false)]
    public partial class activate_hypas_applicationRequest {
        
        private string activation_keyField;
        
        private string application_numberField;
        
        private LICENSE_TYPE license_typeField;
        
        public string activation_key {
            get {
                return this.activation_keyField;
            }
            set {
                this.activation_keyField = value;
            }
        }
        
        public string application_number {
            get {
                return this.application_numberField;
            }
            set {
                this.application_numberField = value;
            }
        }
        
        public LICENSE_TYPE license_type {
            get {
                return this.license_typeField;
            }
            set {
                this.license_typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class activate_hypas_applicationResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management", IsNullable=false)]
    public partial class check_hypas_application_install_statusRequest {
        
        private int idField;
        
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class check_hypas_application_install_statusResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private INSTALL_STATUS_TYPE install_statusField;
        
        private bool install_statusSpecifiedField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public INSTALL_STATUS_TYPE install_status {
            get {
                return this.install_statusField;
            }
            set {
                this.install_statusField = value;
            }
        }
        
        public bool install_statusSpecified {
            get {
                return this.install_statusSpecifiedField;
            }
            set {
                this.install_statusSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management", IsNullable=false)]
    public partial class create_hypas_application_enumerationRequest {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class create_hypas_application_enumerationResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management", IsNullable=false)]
    public partial class deactivate_hypas_applicationRequest {
        
        private string application_numberField;
        
        public string application_number {
            get {
                return this.application_numberField;
            }
            set {
                this.application_numberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class deactivate_hypas_applicationResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management", IsNullable=false)]
    public partial class destroy_hypas_application_enumerationRequest {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class destroy_hypas_application_enumerationResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management", IsNullable=false)]
    public partial class get_hypas_application_countRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_hypas_application_countResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management", IsNullable=false)]
    public partial class get_hypas_application_listRequest {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_hypas_application_listResponse {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management", IsNullable=false)]
    public partial class get_hypas_application_maximum_numberRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_hypas_application_maximum_numberResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private int numberField;
        
        private bool numberSpecifiedField;
        
        private int number_for_mobileField;
        
        private bool number_for_mobileSpecifiedField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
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
        
        public bool numberSpecified {
            get {
                return this.numberSpecifiedField;
            }
            set {
                this.numberSpecifiedField = value;
            }
        }
        
        public int number_for_mobile {
            get {
                return this.number_for_mobileField;
            }
            set {
                this.number_for_mobileField = value;
            }
        }
        
        public bool number_for_mobileSpecified {
            get {
                return this.number_for_mobileSpecifiedField;
            }
            set {
                this.number_for_mobileSpecifiedField = value;
            }
        }
    }
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management", IsNullable=false)]
    public partial class install_hypas_applicationRequest {
        
        private BINARY_DATA_TYPE application_dataField;
        
        public BINARY_DATA_TYPE application_data {
            get {
                return this.application_dataField;
            }
            set {
                this.application_dataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class install_hypas_applicationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private int idField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management", IsNullable=false)]
    public partial class search_hypas_application_by_idRequest {
        
        private string application_numberField;
        
        public string application_number {
            get {
                return this.application_numberField;
            }
            set {
                this.application_numberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class search_hypas_application_by_idResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management", IsNullable=false)]
    public partial class uninstall_hypas_applicationRequest {
        
        private string application_numberField;
        
        public string application_number {
            get {
                return this.application_numberField;
            }
            set {
                this.application_numberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class uninstall_hypas_applicationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private int idField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
}
