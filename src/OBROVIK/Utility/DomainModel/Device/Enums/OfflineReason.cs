namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// Why a device was logged as offline.
    /// </summary>
    public enum OfflineReason
    {
        NORMALFLOW,
        Initializing,
        Other
    }
}
