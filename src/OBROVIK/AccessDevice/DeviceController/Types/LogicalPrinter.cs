namespace OBROVIK.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// One logical printer of the device, as text: "On"/"Off" and the port number; null is a
    /// setting left out.
    /// </summary>
    public class LogicalPrinter
    {
        public string BidirectionalPrinting { get; set; }
        public string Port { get; set; }
        public string StartJobString { get; set; }
        public string EndJobString { get; set; }
    }
}
