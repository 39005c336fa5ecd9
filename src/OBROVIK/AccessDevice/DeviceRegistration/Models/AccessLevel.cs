namespace OBROVIK.AccessDevice.DeviceRegistration.Models
{
    /// <summary>
    /// Access modes for current user.
    /// </summary>
	public enum AccessLevel
    {
        /// <summary>
        /// User
        /// </summary>
        User,

        /// <summary>
        /// Administrator
        /// </summary>
		Administrator,

        /// <summary>
        /// Non-authorized.
        /// </summary>
		NonAuthorized,

        /// <summary>
        /// Unknown.
        /// </summary>
		Unknown,

        /// <summary>
        /// Сбой определения.
        /// </summary>
		ErrorOccured
	}
}
