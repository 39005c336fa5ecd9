using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization
{
    /// <remarks/>
    [GeneratedCode("wsdl", "4.0.30319.17929")]
    [DebuggerStepThrough]
    public class AuthenticationAuthorizationService : SoapClientService, IAuthenticationAuthorizationService
    {
        public const string @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization";
        private const string prefix = "ns1";

        public AuthenticationAuthorizationService() : base("http://127.0.0.1:9090/ws/km-wsdl/security/authentication_authorization") { }
        public USERTOKEN_ENTRY UserToken { get; set; }

        /// <remarks/>
        [return: XmlElement("get_service_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
        public get_service_informationResponse get_service_information([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")] get_service_informationRequest get_service_informationRequest)
        {
            var soapRequest = new SoapRequest(prefix, "get_service_information", @namespace);
            return (get_service_informationResponse)Invoke(soapRequest, typeof(get_service_informationResponse));
        }

        /// <remarks/>
        [return: XmlElement("login_systemResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
        public login_systemResponse login_system([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")] login_systemRequest login_systemRequest)
        {
            var soapRequest = new SoapRequest(prefix, "login_system", @namespace);
            soapRequest.addParam(prefix, @namespace, "authentication_method", login_systemRequest.authentication_method);
            soapRequest.addParam(prefix, @namespace, "userid", login_systemRequest.userid);

            if (!string.IsNullOrEmpty(login_systemRequest.password))
                soapRequest.addParam(prefix, @namespace, "password", login_systemRequest.password);

            return (login_systemResponse)Invoke(soapRequest, typeof(login_systemResponse));
        }

        /// <remarks/>
        [return: XmlElement("logout_systemResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
        public logout_systemResponse logout_system([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")] logout_systemRequest logout_systemRequest)
        {
            var soapRequest = new SoapRequest(prefix, "logout_system", @namespace, logout_systemRequest.usertoken.token);

            soapRequest.addParam(prefix, @namespace, "usertoken", logout_systemRequest.usertoken);
            return (logout_systemResponse)Invoke(soapRequest, typeof(logout_systemResponse));
        }

        /// <remarks/>
        [return: XmlElement("get_authentication_statusResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
        public get_authentication_statusResponse get_authentication_status([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")] get_authentication_statusRequest get_authentication_statusRequest)
        {
            var soapRequest = new SoapRequest(prefix, "get_authentication_status", @namespace);
            return (get_authentication_statusResponse)Invoke(soapRequest, typeof(get_authentication_statusResponse));
        }

        /// <remarks/>
        [return: XmlElement("get_user_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
        public get_user_informationResponse get_user_information([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")] get_user_informationRequest get_user_informationRequest)
        {
            var soapRequest = new SoapRequest(prefix, "get_user_information", @namespace);
            soapRequest.addParam(prefix, @namespace, "usertoken", get_user_informationRequest.usertoken);
            return (get_user_informationResponse)Invoke(soapRequest, typeof(get_user_informationResponse));
        }
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    [XmlRootAttribute("get_service_informationRequest", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization", IsNullable = false)]
    public partial class get_service_informationRequest
    {
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    public partial class DATE_TIME_ENTRY
    {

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
        public int second
        {
            get
            {
                return this.secondField;
            }
            set
            {
                this.secondField = value;
            }
        }

        /// <remarks/>
        public int minute
        {
            get
            {
                return this.minuteField;
            }
            set
            {
                this.minuteField = value;
            }
        }

        /// <remarks/>
        public int hour
        {
            get
            {
                return this.hourField;
            }
            set
            {
                this.hourField = value;
            }
        }

        /// <remarks/>
        public int day
        {
            get
            {
                return this.dayField;
            }
            set
            {
                this.dayField = value;
            }
        }

        /// <remarks/>
        public int month
        {
            get
            {
                return this.monthField;
            }
            set
            {
                this.monthField = value;
            }
        }

        /// <remarks/>
        public int year
        {
            get
            {
                return this.yearField;
            }
            set
            {
                this.yearField = value;
            }
        }

        /// <remarks/>
        public int wday
        {
            get
            {
                return this.wdayField;
            }
            set
            {
                this.wdayField = value;
            }
        }

        /// <remarks/>
        public int yday
        {
            get
            {
                return this.ydayField;
            }
            set
            {
                this.ydayField = value;
            }
        }

        /// <remarks/>
        public int is_dst
        {
            get
            {
                return this.is_dstField;
            }
            set
            {
                this.is_dstField = value;
            }
        }

        /// <remarks/>
        public int time_zone
        {
            get
            {
                return this.time_zoneField;
            }
            set
            {
                this.time_zoneField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    public partial class JOB_AUTHORIZATION_ENTRY
    {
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
        public PERMIT_PROHIBIT_TYPE print_restriction_black_and_white
        {
            get
            {
                return this.print_restriction_black_and_whiteField;
            }
            set
            {
                this.print_restriction_black_and_whiteField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_restriction_black_and_whiteSpecified
        {
            get
            {
                return this.print_restriction_black_and_whiteFieldSpecified;
            }
            set
            {
                this.print_restriction_black_and_whiteFieldSpecified = value;
            }
        }

        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE print_restriction_full_color
        {
            get
            {
                return this.print_restriction_full_colorField;
            }
            set
            {
                this.print_restriction_full_colorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_restriction_full_colorSpecified
        {
            get
            {
                return this.print_restriction_full_colorFieldSpecified;
            }
            set
            {
                this.print_restriction_full_colorFieldSpecified = value;
            }
        }

        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE copy_restriction_black_and_white
        {
            get
            {
                return this.copy_restriction_black_and_whiteField;
            }
            set
            {
                this.copy_restriction_black_and_whiteField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_restriction_black_and_whiteSpecified
        {
            get
            {
                return this.copy_restriction_black_and_whiteFieldSpecified;
            }
            set
            {
                this.copy_restriction_black_and_whiteFieldSpecified = value;
            }
        }

        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE copy_restriction_single_color
        {
            get
            {
                return this.copy_restriction_single_colorField;
            }
            set
            {
                this.copy_restriction_single_colorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_restriction_single_colorSpecified
        {
            get
            {
                return this.copy_restriction_single_colorFieldSpecified;
            }
            set
            {
                this.copy_restriction_single_colorFieldSpecified = value;
            }
        }

        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE copy_restriction_full_color
        {
            get
            {
                return this.copy_restriction_full_colorField;
            }
            set
            {
                this.copy_restriction_full_colorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_restriction_full_colorSpecified
        {
            get
            {
                return this.copy_restriction_full_colorFieldSpecified;
            }
            set
            {
                this.copy_restriction_full_colorFieldSpecified = value;
            }
        }

        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE send_restriction
        {
            get
            {
                return this.send_restrictionField;
            }
            set
            {
                this.send_restrictionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool send_restrictionSpecified
        {
            get
            {
                return this.send_restrictionFieldSpecified;
            }
            set
            {
                this.send_restrictionFieldSpecified = value;
            }
        }

        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE fax_send_restriction
        {
            get
            {
                return this.fax_send_restrictionField;
            }
            set
            {
                this.fax_send_restrictionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_send_restrictionSpecified
        {
            get
            {
                return this.fax_send_restrictionFieldSpecified;
            }
            set
            {
                this.fax_send_restrictionFieldSpecified = value;
            }
        }

        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE storing_restriction_in_box
        {
            get
            {
                return this.storing_restriction_in_boxField;
            }
            set
            {
                this.storing_restriction_in_boxField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storing_restriction_in_boxSpecified
        {
            get
            {
                return this.storing_restriction_in_boxFieldSpecified;
            }
            set
            {
                this.storing_restriction_in_boxFieldSpecified = value;
            }
        }

        /// <remarks/>
        public PERMIT_PROHIBIT_TYPE storing_restriction_in_memory
        {
            get
            {
                return this.storing_restriction_in_memoryField;
            }
            set
            {
                this.storing_restriction_in_memoryField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storing_restriction_in_memorySpecified
        {
            get
            {
                return this.storing_restriction_in_memoryFieldSpecified;
            }
            set
            {
                this.storing_restriction_in_memoryFieldSpecified = value;
            }
        }

        /// <remarks/>
        public DUPLEX_PERMIT_PROHIBIT_TYPE copy_print_duplex
        {
            get
            {
                return this.copy_print_duplexField;
            }
            set
            {
                this.copy_print_duplexField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_print_duplexSpecified
        {
            get
            {
                return this.copy_print_duplexFieldSpecified;
            }
            set
            {
                this.copy_print_duplexFieldSpecified = value;
            }
        }

        /// <remarks/>
        public COMBINE_PERMIT_PROHIBIT_TYPE copy_print_combine
        {
            get
            {
                return this.copy_print_combineField;
            }
            set
            {
                this.copy_print_combineField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_print_combineSpecified
        {
            get
            {
                return this.copy_print_combineFieldSpecified;
            }
            set
            {
                this.copy_print_combineFieldSpecified = value;
            }
        }

        /// <remarks/>
        public ECOPRINT_PERMIT_PROHIBIT_TYPE copy_print_ecoprint
        {
            get
            {
                return this.copy_print_ecoprintField;
            }
            set
            {
                this.copy_print_ecoprintField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_print_ecoprintSpecified
        {
            get
            {
                return this.copy_print_ecoprintFieldSpecified;
            }
            set
            {
                this.copy_print_ecoprintFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    public partial class USER_INFORMATION_ENTRY
    {
        private ACCESS_LEVEL_TYPE access_levelField;
        private string user_nameField;
        private string email_addressField;
        private JOB_AUTHORIZATION_ENTRY job_authorizationField;
        private DATE_TIME_ENTRY password_registration_timeField;
        private int password_validityField;
        private bool password_validityFieldSpecified;

        /// <remarks/>
        public ACCESS_LEVEL_TYPE access_level
        {
            get
            {
                return this.access_levelField;
            }
            set
            {
                this.access_levelField = value;
            }
        }

        /// <remarks/>
        public string user_name
        {
            get
            {
                return this.user_nameField;
            }
            set
            {
                this.user_nameField = value;
            }
        }

        /// <remarks/>
        public string email_address
        {
            get
            {
                return this.email_addressField;
            }
            set
            {
                this.email_addressField = value;
            }
        }

        /// <remarks/>
        public JOB_AUTHORIZATION_ENTRY job_authorization
        {
            get
            {
                return this.job_authorizationField;
            }
            set
            {
                this.job_authorizationField = value;
            }
        }

        /// <remarks/>
        public DATE_TIME_ENTRY password_registration_time
        {
            get
            {
                return this.password_registration_timeField;
            }
            set
            {
                this.password_registration_timeField = value;
            }
        }

        /// <remarks/>
        public int password_validity
        {
            get
            {
                return this.password_validityField;
            }
            set
            {
                this.password_validityField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool password_validitySpecified
        {
            get
            {
                return this.password_validityFieldSpecified;
            }
            set
            {
                this.password_validityFieldSpecified = value;
            }
        }
    }
}
