namespace OBROVIK.Utility.DomainModel.Device
{
    /// <summary>
    /// Error met while building the link to a device's home page.
    /// </summary>
    public enum DeviceHomePageError
    {
        None
    }
}
