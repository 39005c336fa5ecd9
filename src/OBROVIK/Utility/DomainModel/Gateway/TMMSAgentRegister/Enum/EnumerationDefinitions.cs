namespace OBROVIK.Utility.DomainModel.Gateway.TMMSAgentRegister.Enum
{
    /// <summary>
    /// Indicate all Ethernet mode type.
    /// </summary>
    public enum EtherModeType
    {

        /// <summary>
        /// 0
        /// </summary>
        ETH_NO_LINK, 

        /// <summary>
        /// 1
        /// </summary>
        ETH_10BASE_HALF,

        /// <summary>
        /// 2
        /// </summary>
        ETH_10BASE_FULL,

        /// <summary>
        /// 3
        /// </summary>
        ETH_100BASE_HALF,
        
        /// <summary>
        /// 4
        /// </summary>
        ETH_100BASE_FULL,

        /// <summary>
        /// 5
        /// </summary>
        ETH_1000BASE,

        /// <summary>
        /// 6
        /// </summary>
        ETH_10GBASE,

        /// <summary>
        /// 7
        /// </summary>
        ETH_40GBASE,

        /// <summary>
        /// 8
        /// </summary>
        ETH_100GBASE
        
    }

    /// <summary>
    /// Indicate 3-rd group label type
    /// </summary>
    public enum GroupLabelType
    {
        /// <summary>
        /// 0
        /// </summary>
        RHQ,

        /// <summary>
        /// 1
        /// </summary>
        SC,
       
        /// <summary>
        /// 2
        /// </summary>
        DEALER,

        /// <summary>
        /// 3
        /// </summary>
        CUSTOMER,

        /// <summary>
        /// 4
        /// </summary>
        GENERIC
    }
    
    /// <summary>
    /// Indicate Network Interface type
    /// </summary>
    public enum NetworkInterfaceType
    {
        /// <summary>
        /// 0
        /// </summary>
        WIRED,

        /// <summary>
        /// 1
        /// </summary>
        WIRELESS,

        /// <summary>
        /// 2
        /// </summary>
        OPTION_WIRED,

        /// <summary>
        /// 3
        /// </summary>
        OPTION_WIRELESS,

        /// <summary>
        /// 4
        /// </summary>
        OPTION_WIFI
    }
    

    /// <summary>
    /// OFF is 0 and ON is 1, so a cast from a 0 or 1 integer maps directly.
    /// </summary>
    public enum OnOffType
    {
        /// <summary>
        /// 0
        /// </summary>
        OFF,

        /// <summary>
        /// 1
        /// </summary>
        ON
    }
    
    /// <summary>
    /// TEXT is 0, the value of an unset format.
    /// </summary>
    public enum ReportFormatType
    {
        /// <summary>
        /// 0
        /// </summary>
        TEXT,

        /// <summary>
        /// 1
        /// </summary>
        HTML,

        /// <summary>
        /// 2
        /// </summary>
        ZIP
    }
    
    /// <summary>
    /// Values run 0 to 15 implicitly, as the trailing comments state; inserting an entry shifts all
    /// that follow.
    /// </summary>
    public enum ReportType
    {
        /// <summary>
        /// Status page report (Include: MBA, MMA, Agent, NIC-M, GW)
        /// </summary>
        STATUS_PAGE, // 0,

        /// <summary>
        /// Service status page (Apply to Device Agent)
        /// </summary>
        SERVICE_STATUS_PAGE, // 1,

        /// <summary>
        /// Network status page (Apply to all agent)
        /// </summary>
        NETWORK_STATUS_PAGE, // 2,

        /// <summary>
        /// The values from here on have no summaries; their only record is the numbers in the
        /// trailing comments.
        /// </summary>
        MAINTENANCE_REPORT, //3,

        APPLICATION_STATUS, // 4,

        EVENT_LOG, // 5,

        JOB_LOG, // 6,

        FAX_REPORT, // 7,
    
        DEBUG_LOG, // 8,
   
        DEBUG_LOG_ON_DEMAND, // 9,
     
        AGENT_LOG, // 10,

        AGENT_AUDIT_LOG, // 11,

        IMAGE, // 12,

        EVENT_LOG_MBA, // 13,

        SNAPSHOT_MBA, // 14

        SYSTEM_SETTING_LIST // 15
    }

    /// <summary>
    /// MD5 is 0 and so is the default when no authentication type is set.
    /// </summary>
    public enum SNMPAuthenticationType
    {
        /// <summary>
        /// 0
        /// </summary>
        MD5,

        /// <summary>
        /// 1
        /// </summary>
        SHA1
    }

    /// <summary>
    /// AES is 0 and so is the default when no privacy type is set.
    /// </summary>
    public enum SNMPPrivacyType
    {
        /// <summary>
        /// 0
        /// </summary>
        AES,

        /// <summary>
        /// 1
        /// </summary>
        DES
    }

    /// <summary>
    /// SNMPV1V2 is 0, so an unset mode means the v1/v2 protocol.
    /// </summary>
    public enum SNMPProtocolModeType
    {
        /// <summary>
        /// 0
        /// </summary>
        SNMPV1V2,

        /// <summary>
        /// 1
        /// </summary>
        SNMPV3
    }

    /// <summary>
    /// Only member, value 0.
    /// </summary>
    public enum UpdatedFeatureType
    {
        MULTI_REPORTING_TIME
    }
    

    /// <summary>
    /// LOCAL_AUTHENTICATION is 0 and so is the default.
    /// </summary>
    public enum WSAuthenticationType
    {
        /// <summary>
        /// 0
        /// </summary>
        LOCAL_AUTHENTICATION,

        /// <summary>
        /// 1
        /// </summary>
        DEVICE_AUTHENTICATION
    }
       
    /// <summary>
    /// NOT_CONNECTED is 0, the value of an unset status.
    /// </summary>
    public enum WirelessLANConnectionStatusType
    {
        /// <summary>
        /// 0
        /// </summary>
        NOT_CONNECTED,

        /// <summary>
        /// 1
        /// </summary>
        CONNECTED,

        /// <summary>
        /// 2
        /// </summary>
        CONNECTING,

        /// <summary>
        /// 3
        /// </summary>
        DISCONNECTING,

        /// <summary>
        /// 4
        /// </summary>
        WPS_CONNECTING
    }

    /// <summary>
    /// OPEN is 0, so an unset security type means no security.
    /// </summary>
    public enum WirelessLANSecurityType
    {

        /// <summary>
        /// 0
        /// </summary>
        OPEN,

        /// <summary>
        /// 1
        /// </summary>
        WEP,

        /// <summary>
        /// 2
        /// </summary>
        MIX_MODE_TKIP_AES,

        /// <summary>
        /// 3
        /// </summary>
        MIX_MODE_AES,

        /// <summary>
        /// 4
        /// </summary>
        WPA2_AES,

        /// <summary>
        /// 5
        /// </summary>
        MIX_MODE_ENTERPRISE,

        /// <summary>
        /// 6
        /// </summary>
        WPA2_ENTERPRISE,

        /// <summary>
        /// 7
        /// </summary>
        MIX_MODE_ENTERPRISE_TKIP_AES
    }
    
    /// <summary>
    /// Only member, value 0.
    /// </summary>
    public enum XMPPConnectionType
    {
        /// <summary>
        /// 0
        /// </summary>
        NOT_CONNECT
    }
}
