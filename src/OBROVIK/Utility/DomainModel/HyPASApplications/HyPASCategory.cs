namespace OBROVIK.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Defines the HyPAS Category
    /// </summary>
    public enum HyPASCategory
    {
        /// <summary>
        /// Indicates the unknown HyPAS
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Indicates the accounting HyPAS
        /// </summary>
        Accounting = 1,

        /// <summary>
        /// Indicates the capture HyPAS
        /// </summary>
        Capture = 2,

        /// <summary>
        /// Indicates the Usability HyPAS
        /// </summary>
        Usability = 3,

        /// <summary>
        /// Indicates the Device Management HyPAS
        /// </summary>
        DeviceManagement = 4,

        /// <summary>
        /// Indicates the Security HyPAS
        /// </summary>
        Security = 5,

        /// <summary>
        /// Indicates the Mobile Application HyPAS
        /// </summary>
        MobileApplication = 6,
    }
}
