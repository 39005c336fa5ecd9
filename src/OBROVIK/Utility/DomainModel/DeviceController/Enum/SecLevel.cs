/*
 * Numbers the three SNMP v3 security levels from 0 to 2, and the lower-case names are aliases for
 * the same numbers.
 */
namespace OBROVIK.Utility.DomainModel.DeviceController.Enum
{
    /// <summary>
    /// SNMP v3 security level.
    /// </summary>
    public enum SecLevel
    {
        /// <summary>
        /// Zero is the enum default, so an unset level means no authentication and no privacy.
        /// </summary>
        NoAuthNoPriv = 0,
        AuthNoPriv = 1,
        AuthPriv = 2,
        /// <summary>
        /// Either spelling parses to the same value, but ToString may return either name for it.
        /// </summary>
        noAuthNoPriv = NoAuthNoPriv,
        authNoPriv = AuthNoPriv,
        authPriv = AuthPriv
    }
}
