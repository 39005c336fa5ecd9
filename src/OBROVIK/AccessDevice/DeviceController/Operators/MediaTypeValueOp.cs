namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Reads the media type values the device offers (property 5509). Setting is disabled.
    /// </summary>
    public class MediaTypeValueOp : TemplateIntArrayOp
    {
        public MediaTypeValueOp()
            : base(5509, "kcprtMediaTypeValue", 1)
        {
            AllowSet = false;
        }
    }
}
