/*
 * Gives named integer ids for device properties, numbered one apart from 2190001 to 2190043. Code
 * can pass an id by name and cast it to or from int when it drops or reads a property.
 */
namespace OBROVIK.AccessDevice.DeviceController.Core.Enums
{
    /// <summary>
    /// Ids of the KM-WService properties the settings validators drop or read: the property ids
    /// of Conf/property-map.xml, in the range 2190001 and up.
    /// </summary>
    public enum DevicePropertyKm
    {
        /// <summary>
        /// Every member's value is written out, so the order of members does not affect the ids.
        /// The 43 members run without gaps. A value changed here no longer matches any number
        /// stored or compared elsewhere as that property.
        /// </summary>
        Ip_address = 2190001,
        SubNetMask = 2190002,
        WINSServers = 2190003,
        Domain = 2190004,
        Use_DNS_from_DHCP = 2190005,
        Use_WINS_from_DHCP = 2190006,
        IPv4 = 2190007,
        LinkLocalAddress = 2190008,
        StatelessAddress = 2190009,
        Stateless_Prefix_Length = 2190010,
        Stateful_Address = 2190011,
        Stateful_Prefix_Length = 2190012,
        DefaultGatewayAddress = 2190013,
        UseDNSServerFromDHCP6 = 2190014,
        DNSDomainName = 2190015,
        PrimaryServer = 2190016,
        SecondaryServer = 2190017,
        WPA_WPA2_AuthenticationUserPassword = 2190018,
        WPA_WPA2_AuthenticationCommonName = 2190019,
        WPA_WPA2_AuthenticationCheckMode = 2190020,
        EncryptionMethod = 2190021,
        AuthenticationAlgorithm = 2190022,
        AuthenticationSetting = 2190023,
        ObfuscationSetting = 2190024,
        ReadOnlyUserName = 2190025,
        ReadOnlyPassword = 2190026,
        ReadWriteUserName = 2190027,
        ReadWritePassword = 2190028,
        SMTPAuthenticateAs = 2190029,
        SMTPPassword = 2190030,
        SMTPLoginUserName = 2190031,
        PerformPOPbeforeSMTP = 2190032,
        MFPErrors = 2190033,
        ThinPrintOnOffSetting = 2190034,
        ThinPrintWithoutEncryption = 2190035,
        ThinPrintWithEncryptionTLS = 2190036,
        IPv4Filter = 2190037,
        IPv6Filter = 2190038,
        SSLEncryptedTX = 2190039,
        IPPAuthentication = 2190040,
        DeviceAccessControl = 2190041,
        PhisicalAddressInfo = 2190042,
        /// <summary>
        /// A member added after this one without an explicit value would get the previous value
        /// plus one, 2190044.
        /// </summary>
        FAXFunctionKey = 2190043,
    }
}
