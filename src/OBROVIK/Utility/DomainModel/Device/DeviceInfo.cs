namespace OBROVIK.Utility.DomainModel.Device
{
    /// <summary>
    /// Model names and fax firmware of one device, as stored.
    /// </summary>
    public class DeviceInfo
    {
        public string BaseModelName { get; set; }

        public string ModelName { get; set; }

        public string FaxSystemFirmware { get; set; }
    }
}
