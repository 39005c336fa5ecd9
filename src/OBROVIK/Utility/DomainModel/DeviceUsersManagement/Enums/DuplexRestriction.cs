namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Enums
{

    /// <summary>
    /// Off is 0, so an unset value means no duplex restriction.
    /// </summary>
    public enum DuplexRestriction
    {
        /// <summary>
        /// Off
        /// </summary>
        Off = 0,

        /// <summary>
        /// Permit2SidedOnly
        /// </summary>
        Permit2SidedOnly = 1,

    }
}
