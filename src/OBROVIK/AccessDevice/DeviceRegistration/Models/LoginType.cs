namespace OBROVIK.AccessDevice.DeviceRegistration.Models
{
    /// <summary>
    /// Possible values of the authenticationtype element when setting network services for a device.
    /// </summary>
    public enum LoginType
    {
        /// <summary>
        /// Using the login and password of the user of the device.
        /// </summary>
        Local = 0,

        /// <summary>
        /// Using a third-party network account.
        /// </summary>
        Network = 1,

        /// <summary>
        /// Veto on authorization.
        /// </summary>
        Off = 2
    }
}
