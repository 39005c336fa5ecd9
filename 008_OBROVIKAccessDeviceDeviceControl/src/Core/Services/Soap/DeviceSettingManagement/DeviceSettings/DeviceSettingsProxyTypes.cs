using FILE_FORMAT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.FILE_FORMAT_TYPE;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;
using STAMP_ADDITIONAL_INFORMATION_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.ScanOperation.STAMP_ADDITIONAL_INFORMATION_TYPE;
#pragma warning disable 1591

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum WEEK_TYPE {
        
        SUNDAY,
        
        MONDAY,
        
        TUESDAY,
        
        WEDNESDAY,
        
        THURSDAY,
        
        FRIDAY,
        
        SATURDAY,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum IP_TYPE {
        
        IPV4,
        
        IPV6,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum IPSEC_KEY_MANAGEMENT_TYPE {
        
        IKE_V1,
        
        IKE_V2,
        
        MANUAL,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum IPSEC_IKE_SPI_FORMAT_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum IPSEC_IKE_PROTOCOL_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum IPSEC_IKE_PHASE_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum IPSEC_IKE_MANUAL_KEY_FORMAT_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum IPSEC_IKE_HASH_TYPE {
        
        SHA1,
        
        MD5,
        
        SHA256,
        
        SHA384,
        
        SHA512,
        
        AES_XCBC,
        
        AES_GCM_128,
        
        AES_GCM_192,
        
        AES_GCM_256,
        
        AES_GMAC_128,
        
        AES_GMAC_192,
        
        AES_GMAC_256,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum IPSEC_IKE_ENCRYPTION_TYPE {
        
        _3DES,
        
        AES,
        
        AES_CBC_192,
        
        AES_CBC_256,
        
        AES_GCM_128,
        
        AES_GCM_192,
        
        AES_GCM_256,
        
        AES_CTR,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum IPSEC_IKE_ENCRYPTION_MANUAL_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum IPSEC_IKE_DIFFIE_HELLMAN_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum IPSEC_IKE_AUTHENTICATION_TYPE {
        
        PRE_SHARED,
        
        CERTIFICATE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum IPSEC_IKE_AUTHENTICATION_ID_TYPE {
        
        DISTINGUISHED_NAME,
        
        IP_ADDRESS,
        
        FQDN,
        
        EMAIL,
        
        KEY_ID,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum IPSEC_CAPSULATION_MODE_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum TIME_ZONE_TYPE {
        
        DATELINE,
        
        UTC_M11,
        
        HAWAII,
        
        ALASKA,
        
        PFIC_MEXICO,
        
        PFIC_TIME,
        
        ARIZONA,
        
        CHIHUAHUA,
        
        MTAIN_TIM,
        
        MEXICO_CI,
        
        SASKATCHE,
        
        CTL_AMERI,
        
        CTL_TIME,
        
        INDIANA,
        
        CHETUMAL,
        
        BOGOT,
        
        ESTN_TIME,
        
        CARACAS,
        
        PARAGUAY,
        
        CTL_BRAZIL,
        
        SANTIAGO,
        
        LA_PAZ,
        
        ATLN_TIME,
        
        NEWFOUND,
        
        SA_EAST,
        
        GREENLAND,
        
        SALVADOR,
        
        BUENOS_AI,
        
        BRASILIA,
        
        MONTEVIDEO,
        
        UTC_M02,
        
        MID_ATLAN,
        
        AZORES,
        
        CAPE_VERD,
        
        CASABLANC,
        
        GMT,
        
        GREENWICH,
        
        UTC,
        
        AMSTERDAM,
        
        SARAJEVO,
        
        BRUSSELS,
        
        BELGRADE,
        
        WST_C_AFR,
        
        WINDHOEK,
        
        ATHENS,
        
        ISTANBUL,
        
        JERUSALEM,
        
        CAIRO,
        
        RTM01,
        
        DAMASCUS,
        
        TRIPOLI,
        
        HARARE,
        
        BEIRUT,
        
        HELSINKI,
        
        EST_EU,
        
        MINSK,
        
        KALININGRAD,
        
        KUWAIT,
        
        NAIROBI,
        
        BAGHDAD,
        
        AMMAN,
        
        TEHRAN,
        
        ABU_DHABI,
        
        RTM03,
        
        YEREVAN,
        
        TBILISI,
        
        BAKU,
        
        MAURITIUS,
        
        MOSCOW,
        
        KABUL,
        
        ISLAMABAD,
        
        WEST_ASIA,
        
        SRI_JAYAW,
        
        KOLKATA,
        
        KATHMANDU,
        
        ASTANA,
        
        BANGLADESH,
        
        EKATERINB,
        
        RANGOON,
        
        BANGKOK,
        
        N_CTL_ASIA,
        
        BEIJING,
        
        KUALA_LUM,
        
        PERTH,
        
        TAIPEI,
        
        ULANBTR,
        
        KRASNOYAR,
        
        SEOUL,
        
        TOKYO,
        
        IRKUTSK,
        
        ADELAIDE,
        
        DARWIN,
        
        CANBERRA,
        
        GUAM,
        
        BRISBANE,
        
        HOBART,
        
        YAKUTSK,
        
        SOLOMON,
        
        RTM10,
        
        RTM11,
        
        VLADIVOST,
        
        AUCKLAND,
        
        FIJI,
        
        KAMCHATKA,
        
        MAGADAN,
        
        UTC_P12,
        
        NUKUALOF,
        
        SAMOA,
        
        KIRITIMATI,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum EMAIL_DOMAIN_RESTRICTION_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum FAX_SERVER_ADDRESS_BOOK_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum FONT_BACKGROUND_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum FONT_COLOR_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum FONT_SIZE_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum FONT_STYLE_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum FONT_TYPE {
    }
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class IPV6_ADDRESS_TYPE {

        private string valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum JOB_ACCOUNTING_MODE_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum JOB_DIVISION_SETTING_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum JOB_LOG_DISPLAY_MODE_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class JOB_SETTING_CAPABILITY_ENTRY {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class JOB_SETTING_ENTRY {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum JOB_SETTING_ENTRY_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum LDAP_AUTHENTICATION_MODE_TYPE {
        
        Simple,
        
        SASL,
        
        NORMAL,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum LDAP_DISPLAY_MODE_TYPE {
        
        FAMILY_NAME,
        
        FIRST_NAME,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum LDAP_ENCRYPTION_TYPE {
        
        OFF,
        
        LDAPoverSSL,
        
        LDAPv3TLS,
        
        LDAP_OVER_SSL,
        
        LDAP_V3_TLS,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum PJL_JOB_NAME_DISPLAY_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum PRIORITY_NETWORK_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum SECURE_PROTOCOLS_TLS_VERSION_TYPE {
        
        SSL3_0_TLS1_0,
        
        TLS1_1,
        
        TLS1_2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum SEND_DESTINATION_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum SMTP_AUTHENTICATE_AS_TYPE {
        
        OTHER,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum SMTP_AUTHENTICATION_PROTOCOL_TYPE {
        
        OFF,
        
        SMTP_Authentication,
        
        POP_BEFORE_SMTP,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class SMTP_MESSAGE_SETTING_ENTRY {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum SSL_ENCRYPTION_TYPE {
        
        OFF,
        
        OVER_SSL,
        
        TLS,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum STAMP_ADDITIONAL_MODE_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum STAMP_DATE_FORMAT_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum STAMP_ORNAMENTAL_STRING_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum STAMP_POSITION_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum STAPLE_JOB_FINISHER_JAM_RECOVERY_TYPE {
    }
}
