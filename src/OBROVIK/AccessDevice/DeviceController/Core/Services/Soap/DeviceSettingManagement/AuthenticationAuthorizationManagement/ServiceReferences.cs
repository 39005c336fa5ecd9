namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting", IsNullable = false)]
    public class search_simple_login_information_by_idRequest
    {

        private int idField;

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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class search_simple_login_information_by_idResponse
    {

        private RESULT_CODE_TYPE resultField;

        private SIMPLE_LOGIN_INFORMATION_ENTRY informationField;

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

        public SIMPLE_LOGIN_INFORMATION_ENTRY information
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting", IsNullable = false)]
    public class get_simple_login_information_countRequest
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class get_simple_login_information_countResponse
    {
        private RESULT_CODE_TYPE resultField;

        private int countField;

        private bool countFieldSpecified;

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

        public int count
        {
            get
            {
                return this.countField;
            }
            set
            {
                this.countField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool countSpecified
        {
            get
            {
                return this.countFieldSpecified;
            }
            set
            {
                this.countFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting", IsNullable = false)]
    public class create_simple_login_information_enumerationRequest
    {

        private int numberField;

        public int number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                this.numberField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class create_simple_login_information_enumerationResponse
    {
        private RESULT_CODE_TYPE resultField;

        private int enumerationField;

        private bool enumerationFieldSpecified;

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

        public int enumeration
        {
            get
            {
                return this.enumerationField;
            }
            set
            {
                this.enumerationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enumerationSpecified
        {
            get
            {
                return this.enumerationFieldSpecified;
            }
            set
            {
                this.enumerationFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting", IsNullable = false)]
    public class get_simple_login_information_listRequest
    {

        private int enumerationField;

        public int enumeration
        {
            get
            {
                return this.enumerationField;
            }
            set
            {
                this.enumerationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class get_simple_login_information_listResponse
    {
        private RESULT_CODE_TYPE resultField;

        private SIMPLE_LOGIN_INFORMATION_ENTRY[] informationField;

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

        [System.Xml.Serialization.XmlElementAttribute("information")]
        public SIMPLE_LOGIN_INFORMATION_ENTRY[] information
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting", IsNullable = false)]
    public class destroy_simple_login_information_enumerationRequest
    {

        private int enumerationField;

        public int enumeration
        {
            get
            {
                return this.enumerationField;
            }
            set
            {
                this.enumerationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class destroy_simple_login_information_enumerationResponse
    {
        private RESULT_CODE_TYPE resultField;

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
