namespace OBROVIK.Utility.DomainModel.Reports
{
    /// <summary>
    /// Network address information of the device a report row describes.
    /// </summary>
    public class DeviceAgentInformation
    {
        public string IpAddress { get; set; }

        public bool IsLocalDeviceAgent { get; set; }
    }
}
