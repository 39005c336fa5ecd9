namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users
{
    /// <summary>
    /// Default values and support flags that a device reports for user settings.
    /// DeviceUserProperties pairs these with a DeviceUser. The two support flags only matter
    /// together with DefaultScreenForFavAppl.
    /// </summary>
    public class DeviceUserConstrains : DefaultDeviceUserConstrains
    {
        /// <summary>
        /// Defines the default language. This is the ISO 3166 country code.
        /// </summary>
        public string DefaultLanguage { get; set; }

        /// <summary>
        /// Defines the default screen, i.e. Login Screen
        /// </summary>
        public string DefaultScreen { get; set; }

        /// <summary>
        /// Defines the default screen for favourietes, i.e. StoreInBox.
        /// </summary>
        public string DefaultScreenForFavAppl { get; set; }

        /// <summary>
        /// Defines the default screen for Sending fax, i.e. Internet Fax.
        /// </summary>
        public string DefaultScreenForSendFax { get; set; }

        /// <summary>
        /// Defines if the device supports fax send directly by the device, if yes it returns true, or not it returns false.
        /// Matters only in the context of default screen for favorietes in form with DefaultScreenForFavAppl parameters.
        /// </summary>
        public bool SupportFaxTxByDevice { get; set; }
        /// <summary>
        /// Defines if the device supports store in box directly by the device, if yes it returns true, or not it returns false.
        /// Matters only in the context of default screen for favorietes in form with DefaultScreenForFavAppl parameters.
        /// </summary>
        public bool SupportStoreInBoxByDevice { get; set; }
    }
}
