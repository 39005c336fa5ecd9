namespace OBROVIK.Utility.DomainModel.Discovery.Enums
{
    /// <summary>
    /// Defines discovery types
    /// </summary>
    public enum DiscoveryType
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Initial setup
        /// </summary>
        InitialSetup = 1,

        /// <summary>
        /// Manual discovery
        /// </summary>
        ManualDiscovery = 2,

        /// <summary>
        /// Periodic discovery
        /// </summary>
        PeriodicDiscovery = 3,

        /// <summary>
        /// Device list sync
        /// </summary>
        DeviceListSync = 4
    }
}
