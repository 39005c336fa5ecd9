using MAIL_SENDING_INTERVAL_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.MAIL_SENDING_INTERVAL_TYPE;
using DISPLAY_LANGUAGE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.DISPLAY_LANGUAGE_TYPE;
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
        
        private SCAN_SETTING_ENTRY scan_setting_entryField;
        
        public SCAN_SETTING_ENTRY scan_setting_entry {
            get {
                return this.scan_setting_entryField;
            }
            set {
                this.scan_setting_entryField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class SCAN_SETTING_ENTRY {
        
        private ON_OFF_TYPE continuous_scan_for_faxField;
        
        private bool continuous_scan_for_faxFieldSpecified;
        
        public ON_OFF_TYPE continuous_scan_for_fax {
            get {
                return this.continuous_scan_for_faxField;
            }
            set {
                this.continuous_scan_for_faxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool continuous_scan_for_faxSpecified {
            get {
                return this.continuous_scan_for_faxFieldSpecified;
            }
            set {
                this.continuous_scan_for_faxFieldSpecified = value;
            }
        }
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPV4_ADDRESS_TYPE {
        
        private string ValueField;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPX_ADDRESS_TYPE {
        
        private string ValueField;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPSEC_RULE_ENTRY {
        
        private IPSEC_POLICY_ENTRY policyField;
        
        private IPSEC_IKE_PHASE1_ENTRY ike_phase1Field;
        
        private IPSEC_IKE_PHASE2_ENTRY ike_phase2Field;
        
        private IPSEC_IKE_AUTHENTICATION_ENTRY ike_authenticationField;
        
        private IPSEC_IKE_AUTHENTICATION_REMOTE_ENTRY ike_authentication_remoteField;
        
        private IPSEC_IKE_MANUAL_KEY_SETTING_ENTRY ike_manual_key_settingsField;
        
        public IPSEC_POLICY_ENTRY policy {
            get {
                return this.policyField;
            }
            set {
                this.policyField = value;
            }
        }
        
        public IPSEC_IKE_PHASE1_ENTRY ike_phase1 {
            get {
                return this.ike_phase1Field;
            }
            set {
                this.ike_phase1Field = value;
            }
        }
        
        public IPSEC_IKE_PHASE2_ENTRY ike_phase2 {
            get {
                return this.ike_phase2Field;
            }
            set {
                this.ike_phase2Field = value;
            }
        }
        
        public IPSEC_IKE_AUTHENTICATION_ENTRY ike_authentication {
            get {
                return this.ike_authenticationField;
            }
            set {
                this.ike_authenticationField = value;
            }
        }
        
        public IPSEC_IKE_AUTHENTICATION_REMOTE_ENTRY ike_authentication_remote {
            get {
                return this.ike_authentication_remoteField;
            }
            set {
                this.ike_authentication_remoteField = value;
            }
        }
        
        public IPSEC_IKE_MANUAL_KEY_SETTING_ENTRY ike_manual_key_settings {
            get {
                return this.ike_manual_key_settingsField;
            }
            set {
                this.ike_manual_key_settingsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPSEC_POLICY_ENTRY {
        
        private ON_OFF_TYPE enable_modeField;
        
        private bool enable_modeFieldSpecified;
        
        private string nameField;
        
        private IP_TYPE ip_modeField;
        
        private bool ip_modeFieldSpecified;
        
        private IPV4_ADDRESS_TYPE ipv4_addressField;
        
        private IPV4_ADDRESS_TYPE subnet_maskField;
        
        private IPV6_ADDRESS_TYPE ipv6_addressField;
        
        private int prefix_lengthField;
        
        private bool prefix_lengthFieldSpecified;
        
        private IPSEC_KEY_MANAGEMENT_TYPE key_management_typeField;
        
        private bool key_management_typeFieldSpecified;
        
        private string remote_peer_addressField;
        
        private IPSEC_CAPSULATION_MODE_TYPE capsulation_modeField;
        
        private bool capsulation_modeFieldSpecified;
        
        public ON_OFF_TYPE enable_mode {
            get {
                return this.enable_modeField;
            }
            set {
                this.enable_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enable_modeSpecified {
            get {
                return this.enable_modeFieldSpecified;
            }
            set {
                this.enable_modeFieldSpecified = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public IP_TYPE ip_mode {
            get {
                return this.ip_modeField;
            }
            set {
                this.ip_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ip_modeSpecified {
            get {
                return this.ip_modeFieldSpecified;
            }
            set {
                this.ip_modeFieldSpecified = value;
            }
        }
        
        public IPV4_ADDRESS_TYPE ipv4_address {
            get {
                return this.ipv4_addressField;
            }
            set {
                this.ipv4_addressField = value;
            }
        }
        
        public IPV4_ADDRESS_TYPE subnet_mask {
            get {
                return this.subnet_maskField;
            }
            set {
                this.subnet_maskField = value;
            }
        }
        
        public IPV6_ADDRESS_TYPE ipv6_address {
            get {
                return this.ipv6_addressField;
            }
            set {
                this.ipv6_addressField = value;
            }
        }
        
        public int prefix_length {
            get {
                return this.prefix_lengthField;
            }
            set {
                this.prefix_lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prefix_lengthSpecified {
            get {
                return this.prefix_lengthFieldSpecified;
            }
            set {
                this.prefix_lengthFieldSpecified = value;
            }
        }
        
        public IPSEC_KEY_MANAGEMENT_TYPE key_management_type {
            get {
                return this.key_management_typeField;
            }
            set {
                this.key_management_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool key_management_typeSpecified {
            get {
                return this.key_management_typeFieldSpecified;
            }
            set {
                this.key_management_typeFieldSpecified = value;
            }
        }
        
        public string remote_peer_address {
            get {
                return this.remote_peer_addressField;
            }
            set {
                this.remote_peer_addressField = value;
            }
        }
        
        public IPSEC_CAPSULATION_MODE_TYPE capsulation_mode {
            get {
                return this.capsulation_modeField;
            }
            set {
                this.capsulation_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool capsulation_modeSpecified {
            get {
                return this.capsulation_modeFieldSpecified;
            }
            set {
                this.capsulation_modeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPSEC_IKE_PHASE1_ENTRY {
        
        private IPSEC_IKE_PHASE_TYPE ike_phase1_modeField;
        
        private bool ike_phase1_modeFieldSpecified;
        
        private IPSEC_ADVANCED_IKE_PHASE1_ENTRY advanced_ike_phase1_modeField;
        
        public IPSEC_IKE_PHASE_TYPE ike_phase1_mode {
            get {
                return this.ike_phase1_modeField;
            }
            set {
                this.ike_phase1_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ike_phase1_modeSpecified {
            get {
                return this.ike_phase1_modeFieldSpecified;
            }
            set {
                this.ike_phase1_modeFieldSpecified = value;
            }
        }
        
        public IPSEC_ADVANCED_IKE_PHASE1_ENTRY advanced_ike_phase1_mode {
            get {
                return this.advanced_ike_phase1_modeField;
            }
            set {
                this.advanced_ike_phase1_modeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPSEC_ADVANCED_IKE_PHASE1_ENTRY {
        
        private IPSEC_IKE_ENCRYPTION_TYPE[] encryption_modeField;
        
        private IPSEC_IKE_HASH_TYPE[] hash_modeField;
        
        private IPSEC_IKE_DIFFIE_HELLMAN_TYPE diffie_hellman_modeField;
        
        private bool diffie_hellman_modeFieldSpecified;
        
        private int life_timeField;
        
        private bool life_timeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("encryption_mode")]
        public IPSEC_IKE_ENCRYPTION_TYPE[] encryption_mode {
            get {
                return this.encryption_modeField;
            }
            set {
                this.encryption_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hash_mode")]
        public IPSEC_IKE_HASH_TYPE[] hash_mode {
            get {
                return this.hash_modeField;
            }
            set {
                this.hash_modeField = value;
            }
        }
        
        public IPSEC_IKE_DIFFIE_HELLMAN_TYPE diffie_hellman_mode {
            get {
                return this.diffie_hellman_modeField;
            }
            set {
                this.diffie_hellman_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diffie_hellman_modeSpecified {
            get {
                return this.diffie_hellman_modeFieldSpecified;
            }
            set {
                this.diffie_hellman_modeFieldSpecified = value;
            }
        }
        
        public int life_time {
            get {
                return this.life_timeField;
            }
            set {
                this.life_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool life_timeSpecified {
            get {
                return this.life_timeFieldSpecified;
            }
            set {
                this.life_timeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPSEC_IKE_PHASE2_ENTRY {
        
        private IPSEC_IKE_ADVANCED_PHASE2_ENTRY advanced_ike_phase2_modeField;
        
        public IPSEC_IKE_ADVANCED_PHASE2_ENTRY advanced_ike_phase2_mode {
            get {
                return this.advanced_ike_phase2_modeField;
            }
            set {
                this.advanced_ike_phase2_modeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPSEC_IKE_ADVANCED_PHASE2_ENTRY {
        
        private IPSEC_IKE_PROTOCOL_TYPE protocol_modeField;
        
        private bool protocol_modeFieldSpecified;
        
        private IPSEC_IKE_ENCRYPTION_TYPE[] encryption_modeField;
        
        private IPSEC_IKE_HASH_TYPE[] hash_modeField;
        
        private ON_OFF_TYPE esnField;
        
        private bool esnFieldSpecified;
        
        private ON_OFF_TYPE pfs_modField;
        
        private bool pfs_modFieldSpecified;
        
        private IPSEC_IKE_DIFFIE_HELLMAN_TYPE diffie_hellman_modeField;
        
        private bool diffie_hellman_modeFieldSpecified;
        
        private int session_timeField;
        
        private bool session_timeFieldSpecified;
        
        private int session_data_sizeField;
        
        private bool session_data_sizeFieldSpecified;
        
        public IPSEC_IKE_PROTOCOL_TYPE protocol_mode {
            get {
                return this.protocol_modeField;
            }
            set {
                this.protocol_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_modeSpecified {
            get {
                return this.protocol_modeFieldSpecified;
            }
            set {
                this.protocol_modeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("encryption_mode")]
        public IPSEC_IKE_ENCRYPTION_TYPE[] encryption_mode {
            get {
                return this.encryption_modeField;
            }
            set {
                this.encryption_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hash_mode")]
        public IPSEC_IKE_HASH_TYPE[] hash_mode {
            get {
                return this.hash_modeField;
            }
            set {
                this.hash_modeField = value;
            }
        }
        
        public ON_OFF_TYPE esn {
            get {
                return this.esnField;
            }
            set {
                this.esnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool esnSpecified {
            get {
                return this.esnFieldSpecified;
            }
            set {
                this.esnFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE pfs_mod {
            get {
                return this.pfs_modField;
            }
            set {
                this.pfs_modField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pfs_modSpecified {
            get {
                return this.pfs_modFieldSpecified;
            }
            set {
                this.pfs_modFieldSpecified = value;
            }
        }
        
        public IPSEC_IKE_DIFFIE_HELLMAN_TYPE diffie_hellman_mode {
            get {
                return this.diffie_hellman_modeField;
            }
            set {
                this.diffie_hellman_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diffie_hellman_modeSpecified {
            get {
                return this.diffie_hellman_modeFieldSpecified;
            }
            set {
                this.diffie_hellman_modeFieldSpecified = value;
            }
        }
        
        public int session_time {
            get {
                return this.session_timeField;
            }
            set {
                this.session_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool session_timeSpecified {
            get {
                return this.session_timeFieldSpecified;
            }
            set {
                this.session_timeFieldSpecified = value;
            }
        }
        
        public int session_data_size {
            get {
                return this.session_data_sizeField;
            }
            set {
                this.session_data_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool session_data_sizeSpecified {
            get {
                return this.session_data_sizeFieldSpecified;
            }
            set {
                this.session_data_sizeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPSEC_IKE_AUTHENTICATION_ENTRY {
        
        private IPSEC_IKE_AUTHENTICATION_TYPE authentication_modeField;
        
        private bool authentication_modeFieldSpecified;
        
        private IPSEC_IKE_AUTHENTICATION_ID_TYPE local_id_typeField;
        
        private bool local_id_typeFieldSpecified;
        
        private string local_idField;
        
        private string shared_keyField;
        
        public IPSEC_IKE_AUTHENTICATION_TYPE authentication_mode {
            get {
                return this.authentication_modeField;
            }
            set {
                this.authentication_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_modeSpecified {
            get {
                return this.authentication_modeFieldSpecified;
            }
            set {
                this.authentication_modeFieldSpecified = value;
            }
        }
        
        public IPSEC_IKE_AUTHENTICATION_ID_TYPE local_id_type {
            get {
                return this.local_id_typeField;
            }
            set {
                this.local_id_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool local_id_typeSpecified {
            get {
                return this.local_id_typeFieldSpecified;
            }
            set {
                this.local_id_typeFieldSpecified = value;
            }
        }
        
        public string local_id {
            get {
                return this.local_idField;
            }
            set {
                this.local_idField = value;
            }
        }
        
        public string shared_key {
            get {
                return this.shared_keyField;
            }
            set {
                this.shared_keyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPSEC_IKE_AUTHENTICATION_REMOTE_ENTRY {
        
        private IPSEC_IKE_AUTHENTICATION_TYPE authentication_modeField;
        
        private bool authentication_modeFieldSpecified;
        
        private IPSEC_IKE_AUTHENTICATION_ID_TYPE remote_id_typeField;
        
        private bool remote_id_typeFieldSpecified;
        
        private string remote_idField;
        
        private string shared_keyField;
        
        public IPSEC_IKE_AUTHENTICATION_TYPE authentication_mode {
            get {
                return this.authentication_modeField;
            }
            set {
                this.authentication_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_modeSpecified {
            get {
                return this.authentication_modeFieldSpecified;
            }
            set {
                this.authentication_modeFieldSpecified = value;
            }
        }
        
        public IPSEC_IKE_AUTHENTICATION_ID_TYPE remote_id_type {
            get {
                return this.remote_id_typeField;
            }
            set {
                this.remote_id_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool remote_id_typeSpecified {
            get {
                return this.remote_id_typeFieldSpecified;
            }
            set {
                this.remote_id_typeFieldSpecified = value;
            }
        }
        
        public string remote_id {
            get {
                return this.remote_idField;
            }
            set {
                this.remote_idField = value;
            }
        }
        
        public string shared_key {
            get {
                return this.shared_keyField;
            }
            set {
                this.shared_keyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPSEC_IKE_MANUAL_KEY_SETTING_ENTRY {
        
        private IPSEC_IKE_PROTOCOL_TYPE protocol_modeField;
        
        private IPSEC_IKE_HASH_TYPE hash_modeField;
        
        private IPSEC_IKE_ENCRYPTION_MANUAL_TYPE encryption_modeField;
        
        private IPSEC_IKE_SPI_FORMAT_TYPE spi_formatField;
        
        private int spi_for_inboundField;
        
        private bool spi_for_inboundFieldSpecified;
        
        private int spi_for_outboundField;
        
        private bool spi_for_outboundFieldSpecified;
        
        private IPSEC_IKE_MANUAL_KEY_FORMAT_TYPE key_formatField;
        
        private string authentication_key_for_inboundField;
        
        private string authentication_key_for_outboundField;
        
        private string encryption_key_for_inboundField;
        
        private string encryption_key_for_outboundField;
        
        public IPSEC_IKE_PROTOCOL_TYPE protocol_mode {
            get {
                return this.protocol_modeField;
            }
            set {
                this.protocol_modeField = value;
            }
        }
        
        public IPSEC_IKE_HASH_TYPE hash_mode {
            get {
                return this.hash_modeField;
            }
            set {
                this.hash_modeField = value;
            }
        }
        
        public IPSEC_IKE_ENCRYPTION_MANUAL_TYPE encryption_mode {
            get {
                return this.encryption_modeField;
            }
            set {
                this.encryption_modeField = value;
            }
        }
        
        public IPSEC_IKE_SPI_FORMAT_TYPE spi_format {
            get {
                return this.spi_formatField;
            }
            set {
                this.spi_formatField = value;
            }
        }
        
        public int spi_for_inbound {
            get {
                return this.spi_for_inboundField;
            }
            set {
                this.spi_for_inboundField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool spi_for_inboundSpecified {
            get {
                return this.spi_for_inboundFieldSpecified;
            }
            set {
                this.spi_for_inboundFieldSpecified = value;
            }
        }
        
        public int spi_for_outbound {
            get {
                return this.spi_for_outboundField;
            }
            set {
                this.spi_for_outboundField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool spi_for_outboundSpecified {
            get {
                return this.spi_for_outboundFieldSpecified;
            }
            set {
                this.spi_for_outboundFieldSpecified = value;
            }
        }
        
        public IPSEC_IKE_MANUAL_KEY_FORMAT_TYPE key_format {
            get {
                return this.key_formatField;
            }
            set {
                this.key_formatField = value;
            }
        }
        
        public string authentication_key_for_inbound {
            get {
                return this.authentication_key_for_inboundField;
            }
            set {
                this.authentication_key_for_inboundField = value;
            }
        }
        
        public string authentication_key_for_outbound {
            get {
                return this.authentication_key_for_outboundField;
            }
            set {
                this.authentication_key_for_outboundField = value;
            }
        }
        
        public string encryption_key_for_inbound {
            get {
                return this.encryption_key_for_inboundField;
            }
            set {
                this.encryption_key_for_inboundField = value;
            }
        }
        
        public string encryption_key_for_outbound {
            get {
                return this.encryption_key_for_outboundField;
            }
            set {
                this.encryption_key_for_outboundField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class REPORT_MAIL_SETTING_ENTRY {
        
        private string e_mail_addressField;
        
        private string titleField;
        
        private EVENT_MAIL_SETTING_ENTRY event_mail_settingField;
        
        private SCHEDULED_REPORT_MAIL_SETTING_ENTRY scheduled_report_settingField;
        
        public string e_mail_address {
            get {
                return this.e_mail_addressField;
            }
            set {
                this.e_mail_addressField = value;
            }
        }
        
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public EVENT_MAIL_SETTING_ENTRY event_mail_setting {
            get {
                return this.event_mail_settingField;
            }
            set {
                this.event_mail_settingField = value;
            }
        }
        
        public SCHEDULED_REPORT_MAIL_SETTING_ENTRY scheduled_report_setting {
            get {
                return this.scheduled_report_settingField;
            }
            set {
                this.scheduled_report_settingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class EVENT_MAIL_SETTING_ENTRY {
        
        private ON_OFF_TYPE paper_empty_settingField;
        
        private bool paper_empty_settingFieldSpecified;
        
        private ON_OFF_TYPE toner_low_settingField;
        
        private bool toner_low_settingFieldSpecified;
        
        private ON_OFF_TYPE toner_empty_settingField;
        
        private bool toner_empty_settingFieldSpecified;
        
        private ON_OFF_TYPE cover_open_settingField;
        
        private bool cover_open_settingFieldSpecified;
        
        private ON_OFF_TYPE paper_jam_settingField;
        
        private bool paper_jam_settingFieldSpecified;
        
        private ON_OFF_TYPE other_errors_settingField;
        
        private bool other_errors_settingFieldSpecified;
        
        private ON_OFF_TYPE near_full_waste_tonerField;
        
        private bool near_full_waste_tonerFieldSpecified;
        
        private ON_OFF_TYPE full_waste_tonerField;
        
        private bool full_waste_tonerFieldSpecified;
        
        private int report_intervalField;
        
        private bool report_intervalFieldSpecified;
        
        public ON_OFF_TYPE paper_empty_setting {
            get {
                return this.paper_empty_settingField;
            }
            set {
                this.paper_empty_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paper_empty_settingSpecified {
            get {
                return this.paper_empty_settingFieldSpecified;
            }
            set {
                this.paper_empty_settingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE toner_low_setting {
            get {
                return this.toner_low_settingField;
            }
            set {
                this.toner_low_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toner_low_settingSpecified {
            get {
                return this.toner_low_settingFieldSpecified;
            }
            set {
                this.toner_low_settingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE toner_empty_setting {
            get {
                return this.toner_empty_settingField;
            }
            set {
                this.toner_empty_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toner_empty_settingSpecified {
            get {
                return this.toner_empty_settingFieldSpecified;
            }
            set {
                this.toner_empty_settingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE cover_open_setting {
            get {
                return this.cover_open_settingField;
            }
            set {
                this.cover_open_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cover_open_settingSpecified {
            get {
                return this.cover_open_settingFieldSpecified;
            }
            set {
                this.cover_open_settingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE paper_jam_setting {
            get {
                return this.paper_jam_settingField;
            }
            set {
                this.paper_jam_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paper_jam_settingSpecified {
            get {
                return this.paper_jam_settingFieldSpecified;
            }
            set {
                this.paper_jam_settingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE other_errors_setting {
            get {
                return this.other_errors_settingField;
            }
            set {
                this.other_errors_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool other_errors_settingSpecified {
            get {
                return this.other_errors_settingFieldSpecified;
            }
            set {
                this.other_errors_settingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE near_full_waste_toner {
            get {
                return this.near_full_waste_tonerField;
            }
            set {
                this.near_full_waste_tonerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool near_full_waste_tonerSpecified {
            get {
                return this.near_full_waste_tonerFieldSpecified;
            }
            set {
                this.near_full_waste_tonerFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE full_waste_toner {
            get {
                return this.full_waste_tonerField;
            }
            set {
                this.full_waste_tonerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool full_waste_tonerSpecified {
            get {
                return this.full_waste_tonerFieldSpecified;
            }
            set {
                this.full_waste_tonerFieldSpecified = value;
            }
        }
        
        public int report_interval {
            get {
                return this.report_intervalField;
            }
            set {
                this.report_intervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool report_intervalSpecified {
            get {
                return this.report_intervalFieldSpecified;
            }
            set {
                this.report_intervalFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class SCHEDULED_REPORT_MAIL_SETTING_ENTRY {
        
        private ON_OFF_TYPE counter_statusField;
        
        private bool counter_statusFieldSpecified;
        
        private MAIL_SENDING_INTERVAL_SETTING_ENTRY mail_sending_intervalField;
        
        public ON_OFF_TYPE counter_status {
            get {
                return this.counter_statusField;
            }
            set {
                this.counter_statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool counter_statusSpecified {
            get {
                return this.counter_statusFieldSpecified;
            }
            set {
                this.counter_statusFieldSpecified = value;
            }
        }
        
        public MAIL_SENDING_INTERVAL_SETTING_ENTRY mail_sending_interval {
            get {
                return this.mail_sending_intervalField;
            }
            set {
                this.mail_sending_intervalField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class MAIL_SENDING_INTERVAL_SETTING_ENTRY {
        
        private MAIL_SENDING_INTERVAL_TYPE interval_typeField;
        
        private bool interval_typeFieldSpecified;
        
        private MAIL_SENDING_INTERVAL_FOR_MONTH_SETTING_ENTRY interval_for_monthField;
        
        private MAIL_SENDING_INTERVAL_FOR_WEEK_SETTING_ENTRY interval_for_weekField;
        
        private int interval_for_dayField;
        
        private bool interval_for_dayFieldSpecified;
        
        private int interval_for_timeField;
        
        private bool interval_for_timeFieldSpecified;
        
        public MAIL_SENDING_INTERVAL_TYPE interval_type {
            get {
                return this.interval_typeField;
            }
            set {
                this.interval_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interval_typeSpecified {
            get {
                return this.interval_typeFieldSpecified;
            }
            set {
                this.interval_typeFieldSpecified = value;
            }
        }
        
        public MAIL_SENDING_INTERVAL_FOR_MONTH_SETTING_ENTRY interval_for_month {
            get {
                return this.interval_for_monthField;
            }
            set {
                this.interval_for_monthField = value;
            }
        }
        
        public MAIL_SENDING_INTERVAL_FOR_WEEK_SETTING_ENTRY interval_for_week {
            get {
                return this.interval_for_weekField;
            }
            set {
                this.interval_for_weekField = value;
            }
        }
        
        public int interval_for_day {
            get {
                return this.interval_for_dayField;
            }
            set {
                this.interval_for_dayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interval_for_daySpecified {
            get {
                return this.interval_for_dayFieldSpecified;
            }
            set {
                this.interval_for_dayFieldSpecified = value;
            }
        }
        
        public int interval_for_time {
            get {
                return this.interval_for_timeField;
            }
            set {
                this.interval_for_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interval_for_timeSpecified {
            get {
                return this.interval_for_timeFieldSpecified;
            }
            set {
                this.interval_for_timeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class MAIL_SENDING_INTERVAL_FOR_MONTH_SETTING_ENTRY {
        
        private MONTH_SETTING_ENTRY target_monthField;
        
        private int mail_sending_dateField;
        
        private bool mail_sending_dateFieldSpecified;
        
        private int mail_sending_timeField;
        
        private bool mail_sending_timeFieldSpecified;
        
        public MONTH_SETTING_ENTRY target_month {
            get {
                return this.target_monthField;
            }
            set {
                this.target_monthField = value;
            }
        }
        
        public int mail_sending_date {
            get {
                return this.mail_sending_dateField;
            }
            set {
                this.mail_sending_dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mail_sending_dateSpecified {
            get {
                return this.mail_sending_dateFieldSpecified;
            }
            set {
                this.mail_sending_dateFieldSpecified = value;
            }
        }
        
        public int mail_sending_time {
            get {
                return this.mail_sending_timeField;
            }
            set {
                this.mail_sending_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mail_sending_timeSpecified {
            get {
                return this.mail_sending_timeFieldSpecified;
            }
            set {
                this.mail_sending_timeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class MAIL_SENDING_INTERVAL_FOR_WEEK_SETTING_ENTRY {
        
        private WEEK_TYPE mail_sending_dateField;
        
        private bool mail_sending_dateFieldSpecified;
        
        private int mail_sending_timeField;
        
        private bool mail_sending_timeFieldSpecified;
        
        public WEEK_TYPE mail_sending_date {
            get {
                return this.mail_sending_dateField;
            }
            set {
                this.mail_sending_dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mail_sending_dateSpecified {
            get {
                return this.mail_sending_dateFieldSpecified;
            }
            set {
                this.mail_sending_dateFieldSpecified = value;
            }
        }
        
        public int mail_sending_time {
            get {
                return this.mail_sending_timeField;
            }
            set {
                this.mail_sending_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mail_sending_timeSpecified {
            get {
                return this.mail_sending_timeFieldSpecified;
            }
            set {
                this.mail_sending_timeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class MONTH_SETTING_ENTRY {
        
        private ON_OFF_TYPE januaryField;
        
        private bool januaryFieldSpecified;
        
        private ON_OFF_TYPE februaryField;
        
        private bool februaryFieldSpecified;
        
        private ON_OFF_TYPE marchField;
        
        private bool marchFieldSpecified;
        
        private ON_OFF_TYPE aprilField;
        
        private bool aprilFieldSpecified;
        
        private ON_OFF_TYPE mayField;
        
        private bool mayFieldSpecified;
        
        private ON_OFF_TYPE juneField;
        
        private bool juneFieldSpecified;
        
        private ON_OFF_TYPE julyField;
        
        private bool julyFieldSpecified;
        
        private ON_OFF_TYPE augustField;
        
        private bool augustFieldSpecified;
        
        private ON_OFF_TYPE septemberField;
        
        private bool septemberFieldSpecified;
        
        private ON_OFF_TYPE octoberField;
        
        private bool octoberFieldSpecified;
        
        private ON_OFF_TYPE novemberField;
        
        private bool novemberFieldSpecified;
        
        private ON_OFF_TYPE decemberField;
        
        private bool decemberFieldSpecified;
        
        public ON_OFF_TYPE january {
            get {
                return this.januaryField;
            }
            set {
                this.januaryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool januarySpecified {
            get {
                return this.januaryFieldSpecified;
            }
            set {
                this.januaryFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE february {
            get {
                return this.februaryField;
            }
            set {
                this.februaryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool februarySpecified {
            get {
                return this.februaryFieldSpecified;
            }
            set {
                this.februaryFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE march {
            get {
                return this.marchField;
            }
            set {
                this.marchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool marchSpecified {
            get {
                return this.marchFieldSpecified;
            }
            set {
                this.marchFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE april {
            get {
                return this.aprilField;
            }
            set {
                this.aprilField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool aprilSpecified {
            get {
                return this.aprilFieldSpecified;
            }
            set {
                this.aprilFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE may {
            get {
                return this.mayField;
            }
            set {
                this.mayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maySpecified {
            get {
                return this.mayFieldSpecified;
            }
            set {
                this.mayFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE june {
            get {
                return this.juneField;
            }
            set {
                this.juneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool juneSpecified {
            get {
                return this.juneFieldSpecified;
            }
            set {
                this.juneFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE july {
            get {
                return this.julyField;
            }
            set {
                this.julyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool julySpecified {
            get {
                return this.julyFieldSpecified;
            }
            set {
                this.julyFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE august {
            get {
                return this.augustField;
            }
            set {
                this.augustField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool augustSpecified {
            get {
                return this.augustFieldSpecified;
            }
            set {
                this.augustFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE september {
            get {
                return this.septemberField;
            }
            set {
                this.septemberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool septemberSpecified {
            get {
                return this.septemberFieldSpecified;
            }
            set {
                this.septemberFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE october {
            get {
                return this.octoberField;
            }
            set {
                this.octoberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool octoberSpecified {
            get {
                return this.octoberFieldSpecified;
            }
            set {
                this.octoberFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE november {
            get {
                return this.novemberField;
            }
            set {
                this.novemberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool novemberSpecified {
            get {
                return this.novemberFieldSpecified;
            }
            set {
                this.novemberFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE december {
            get {
                return this.decemberField;
            }
            set {
                this.decemberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool decemberSpecified {
            get {
                return this.decemberFieldSpecified;
            }
            set {
                this.decemberFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPV4_FILTER_ENTRY {
        
        private IPV4_ADDRESS_TYPE ip_addressField;
        
        private IPV4_ADDRESS_TYPE subnet_maskField;
        
        private IPV4_FILTER_PROTOCOL_TYPE[] protocolField;
        
        public IPV4_ADDRESS_TYPE ip_address {
            get {
                return this.ip_addressField;
            }
            set {
                this.ip_addressField = value;
            }
        }
        
        public IPV4_ADDRESS_TYPE subnet_mask {
            get {
                return this.subnet_maskField;
            }
            set {
                this.subnet_maskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("protocol")]
        public IPV4_FILTER_PROTOCOL_TYPE[] protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPV6_FILTER_ENTRY {
        
        private IPV6_ADDRESS_TYPE ip_addressField;
        
        private int prefix_lengthField;
        
        private bool prefix_lengthFieldSpecified;
        
        private IPV6_FILTER_PROTOCOL_TYPE[] protocolField;
        
        public IPV6_ADDRESS_TYPE ip_address {
            get {
                return this.ip_addressField;
            }
            set {
                this.ip_addressField = value;
            }
        }
        
        public int prefix_length {
            get {
                return this.prefix_lengthField;
            }
            set {
                this.prefix_lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prefix_lengthSpecified {
            get {
                return this.prefix_lengthFieldSpecified;
            }
            set {
                this.prefix_lengthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("protocol")]
        public IPV6_FILTER_PROTOCOL_TYPE[] protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum IPV4_FILTER_PROTOCOL_TYPE {
        
        CLEAR,
        
        LPD,
        
        FTP,
        
        IPP,
        
        IPPS,
        
        HTTP,
        
        HTTPS,
        
        SNMP,
        
        RAW_PORT,
        
        THINPRINT,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum IPV6_FILTER_PROTOCOL_TYPE {
        
        CLEAR,
        
        LPD,
        
        FTP,
        
        IPP,
        
        IPPS,
        
        HTTP,
        
        HTTPS,
        
        SNMP,
        
        RAW_PORT,
        
        THINPRINT,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class POP3_USER_ENTRY {
        
        private ON_OFF_TYPE enable_modeField;
        
        private bool enable_modeFieldSpecified;
        
        private string server_nameField;
        
        private int port_numberField;
        
        private bool port_numberFieldSpecified;
        
        private int timeoutField;
        
        private bool timeoutFieldSpecified;
        
        private string user_nameField;
        
        private string passwordField;
        
        private ON_OFF_TYPE apop_modeField;
        
        private bool apop_modeFieldSpecified;
        
        private SSL_ENCRYPTION_TYPE pops_protocol_modeField;
        
        private bool pops_protocol_modeFieldSpecified;
        
        private ON_OFF_TYPE cover_page_modeField;
        
        private bool cover_page_modeFieldSpecified;
        
        private ON_OFF_TYPE delete_email_after_retrievalField;
        
        private bool delete_email_after_retrievalFieldSpecified;
        
        private int email_size_limitField;
        
        private bool email_size_limitFieldSpecified;
        
        public ON_OFF_TYPE enable_mode {
            get {
                return this.enable_modeField;
            }
            set {
                this.enable_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enable_modeSpecified {
            get {
                return this.enable_modeFieldSpecified;
            }
            set {
                this.enable_modeFieldSpecified = value;
            }
        }
        
        public string server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }
        
        public int port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified {
            get {
                return this.port_numberFieldSpecified;
            }
            set {
                this.port_numberFieldSpecified = value;
            }
        }
        
        public int timeout {
            get {
                return this.timeoutField;
            }
            set {
                this.timeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeoutSpecified {
            get {
                return this.timeoutFieldSpecified;
            }
            set {
                this.timeoutFieldSpecified = value;
            }
        }
        
        public string user_name {
            get {
                return this.user_nameField;
            }
            set {
                this.user_nameField = value;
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
        
        public ON_OFF_TYPE apop_mode {
            get {
                return this.apop_modeField;
            }
            set {
                this.apop_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool apop_modeSpecified {
            get {
                return this.apop_modeFieldSpecified;
            }
            set {
                this.apop_modeFieldSpecified = value;
            }
        }
        
        public SSL_ENCRYPTION_TYPE pops_protocol_mode {
            get {
                return this.pops_protocol_modeField;
            }
            set {
                this.pops_protocol_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pops_protocol_modeSpecified {
            get {
                return this.pops_protocol_modeFieldSpecified;
            }
            set {
                this.pops_protocol_modeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE cover_page_mode {
            get {
                return this.cover_page_modeField;
            }
            set {
                this.cover_page_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cover_page_modeSpecified {
            get {
                return this.cover_page_modeFieldSpecified;
            }
            set {
                this.cover_page_modeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE delete_email_after_retrieval {
            get {
                return this.delete_email_after_retrievalField;
            }
            set {
                this.delete_email_after_retrievalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool delete_email_after_retrievalSpecified {
            get {
                return this.delete_email_after_retrievalFieldSpecified;
            }
            set {
                this.delete_email_after_retrievalFieldSpecified = value;
            }
        }
        
        public int email_size_limit {
            get {
                return this.email_size_limitField;
            }
            set {
                this.email_size_limitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool email_size_limitSpecified {
            get {
                return this.email_size_limitFieldSpecified;
            }
            set {
                this.email_size_limitFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class PROXY_ACCOUNT_ENTRY {
        
        private SERVICE_TYPE service_typeField;
        
        private bool service_typeFieldSpecified;
        
        private string user_nameField;
        
        private string passwordField;
        
        public SERVICE_TYPE service_type {
            get {
                return this.service_typeField;
            }
            set {
                this.service_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool service_typeSpecified {
            get {
                return this.service_typeFieldSpecified;
            }
            set {
                this.service_typeFieldSpecified = value;
            }
        }
        
        public string user_name {
            get {
                return this.user_nameField;
            }
            set {
                this.user_nameField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum SERVICE_TYPE {
        
        GOOGLE_CLOUD_PRINT,
        
        HTTP,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class LOGICAL_PRINTER_ENTRY {
        
        private int port_numberField;
        
        private bool port_numberFieldSpecified;
        
        private ON_OFF_TYPE bi_directional_printing_modeField;
        
        private bool bi_directional_printing_modeFieldSpecified;
        
        private string start_of_job_stringField;
        
        private string end_of_job_stringField;
        
        public int port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified {
            get {
                return this.port_numberFieldSpecified;
            }
            set {
                this.port_numberFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE bi_directional_printing_mode {
            get {
                return this.bi_directional_printing_modeField;
            }
            set {
                this.bi_directional_printing_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bi_directional_printing_modeSpecified {
            get {
                return this.bi_directional_printing_modeFieldSpecified;
            }
            set {
                this.bi_directional_printing_modeFieldSpecified = value;
            }
        }
        
        public string start_of_job_string {
            get {
                return this.start_of_job_stringField;
            }
            set {
                this.start_of_job_stringField = value;
            }
        }
        
        public string end_of_job_string {
            get {
                return this.end_of_job_stringField;
            }
            set {
                this.end_of_job_stringField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class ENERGY_SAVING_TIMER_ENTRY {
        
        private WEEK_TYPE day_of_the_weekField;
        
        private bool day_of_the_weekFieldSpecified;
        
        private ON_OFF_TYPE sleep_in_timer_enableField;
        
        private bool sleep_in_timer_enableFieldSpecified;
        
        private System.DateTime sleep_in_timerField;
        
        private bool sleep_in_timerFieldSpecified;
        
        private ON_OFF_TYPE sleep_out_timer_enableField;
        
        private bool sleep_out_timer_enableFieldSpecified;
        
        private System.DateTime sleep_out_timerField;
        
        private bool sleep_out_timerFieldSpecified;
        
        public WEEK_TYPE day_of_the_week {
            get {
                return this.day_of_the_weekField;
            }
            set {
                this.day_of_the_weekField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool day_of_the_weekSpecified {
            get {
                return this.day_of_the_weekFieldSpecified;
            }
            set {
                this.day_of_the_weekFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE sleep_in_timer_enable {
            get {
                return this.sleep_in_timer_enableField;
            }
            set {
                this.sleep_in_timer_enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sleep_in_timer_enableSpecified {
            get {
                return this.sleep_in_timer_enableFieldSpecified;
            }
            set {
                this.sleep_in_timer_enableFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="time")]
        public System.DateTime sleep_in_timer {
            get {
                return this.sleep_in_timerField;
            }
            set {
                this.sleep_in_timerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sleep_in_timerSpecified {
            get {
                return this.sleep_in_timerFieldSpecified;
            }
            set {
                this.sleep_in_timerFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE sleep_out_timer_enable {
            get {
                return this.sleep_out_timer_enableField;
            }
            set {
                this.sleep_out_timer_enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sleep_out_timer_enableSpecified {
            get {
                return this.sleep_out_timer_enableFieldSpecified;
            }
            set {
                this.sleep_out_timer_enableFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="time")]
        public System.DateTime sleep_out_timer {
            get {
                return this.sleep_out_timerField;
            }
            set {
                this.sleep_out_timerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sleep_out_timerSpecified {
            get {
                return this.sleep_out_timerFieldSpecified;
            }
            set {
                this.sleep_out_timerFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class LDAP_ENTRY {
        
        private MULTI_LDAP_SERVER_SETTING_ENTRY[] multi_ldap_server_settingField;
        
        [System.Xml.Serialization.XmlElementAttribute("multi_ldap_server_setting")]
        public MULTI_LDAP_SERVER_SETTING_ENTRY[] multi_ldap_server_setting {
            get {
                return this.multi_ldap_server_settingField;
            }
            set {
                this.multi_ldap_server_settingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class MULTI_LDAP_SERVER_SETTING_ENTRY {
        
        private ON_OFF_TYPE enableField;
        
        private bool enableFieldSpecified;
        
        private string address_book_nameField;
        
        private string server_nameField;
        
        private int port_numberField;
        
        private bool port_numberFieldSpecified;
        
        private int search_timeoutField;
        
        private bool search_timeoutFieldSpecified;
        
        private LDAP_AUTHENTICATION_MODE_TYPE authentication_modeField;
        
        private bool authentication_modeFieldSpecified;
        
        private string user_nameField;
        
        private string passwordField;
        
        private int max_search_resultField;
        
        private bool max_search_resultFieldSpecified;
        
        private string search_baseField;
        
        private LDAP_DISPLAY_MODE_TYPE display_modeField;
        
        private bool display_modeFieldSpecified;
        
        private LDAP_ENCRYPTION_TYPE ldaps_protocol_modeField;
        
        private bool ldaps_protocol_modeFieldSpecified;
        
        public ON_OFF_TYPE enable {
            get {
                return this.enableField;
            }
            set {
                this.enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enableSpecified {
            get {
                return this.enableFieldSpecified;
            }
            set {
                this.enableFieldSpecified = value;
            }
        }
        
        public string address_book_name {
            get {
                return this.address_book_nameField;
            }
            set {
                this.address_book_nameField = value;
            }
        }
        
        public string server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }
        
        public int port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified {
            get {
                return this.port_numberFieldSpecified;
            }
            set {
                this.port_numberFieldSpecified = value;
            }
        }
        
        public int search_timeout {
            get {
                return this.search_timeoutField;
            }
            set {
                this.search_timeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool search_timeoutSpecified {
            get {
                return this.search_timeoutFieldSpecified;
            }
            set {
                this.search_timeoutFieldSpecified = value;
            }
        }
        
        public LDAP_AUTHENTICATION_MODE_TYPE authentication_mode {
            get {
                return this.authentication_modeField;
            }
            set {
                this.authentication_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_modeSpecified {
            get {
                return this.authentication_modeFieldSpecified;
            }
            set {
                this.authentication_modeFieldSpecified = value;
            }
        }
        
        public string user_name {
            get {
                return this.user_nameField;
            }
            set {
                this.user_nameField = value;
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
        
        public int max_search_result {
            get {
                return this.max_search_resultField;
            }
            set {
                this.max_search_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool max_search_resultSpecified {
            get {
                return this.max_search_resultFieldSpecified;
            }
            set {
                this.max_search_resultFieldSpecified = value;
            }
        }
        
        public string search_base {
            get {
                return this.search_baseField;
            }
            set {
                this.search_baseField = value;
            }
        }
        
        public LDAP_DISPLAY_MODE_TYPE display_mode {
            get {
                return this.display_modeField;
            }
            set {
                this.display_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool display_modeSpecified {
            get {
                return this.display_modeFieldSpecified;
            }
            set {
                this.display_modeFieldSpecified = value;
            }
        }
        
        public LDAP_ENCRYPTION_TYPE ldaps_protocol_mode {
            get {
                return this.ldaps_protocol_modeField;
            }
            set {
                this.ldaps_protocol_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ldaps_protocol_modeSpecified {
            get {
                return this.ldaps_protocol_modeFieldSpecified;
            }
            set {
                this.ldaps_protocol_modeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class SECURE_PROTOCOLS_SERVER_ENCRYPTION_ENTRY {
        
        private ON_OFF_TYPE desField;
        
        private bool desFieldSpecified;
        
        private ON_OFF_TYPE _3desField;
        
        private bool _3desFieldSpecified;
        
        private ON_OFF_TYPE aesField;
        
        private bool aesFieldSpecified;
        
        private ON_OFF_TYPE arcfourField;
        
        private bool arcfourFieldSpecified;
        
        private ON_OFF_TYPE aes_gcmField;
        
        private bool aes_gcmFieldSpecified;
        
        public ON_OFF_TYPE des {
            get {
                return this.desField;
            }
            set {
                this.desField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool desSpecified {
            get {
                return this.desFieldSpecified;
            }
            set {
                this.desFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("3des")]
        public ON_OFF_TYPE _3des {
            get {
                return this._3desField;
            }
            set {
                this._3desField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool _3desSpecified {
            get {
                return this._3desFieldSpecified;
            }
            set {
                this._3desFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE aes {
            get {
                return this.aesField;
            }
            set {
                this.aesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool aesSpecified {
            get {
                return this.aesFieldSpecified;
            }
            set {
                this.aesFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE arcfour {
            get {
                return this.arcfourField;
            }
            set {
                this.arcfourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool arcfourSpecified {
            get {
                return this.arcfourFieldSpecified;
            }
            set {
                this.arcfourFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE aes_gcm {
            get {
                return this.aes_gcmField;
            }
            set {
                this.aes_gcmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool aes_gcmSpecified {
            get {
                return this.aes_gcmFieldSpecified;
            }
            set {
                this.aes_gcmFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class SECURE_PROTOCOLS_CLIENT_ENCRYPTION_ENTRY {
        
        private ON_OFF_TYPE desField;
        
        private bool desFieldSpecified;
        
        private ON_OFF_TYPE _3desField;
        
        private bool _3desFieldSpecified;
        
        private ON_OFF_TYPE aesField;
        
        private bool aesFieldSpecified;
        
        private ON_OFF_TYPE arcfourField;
        
        private bool arcfourFieldSpecified;
        
        private ON_OFF_TYPE aes_gcmField;
        
        private bool aes_gcmFieldSpecified;
        
        public ON_OFF_TYPE des {
            get {
                return this.desField;
            }
            set {
                this.desField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool desSpecified {
            get {
                return this.desFieldSpecified;
            }
            set {
                this.desFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("3des")]
        public ON_OFF_TYPE _3des {
            get {
                return this._3desField;
            }
            set {
                this._3desField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool _3desSpecified {
            get {
                return this._3desFieldSpecified;
            }
            set {
                this._3desFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE aes {
            get {
                return this.aesField;
            }
            set {
                this.aesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool aesSpecified {
            get {
                return this.aesFieldSpecified;
            }
            set {
                this.aesFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE arcfour {
            get {
                return this.arcfourField;
            }
            set {
                this.arcfourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool arcfourSpecified {
            get {
                return this.arcfourFieldSpecified;
            }
            set {
                this.arcfourFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE aes_gcm {
            get {
                return this.aes_gcmField;
            }
            set {
                this.aes_gcmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool aes_gcmSpecified {
            get {
                return this.aes_gcmFieldSpecified;
            }
            set {
                this.aes_gcmFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum SECURE_PROTOCOLS_HASH_TYPE {
        
        SHA1,
        
        SHA2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum AVAILABLE_NETWORK_TYPE {
        
        WIRED,
        
        WIRELESS,
        
        WIFIDIRECT,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum PRINT_JOB_STATUS_DISPLAY_ITEM_TYPE {
        
        JOB_NAME,
        
        USER_NAME,
        
        COPIES,
        
        ORIGINAL_INFORMATION,
        
        PRINT_OUT_COUNT,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum SEND_JOB_STATUS_DISPLAY_ITEM_TYPE {
        
        DESTINATION,
        
        USER_NAME,
        
        JOB_NAME,
        
        ORIGINAL_PAGES,
        
        ORIGINAL_INFORMATION,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum STORE_JOB_STATUS_DISPLAY_ITEM_TYPE {
        
        JOB_NAME,
        
        USER_NAME,
        
        ORIGINAL_PAGES,
        
        ORIGINAL_INFORMATION,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class CASSETTE_PAPER_SETTING_CONFIRMATION_ENTRY {
        
        private CASSETTE_TYPE cassette_typeField;
        
        private bool cassette_typeFieldSpecified;
        
        private ON_OFF_TYPE setting_confirmationField;
        
        private bool setting_confirmationFieldSpecified;
        
        public CASSETTE_TYPE cassette_type {
            get {
                return this.cassette_typeField;
            }
            set {
                this.cassette_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cassette_typeSpecified {
            get {
                return this.cassette_typeFieldSpecified;
            }
            set {
                this.cassette_typeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE setting_confirmation {
            get {
                return this.setting_confirmationField;
            }
            set {
                this.setting_confirmationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setting_confirmationSpecified {
            get {
                return this.setting_confirmationFieldSpecified;
            }
            set {
                this.setting_confirmationFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum CASSETTE_TYPE {
        
        CASSETTE_1,
        
        CASSETTE_2,
        
        CASSETTE_3,
        
        CASSETTE_4,
        
        CASSETTE_5,
        
        CASSETTE_6,
        
        CASSETTE_7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class ORIGINAL_SIZE_TYPE_CAPABILITY_ENTRY {
        
        private ORIGINAL_SIZE_TYPE[] original_sizeField;
        
        [System.Xml.Serialization.XmlElementAttribute("original_size")]
        public ORIGINAL_SIZE_TYPE[] original_size {
            get {
                return this.original_sizeField;
            }
            set {
                this.original_sizeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum ORIGINAL_SIZE_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class DISPLAY_LANGUAGE_TYPE_CAPABILITY_ENTRY {
        
        private DISPLAY_LANGUAGE_TYPE[] display_languageField;
        
        [System.Xml.Serialization.XmlElementAttribute("display_language")]
        public DISPLAY_LANGUAGE_TYPE[] display_language {
            get {
                return this.display_languageField;
            }
            set {
                this.display_languageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum ORIGINAL_ORIENTATION_TYPE {
        
        AUTO,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class SNMP_TRAP_RECIPIENT_ENTRY {
        
        private ON_OFF_TYPE trap_ipv4_enable_modeField;
        
        private bool trap_ipv4_enable_modeFieldSpecified;
        
        private IPV4_ADDRESS_TYPE trap_ipv4_addressField;
        
        private ON_OFF_TYPE trap_ipv6_enable_modeField;
        
        private bool trap_ipv6_enable_modeFieldSpecified;
        
        private IPV6_ADDRESS_TYPE trap_ipv6_addressField;
        
        private ON_OFF_TYPE trap_ipx_enable_modeField;
        
        private bool trap_ipx_enable_modeFieldSpecified;
        
        private IPX_ADDRESS_TYPE trap_ipx_addressField;
        
        private string trap_communityField;
        
        private EVENT_ERROR_TRAP_ITEM_ENTRY selected_errorsField;
        
        public ON_OFF_TYPE trap_ipv4_enable_mode {
            get {
                return this.trap_ipv4_enable_modeField;
            }
            set {
                this.trap_ipv4_enable_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool trap_ipv4_enable_modeSpecified {
            get {
                return this.trap_ipv4_enable_modeFieldSpecified;
            }
            set {
                this.trap_ipv4_enable_modeFieldSpecified = value;
            }
        }
        
        public IPV4_ADDRESS_TYPE trap_ipv4_address {
            get {
                return this.trap_ipv4_addressField;
            }
            set {
                this.trap_ipv4_addressField = value;
            }
        }
        
        public ON_OFF_TYPE trap_ipv6_enable_mode {
            get {
                return this.trap_ipv6_enable_modeField;
            }
            set {
                this.trap_ipv6_enable_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool trap_ipv6_enable_modeSpecified {
            get {
                return this.trap_ipv6_enable_modeFieldSpecified;
            }
            set {
                this.trap_ipv6_enable_modeFieldSpecified = value;
            }
        }
        
        public IPV6_ADDRESS_TYPE trap_ipv6_address {
            get {
                return this.trap_ipv6_addressField;
            }
            set {
                this.trap_ipv6_addressField = value;
            }
        }
        
        public ON_OFF_TYPE trap_ipx_enable_mode {
            get {
                return this.trap_ipx_enable_modeField;
            }
            set {
                this.trap_ipx_enable_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool trap_ipx_enable_modeSpecified {
            get {
                return this.trap_ipx_enable_modeFieldSpecified;
            }
            set {
                this.trap_ipx_enable_modeFieldSpecified = value;
            }
        }
        
        public IPX_ADDRESS_TYPE trap_ipx_address {
            get {
                return this.trap_ipx_addressField;
            }
            set {
                this.trap_ipx_addressField = value;
            }
        }
        
        public string trap_community {
            get {
                return this.trap_communityField;
            }
            set {
                this.trap_communityField = value;
            }
        }
        
        public EVENT_ERROR_TRAP_ITEM_ENTRY selected_errors {
            get {
                return this.selected_errorsField;
            }
            set {
                this.selected_errorsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class EVENT_ERROR_TRAP_ITEM_ENTRY {
        
        private ON_OFF_TYPE add_paperField;
        
        private bool add_paperFieldSpecified;
        
        private ON_OFF_TYPE add_tonerField;
        
        private bool add_tonerFieldSpecified;
        
        private ON_OFF_TYPE cover_openField;
        
        private bool cover_openFieldSpecified;
        
        private ON_OFF_TYPE low_tonerField;
        
        private bool low_tonerFieldSpecified;
        
        private ON_OFF_TYPE all_other_errorsField;
        
        private bool all_other_errorsFieldSpecified;
        
        private ON_OFF_TYPE near_full_waste_tonerField;
        
        private bool near_full_waste_tonerFieldSpecified;
        
        private ON_OFF_TYPE full_waste_tonerField;
        
        private bool full_waste_tonerFieldSpecified;
        
        private ON_OFF_TYPE paper_jamField;
        
        private bool paper_jamFieldSpecified;
        
        public ON_OFF_TYPE add_paper {
            get {
                return this.add_paperField;
            }
            set {
                this.add_paperField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool add_paperSpecified {
            get {
                return this.add_paperFieldSpecified;
            }
            set {
                this.add_paperFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE add_toner {
            get {
                return this.add_tonerField;
            }
            set {
                this.add_tonerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool add_tonerSpecified {
            get {
                return this.add_tonerFieldSpecified;
            }
            set {
                this.add_tonerFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE cover_open {
            get {
                return this.cover_openField;
            }
            set {
                this.cover_openField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cover_openSpecified {
            get {
                return this.cover_openFieldSpecified;
            }
            set {
                this.cover_openFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE low_toner {
            get {
                return this.low_tonerField;
            }
            set {
                this.low_tonerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool low_tonerSpecified {
            get {
                return this.low_tonerFieldSpecified;
            }
            set {
                this.low_tonerFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE all_other_errors {
            get {
                return this.all_other_errorsField;
            }
            set {
                this.all_other_errorsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool all_other_errorsSpecified {
            get {
                return this.all_other_errorsFieldSpecified;
            }
            set {
                this.all_other_errorsFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE near_full_waste_toner {
            get {
                return this.near_full_waste_tonerField;
            }
            set {
                this.near_full_waste_tonerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool near_full_waste_tonerSpecified {
            get {
                return this.near_full_waste_tonerFieldSpecified;
            }
            set {
                this.near_full_waste_tonerFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE full_waste_toner {
            get {
                return this.full_waste_tonerField;
            }
            set {
                this.full_waste_tonerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool full_waste_tonerSpecified {
            get {
                return this.full_waste_tonerFieldSpecified;
            }
            set {
                this.full_waste_tonerFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE paper_jam {
            get {
                return this.paper_jamField;
            }
            set {
                this.paper_jamField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paper_jamSpecified {
            get {
                return this.paper_jamFieldSpecified;
            }
            set {
                this.paper_jamFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class CASSETTE_GROUP_SETTING_ENTRY {
        
        private string[] group_settingField;
        
        [System.Xml.Serialization.XmlElementAttribute("group_setting")]
        public string[] group_setting {
            get {
                return this.group_settingField;
            }
            set {
                this.group_settingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum SYSTEM_SETTING_ENTRY_TYPE {
        
        ALL,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum NETWORK_SETTING_ENTRY_TYPE {
        
        ALL,
        
        WSD_PRINT,
        
        HTTP_PROXY,
        
        NETWORK_SETTING_ENTRY_TYPE_UG33_ENABLE,
        
        NETWORK_SETTING_ENTRY_TYPE_UG33_ID,
        
        NETWORK_SETTING_ENTRY_TYPE_OVER_SSL_ENABLE,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class system_setting_entry {
        
        private JOB_LOG_SETTING_ENTRY job_log_settingField;
        
        private ADJUSTMENT_SETTING_ENTRY adjustment_settingField;
        
        private AFTER_TREATMENT_NOTIFICATION_SETTING_ENTRY after_treatment_notification_settingField;
        
        private REPORT_SETTING_ENTRY report_settingField;
        
        public JOB_LOG_SETTING_ENTRY job_log_setting {
            get {
                return this.job_log_settingField;
            }
            set {
                this.job_log_settingField = value;
            }
        }
        
        public ADJUSTMENT_SETTING_ENTRY adjustment_setting {
            get {
                return this.adjustment_settingField;
            }
            set {
                this.adjustment_settingField = value;
            }
        }
        
        public AFTER_TREATMENT_NOTIFICATION_SETTING_ENTRY after_treatment_notification_setting {
            get {
                return this.after_treatment_notification_settingField;
            }
            set {
                this.after_treatment_notification_settingField = value;
            }
        }
        
        public REPORT_SETTING_ENTRY report_setting {
            get {
                return this.report_settingField;
            }
            set {
                this.report_settingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class ADJUSTMENT_SETTING_ENTRY {
        
        private ON_OFF_TYPE priority_feeder_automatic_changeField;
        
        private bool priority_feeder_automatic_changeFieldSpecified;
        
        public ON_OFF_TYPE priority_feeder_automatic_change {
            get {
                return this.priority_feeder_automatic_changeField;
            }
            set {
                this.priority_feeder_automatic_changeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool priority_feeder_automatic_changeSpecified {
            get {
                return this.priority_feeder_automatic_changeFieldSpecified;
            }
            set {
                this.priority_feeder_automatic_changeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class AFTER_TREATMENT_NOTIFICATION_SETTING_ENTRY {
        
        private ON_OFF_TYPE offset_each_jobField;
        
        private bool offset_each_jobFieldSpecified;
        
        public ON_OFF_TYPE offset_each_job {
            get {
                return this.offset_each_jobField;
            }
            set {
                this.offset_each_jobField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offset_each_jobSpecified {
            get {
                return this.offset_each_jobFieldSpecified;
            }
            set {
                this.offset_each_jobFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class REPORT_SETTING_ENTRY {
        
        private SENDING_RESULT_REPORT_SETTING_ENTRY sending_result_report_settingField;
        
        public SENDING_RESULT_REPORT_SETTING_ENTRY sending_result_report_setting {
            get {
                return this.sending_result_report_settingField;
            }
            set {
                this.sending_result_report_settingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class SENDING_RESULT_REPORT_SETTING_ENTRY {
        
        private FAX_IFAX_SENDING_RESULT_REPORT_SETTING_ENTRY fax_ifax_sending_result_report_settingField;
        
        public FAX_IFAX_SENDING_RESULT_REPORT_SETTING_ENTRY fax_ifax_sending_result_report_setting {
            get {
                return this.fax_ifax_sending_result_report_settingField;
            }
            set {
                this.fax_ifax_sending_result_report_settingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class FAX_IFAX_SENDING_RESULT_REPORT_SETTING_ENTRY {
        
        private ON_OFF_TYPE result_report_settingField;
        
        private bool result_report_settingFieldSpecified;
        
        private ON_OFF_TYPE sending_image_attachingField;
        
        private bool sending_image_attachingFieldSpecified;
        
        public ON_OFF_TYPE result_report_setting {
            get {
                return this.result_report_settingField;
            }
            set {
                this.result_report_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool result_report_settingSpecified {
            get {
                return this.result_report_settingFieldSpecified;
            }
            set {
                this.result_report_settingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE sending_image_attaching {
            get {
                return this.sending_image_attachingField;
            }
            set {
                this.sending_image_attachingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sending_image_attachingSpecified {
            get {
                return this.sending_image_attachingFieldSpecified;
            }
            set {
                this.sending_image_attachingFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class JOB_LOG_SETTING_ENTRY {
        
        private int maximum_number_of_job_logField;
        
        private bool maximum_number_of_job_logFieldSpecified;
        
        public int maximum_number_of_job_log {
            get {
                return this.maximum_number_of_job_logField;
            }
            set {
                this.maximum_number_of_job_logField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maximum_number_of_job_logSpecified {
            get {
                return this.maximum_number_of_job_logFieldSpecified;
            }
            set {
                this.maximum_number_of_job_logFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class NETWORK_SETTING_ENTRY {
        
        private IPV4_ENTRY ipv4Field;
        
        private IPV6_ENTRY ipv6Field;
        
        private IEEE_802_1X_ENTRY ieee_802_1xField;
        
        private SNMP_V1_V2C_ENTRY snmp_v1_v2cField;
        
        private SNMP_V3_ENTRY snmp_v3Field;
        
        private SMTP_ENTRY smtpField;
        
        private FTP_ENTRY ftpField;
        
        private IPP_AUTHENTICATION_ENTRY ipp_authenticationField;
        
        private THINPRINT_ENTRY thinprintField;
        
        private IPV4_FILTER_ENTRY[] ipv4_filterField;
        
        private IPV6_FILTER_ENTRY[] ipv6_filterField;
        
        public IPV4_ENTRY ipv4 {
            get {
                return this.ipv4Field;
            }
            set {
                this.ipv4Field = value;
            }
        }
        
        public IPV6_ENTRY ipv6 {
            get {
                return this.ipv6Field;
            }
            set {
                this.ipv6Field = value;
            }
        }
        
        public IEEE_802_1X_ENTRY ieee_802_1x {
            get {
                return this.ieee_802_1xField;
            }
            set {
                this.ieee_802_1xField = value;
            }
        }
        
        public SNMP_V1_V2C_ENTRY snmp_v1_v2c {
            get {
                return this.snmp_v1_v2cField;
            }
            set {
                this.snmp_v1_v2cField = value;
            }
        }
        
        public SNMP_V3_ENTRY snmp_v3 {
            get {
                return this.snmp_v3Field;
            }
            set {
                this.snmp_v3Field = value;
            }
        }
        
        public SMTP_ENTRY smtp {
            get {
                return this.smtpField;
            }
            set {
                this.smtpField = value;
            }
        }
        
        public FTP_ENTRY ftp {
            get {
                return this.ftpField;
            }
            set {
                this.ftpField = value;
            }
        }
        
        public IPP_AUTHENTICATION_ENTRY ipp_authentication {
            get {
                return this.ipp_authenticationField;
            }
            set {
                this.ipp_authenticationField = value;
            }
        }
        
        public THINPRINT_ENTRY thinprint {
            get {
                return this.thinprintField;
            }
            set {
                this.thinprintField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ipv4_filter")]
        public IPV4_FILTER_ENTRY[] ipv4_filter {
            get {
                return this.ipv4_filterField;
            }
            set {
                this.ipv4_filterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ipv6_filter")]
        public IPV6_FILTER_ENTRY[] ipv6_filter {
            get {
                return this.ipv6_filterField;
            }
            set {
                this.ipv6_filterField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPV4_ENTRY {
        
        private ON_OFF_TYPE dhcpField;
        
        private bool dhcpFieldSpecified;
        
        private IPV4_ADDRESS_TYPE ip_addressField;
        
        private IPV4_ADDRESS_TYPE subnet_maskField;
        
        private IPV4_ADDRESS_TYPE default_gatewayField;
        
        private string domain_nameField;
        
        private ON_OFF_TYPE is_use_dns_server_from_dhcpField;
        
        private bool is_use_dns_server_from_dhcpFieldSpecified;
        
        private ON_OFF_TYPE is_use_wins_server_from_dhcpField;
        
        private bool is_use_wins_server_from_dhcpFieldSpecified;
        
        public ON_OFF_TYPE dhcp {
            get {
                return this.dhcpField;
            }
            set {
                this.dhcpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dhcpSpecified {
            get {
                return this.dhcpFieldSpecified;
            }
            set {
                this.dhcpFieldSpecified = value;
            }
        }
        
        public IPV4_ADDRESS_TYPE ip_address {
            get {
                return this.ip_addressField;
            }
            set {
                this.ip_addressField = value;
            }
        }
        
        public IPV4_ADDRESS_TYPE subnet_mask {
            get {
                return this.subnet_maskField;
            }
            set {
                this.subnet_maskField = value;
            }
        }
        
        public IPV4_ADDRESS_TYPE default_gateway {
            get {
                return this.default_gatewayField;
            }
            set {
                this.default_gatewayField = value;
            }
        }
        
        public string domain_name {
            get {
                return this.domain_nameField;
            }
            set {
                this.domain_nameField = value;
            }
        }
        
        public ON_OFF_TYPE is_use_dns_server_from_dhcp {
            get {
                return this.is_use_dns_server_from_dhcpField;
            }
            set {
                this.is_use_dns_server_from_dhcpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool is_use_dns_server_from_dhcpSpecified {
            get {
                return this.is_use_dns_server_from_dhcpFieldSpecified;
            }
            set {
                this.is_use_dns_server_from_dhcpFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE is_use_wins_server_from_dhcp {
            get {
                return this.is_use_wins_server_from_dhcpField;
            }
            set {
                this.is_use_wins_server_from_dhcpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool is_use_wins_server_from_dhcpSpecified {
            get {
                return this.is_use_wins_server_from_dhcpFieldSpecified;
            }
            set {
                this.is_use_wins_server_from_dhcpFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPV6_ENTRY {
        
        private IPV6_ADDRESS_TYPE linklocal_ip_addressField;
        
        private IPV6_ADDRESS_TYPE[] stateless_ip_addressField;
        
        private int[] stateless_ip_address_prefix_lengthField;
        
        private IPV6_ADDRESS_TYPE stateful_ip_addressField;
        
        private int stateful_ip_address_prefix_lengthField;
        
        private bool stateful_ip_address_prefix_lengthFieldSpecified;
        
        private ON_OFF_TYPE raField;
        
        private bool raFieldSpecified;
        
        private IPV6_ADDRESS_TYPE default_gatewayField;
        
        private ON_OFF_TYPE dhcpField;
        
        private bool dhcpFieldSpecified;
        
        private ON_OFF_TYPE is_use_dns_server_from_dhcpField;
        
        private bool is_use_dns_server_from_dhcpFieldSpecified;
        
        private string domain_nameField;
        
        private IPV6_ADDRESS_TYPE primary_dns_serverField;
        
        private IPV6_ADDRESS_TYPE secoundary_dns_serverField;
        
        public IPV6_ADDRESS_TYPE linklocal_ip_address {
            get {
                return this.linklocal_ip_addressField;
            }
            set {
                this.linklocal_ip_addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("stateless_ip_address")]
        public IPV6_ADDRESS_TYPE[] stateless_ip_address {
            get {
                return this.stateless_ip_addressField;
            }
            set {
                this.stateless_ip_addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("stateless_ip_address_prefix_length")]
        public int[] stateless_ip_address_prefix_length {
            get {
                return this.stateless_ip_address_prefix_lengthField;
            }
            set {
                this.stateless_ip_address_prefix_lengthField = value;
            }
        }
        
        public IPV6_ADDRESS_TYPE stateful_ip_address {
            get {
                return this.stateful_ip_addressField;
            }
            set {
                this.stateful_ip_addressField = value;
            }
        }
        
        public int stateful_ip_address_prefix_length {
            get {
                return this.stateful_ip_address_prefix_lengthField;
            }
            set {
                this.stateful_ip_address_prefix_lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateful_ip_address_prefix_lengthSpecified {
            get {
                return this.stateful_ip_address_prefix_lengthFieldSpecified;
            }
            set {
                this.stateful_ip_address_prefix_lengthFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE ra {
            get {
                return this.raField;
            }
            set {
                this.raField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool raSpecified {
            get {
                return this.raFieldSpecified;
            }
            set {
                this.raFieldSpecified = value;
            }
        }
        
        public IPV6_ADDRESS_TYPE default_gateway {
            get {
                return this.default_gatewayField;
            }
            set {
                this.default_gatewayField = value;
            }
        }
        
        public ON_OFF_TYPE dhcp {
            get {
                return this.dhcpField;
            }
            set {
                this.dhcpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dhcpSpecified {
            get {
                return this.dhcpFieldSpecified;
            }
            set {
                this.dhcpFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE is_use_dns_server_from_dhcp {
            get {
                return this.is_use_dns_server_from_dhcpField;
            }
            set {
                this.is_use_dns_server_from_dhcpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool is_use_dns_server_from_dhcpSpecified {
            get {
                return this.is_use_dns_server_from_dhcpFieldSpecified;
            }
            set {
                this.is_use_dns_server_from_dhcpFieldSpecified = value;
            }
        }
        
        public string domain_name {
            get {
                return this.domain_nameField;
            }
            set {
                this.domain_nameField = value;
            }
        }
        
        public IPV6_ADDRESS_TYPE primary_dns_server {
            get {
                return this.primary_dns_serverField;
            }
            set {
                this.primary_dns_serverField = value;
            }
        }
        
        public IPV6_ADDRESS_TYPE secoundary_dns_server {
            get {
                return this.secoundary_dns_serverField;
            }
            set {
                this.secoundary_dns_serverField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class IEEE_802_1X_ENTRY {
        
        private IEEE_802_1X_AUTHENTICATION_TYPE authentication_modeField;
        
        private bool authentication_modeFieldSpecified;
        
        private string passwordField;
        
        private string common_nameField;
        
        private ON_OFF_TYPE check_modeField;
        
        private bool check_modeFieldSpecified;
        
        public IEEE_802_1X_AUTHENTICATION_TYPE authentication_mode {
            get {
                return this.authentication_modeField;
            }
            set {
                this.authentication_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_modeSpecified {
            get {
                return this.authentication_modeFieldSpecified;
            }
            set {
                this.authentication_modeFieldSpecified = value;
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
        
        public string common_name {
            get {
                return this.common_nameField;
            }
            set {
                this.common_nameField = value;
            }
        }
        
        public ON_OFF_TYPE check_mode {
            get {
                return this.check_modeField;
            }
            set {
                this.check_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool check_modeSpecified {
            get {
                return this.check_modeFieldSpecified;
            }
            set {
                this.check_modeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum IEEE_802_1X_AUTHENTICATION_TYPE {
        
        EAP_TLS,
        
        PEAP,
        
        EAP_TTLS,
        
        EAP_FAST,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class SNMP_V1_V2C_ENTRY {
        
        private SNMP_TRAP_RECIPIENT_ENTRY[] trap_recipientField;
        
        [System.Xml.Serialization.XmlElementAttribute("trap_recipient")]
        public SNMP_TRAP_RECIPIENT_ENTRY[] trap_recipient {
            get {
                return this.trap_recipientField;
            }
            set {
                this.trap_recipientField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class SNMP_V3_ENTRY {
        
        private SNMP_V3_PROTOCOL_TYPE protocol_modeField;
        
        private bool protocol_modeFieldSpecified;
        
        private ON_OFF_TYPE authentication_modeField;
        
        private bool authentication_modeFieldSpecified;
        
        private SNMP_V3_HASH_TYPE hash_modeField;
        
        private bool hash_modeFieldSpecified;
        
        private ON_OFF_TYPE privacy_modeField;
        
        private bool privacy_modeFieldSpecified;
        
        private SNMP_V3_ENCRYPTION_TYPE encryption_modeField;
        
        private bool encryption_modeFieldSpecified;
        
        private string read_user_nameField;
        
        private string read_user_passwordField;
        
        private string read_write__user_nameField;
        
        private string read_write__user_passwordField;
        
        public SNMP_V3_PROTOCOL_TYPE protocol_mode {
            get {
                return this.protocol_modeField;
            }
            set {
                this.protocol_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_modeSpecified {
            get {
                return this.protocol_modeFieldSpecified;
            }
            set {
                this.protocol_modeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE authentication_mode {
            get {
                return this.authentication_modeField;
            }
            set {
                this.authentication_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_modeSpecified {
            get {
                return this.authentication_modeFieldSpecified;
            }
            set {
                this.authentication_modeFieldSpecified = value;
            }
        }
        
        public SNMP_V3_HASH_TYPE hash_mode {
            get {
                return this.hash_modeField;
            }
            set {
                this.hash_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hash_modeSpecified {
            get {
                return this.hash_modeFieldSpecified;
            }
            set {
                this.hash_modeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE privacy_mode {
            get {
                return this.privacy_modeField;
            }
            set {
                this.privacy_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool privacy_modeSpecified {
            get {
                return this.privacy_modeFieldSpecified;
            }
            set {
                this.privacy_modeFieldSpecified = value;
            }
        }
        
        public SNMP_V3_ENCRYPTION_TYPE encryption_mode {
            get {
                return this.encryption_modeField;
            }
            set {
                this.encryption_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryption_modeSpecified {
            get {
                return this.encryption_modeFieldSpecified;
            }
            set {
                this.encryption_modeFieldSpecified = value;
            }
        }
        
        public string read_user_name {
            get {
                return this.read_user_nameField;
            }
            set {
                this.read_user_nameField = value;
            }
        }
        
        public string read_user_password {
            get {
                return this.read_user_passwordField;
            }
            set {
                this.read_user_passwordField = value;
            }
        }
        
        public string read_write__user_name {
            get {
                return this.read_write__user_nameField;
            }
            set {
                this.read_write__user_nameField = value;
            }
        }
        
        public string read_write__user_password {
            get {
                return this.read_write__user_passwordField;
            }
            set {
                this.read_write__user_passwordField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum SNMP_V3_PROTOCOL_TYPE {
        
        OFF,
        
        ON,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum SNMP_V3_HASH_TYPE {
        
        MD5,
        
        SHA1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum SNMP_V3_ENCRYPTION_TYPE {
        
        DES,
        
        AES,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class SMTP_ENTRY {
        
        private SMTP_AUTHENTICATION_PROTOCOL_TYPE authentication_protocolField;
        
        private bool authentication_protocolFieldSpecified;
        
        private SMTP_AUTHENTICATE_AS_TYPE authenticate_asField;
        
        private bool authenticate_asFieldSpecified;
        
        private string login_user_nameField;
        
        private string login_passwordField;
        
        private int pop_before_smtp_timeoutField;
        
        private bool pop_before_smtp_timeoutFieldSpecified;
        
        public SMTP_AUTHENTICATION_PROTOCOL_TYPE authentication_protocol {
            get {
                return this.authentication_protocolField;
            }
            set {
                this.authentication_protocolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_protocolSpecified {
            get {
                return this.authentication_protocolFieldSpecified;
            }
            set {
                this.authentication_protocolFieldSpecified = value;
            }
        }
        
        public SMTP_AUTHENTICATE_AS_TYPE authenticate_as {
            get {
                return this.authenticate_asField;
            }
            set {
                this.authenticate_asField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authenticate_asSpecified {
            get {
                return this.authenticate_asFieldSpecified;
            }
            set {
                this.authenticate_asFieldSpecified = value;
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
        
        public string login_password {
            get {
                return this.login_passwordField;
            }
            set {
                this.login_passwordField = value;
            }
        }
        
        public int pop_before_smtp_timeout {
            get {
                return this.pop_before_smtp_timeoutField;
            }
            set {
                this.pop_before_smtp_timeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pop_before_smtp_timeoutSpecified {
            get {
                return this.pop_before_smtp_timeoutFieldSpecified;
            }
            set {
                this.pop_before_smtp_timeoutFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class FTP_ENTRY {
        
        private ON_OFF_TYPE ssl_modeField;
        
        private bool ssl_modeFieldSpecified;
        
        public ON_OFF_TYPE ssl_mode {
            get {
                return this.ssl_modeField;
            }
            set {
                this.ssl_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ssl_modeSpecified {
            get {
                return this.ssl_modeFieldSpecified;
            }
            set {
                this.ssl_modeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPP_AUTHENTICATION_ENTRY {
        
        private ON_OFF_TYPE authentication_modeField;
        
        private bool authentication_modeFieldSpecified;
        
        private string default_user_nameField;
        
        public ON_OFF_TYPE authentication_mode {
            get {
                return this.authentication_modeField;
            }
            set {
                this.authentication_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_modeSpecified {
            get {
                return this.authentication_modeFieldSpecified;
            }
            set {
                this.authentication_modeFieldSpecified = value;
            }
        }
        
        public string default_user_name {
            get {
                return this.default_user_nameField;
            }
            set {
                this.default_user_nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class THINPRINT_ENTRY {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting", IsNullable=false)]
    public partial class get_system_settingRequest {
        
        private SYSTEM_SETTING_ENTRY_TYPE typeField;
        
        public SYSTEM_SETTING_ENTRY_TYPE type {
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_system_settingResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private system_setting_entry informationField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public system_setting_entry information {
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting", IsNullable=false)]
    public partial class set_system_settingRequest {
        
        private SYSTEM_SETTING_ENTRY_TYPE typeField;
        
        private system_setting_entry informationField;
        
        public SYSTEM_SETTING_ENTRY_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public system_setting_entry information {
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class set_system_settingResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting", IsNullable=false)]
    public partial class get_network_settingRequest {
        
        private NETWORK_SETTING_ENTRY_TYPE typeField;
        
        public NETWORK_SETTING_ENTRY_TYPE type {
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_network_settingResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private NETWORK_SETTING_ENTRY informationField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public NETWORK_SETTING_ENTRY information {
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting", IsNullable=false)]
    public partial class set_network_settingRequest {
        
        private NETWORK_SETTING_ENTRY_TYPE typeField;
        
        private NETWORK_SETTING_ENTRY informationField;
        
        public NETWORK_SETTING_ENTRY_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public NETWORK_SETTING_ENTRY information {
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class set_network_settingResponse {
        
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
