#pragma warning disable 1591

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization {
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization", IsNullable=false)]
    public partial class get_authentication_statusRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_authentication_statusResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private AUTHENTICATION_STATUS_TYPE authentication_methodField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public AUTHENTICATION_STATUS_TYPE authentication_method {
            get {
                return this.authentication_methodField;
            }
            set {
                this.authentication_methodField = value;
            }
        }
    }
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization", IsNullable=false)]
    public partial class get_user_informationRequest {
        
        private USERTOKEN_ENTRY usertokenField;
        
        public USERTOKEN_ENTRY usertoken {
            get {
                return this.usertokenField;
            }
            set {
                this.usertokenField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_user_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private USER_INFORMATION_ENTRY user_informationField;
        
        public USER_INFORMATION_ENTRY user_information {
            get {
                return this.user_informationField;
            }
            set {
                this.user_informationField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization", IsNullable=false)]
    public partial class login_systemRequest {
        
        private AUTHENTICATION_TYPE authentication_methodField;
        
        private bool authentication_methodFieldSpecified;
        
        private string passwordField;
        
        private string useridField;
        
        public AUTHENTICATION_TYPE authentication_method {
            get {
                return this.authentication_methodField;
            }
            set {
                this.authentication_methodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_methodSpecified {
            get {
                return this.authentication_methodFieldSpecified;
            }
            set {
                this.authentication_methodFieldSpecified = value;
            }
        }
        
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public string userid {
            get {
                return this.useridField;
            }
            set {
                this.useridField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class login_systemResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private USERTOKEN_ENTRY usertokenField;
        
        public USERTOKEN_ENTRY usertoken {
            get {
                return this.usertokenField;
            }
            set {
                this.usertokenField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization", IsNullable=false)]
    public partial class logout_systemRequest {
        
        private USERTOKEN_ENTRY usertokenField;
        
        public USERTOKEN_ENTRY usertoken {
            get {
                return this.usertokenField;
            }
            set {
                this.usertokenField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class logout_systemResponse {
        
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
