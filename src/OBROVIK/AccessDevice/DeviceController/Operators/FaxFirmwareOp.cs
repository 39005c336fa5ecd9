namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Reads the fax firmware version (property 5020); empty when no fax board is installed.
    /// Setting is disabled.
    /// </summary>
    public class FaxFirmwareOp : TemplateStringOp
    {
        public FaxFirmwareOp()
            : base(5020, "kcprtFaxFirmwareVersion", 1)
        {
            AllowSet = false;
        }
    }
}
