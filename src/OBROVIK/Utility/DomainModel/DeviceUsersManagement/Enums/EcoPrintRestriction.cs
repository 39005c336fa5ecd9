namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Enums
{
    /// <summary>
    /// Off is 0, so a default value places no EcoPrint restriction.
    /// </summary>
    public enum EcoPrintRestriction
    {
        /// <summary>
        /// Off
        /// </summary>
        Off = 0,

        /// <summary>
        /// PermitEcoPrintOnly
        /// </summary>
        PermitEcoPrintOnly = 1,
    }
}
