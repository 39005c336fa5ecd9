namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// Per-device result of a PostDevicesResponse.
    /// </summary>
    public class DeviceResType
    {
    }
}
