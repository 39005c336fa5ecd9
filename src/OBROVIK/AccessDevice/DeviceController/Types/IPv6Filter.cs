namespace OBROVIK.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// One IPv6 filter: an address, its prefix length and the protocols allowed through.
    /// </summary>
    public class IPv6Filter : IPFilterProtocols
    {
        public string IPAddress { get; set; }
        public int? Prefix { get; set; }
    }
}
