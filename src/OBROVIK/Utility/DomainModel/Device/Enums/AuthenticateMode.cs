namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// Authentication mode for MFP device access.
    /// </summary>
    public enum AuthenticateMode
    {
        /// <summary>
        /// Authentication is off.
        /// </summary>
        Off,

        /// <summary>
        /// Local authentication.
        /// </summary>
        Local,

        /// <summary>
        /// Network authentication.
        /// </summary>
        Network,
        None = Off,
    }
}
