namespace OBROVIK.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// One IPv4 filter: an address, its subnet mask and the protocols allowed through.
    /// </summary>
    public class IPv4Filter : IPFilterProtocols
    {
        public string IPAddress { get; set; }
        public string SubnetMask { get; set; }
    }
}
