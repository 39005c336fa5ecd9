namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Reads the device's serial number (prtGeneralSerialNumber of the printer), which the device
    /// identification compares with the stored one.
    /// </summary>
    public class SerialNumberOp : TemplateStringOp
    {
        public SerialNumberOp() : base(5012, "prtGeneralSerialNumber", 1)
        {
        }
    }
}
