using System.Xml.Serialization;
using System.CodeDom.Compiler;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum ON_OFF_TYPE {
        
        OFF,
        
        ON,
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum PASSWORD_RANDOMNESS_TYPE {
        
        NO_LIMITATION,
        
        ONE_LETTER_OR_HIGHER,
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum ENCODE_TYPE {
        
        HEX,
        
        BASE64,
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum RESULT_CODE_TYPE {
        
        SUCCESS,
        
        OUT_OF_LOGIN_SESSION_ERROR,
        
        INTERNAL_ERROR,
        
        INVALID_PASSWORD_OR_USERID_ERROR,
        
        INVALID_USERID_ERROR,
        
        INVALID_PASSWORD_ERROR,
        
        INVALID_AUTHENTICATION_TYPE_ERROR,
        
        INVALID_TOKEN_ERROR,
        
        DOMAIN_NAME_ERROR,
        
        KERBEROS_SKEW_ERROR,
        
        NOT_SUPPORTED_ERROR,
        
        ACCOUNT_LOCKOUT_ERROR,

        DEEP_SLEEP_NOW_ERROR,

        PASSWORD_POLICY_ERROR,

        PASSWORD_EXPIRED_ERROR,
        
        BUSY,
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum AUTHENTICATION_TYPE {
        
        LOCAL_AUTHENTICATION,
        
        NETWORK_AUTHENTICATION,
        
        SERVICE_AUTHENTICATION,
        
        FROM_CONTROL_PANEL,
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum AUTHENTICATION_STATUS_TYPE {
        
        LOCAL_AUTHENTICATION,
        
        NETWORK_AUTHENTICATION,
        
        OFF,
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum ACCESS_LEVEL_TYPE {
        
        DEFAULT_ADMINISTRATOR,
        
        ADMINISTRATOR,
        
        USER,
        
        SERVICE_MASTER,
        
        ACCESS_LEVEL_USER = USER,
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum DUPLEX_PERMIT_PROHIBIT_TYPE {
        
        NO_LIMITATION,
        
        ONLY_USE_DUPLEX,
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum PERMIT_PROHIBIT_TYPE {
        
        PERMIT,
        
        PROHIBIT,
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum COMBINE_PERMIT_PROHIBIT_TYPE {
        
        NO_LIMITATION,
        
        ONLY_USE_2_IN_1_AND_4_IN_1,
        
        ONLY_USE_4_IN_1,
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum ECOPRINT_PERMIT_PROHIBIT_TYPE {
        
        NO_LIMITATION,
        
        ONLY_USE_ECOPRINT,
    }
}
