namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// Device entry of a GetDevicesResponse.
    /// </summary>
    public class DeviceResponseEntryType
    {
    }
}
