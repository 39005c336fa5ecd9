namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Reads the names of the input trays (property 5422). Setting is disabled.
    /// </summary>
    public class InputTrayNameOp : TemplateStringArrayOp
    {
        public InputTrayNameOp()
            : base(5422, "prtInputName", 1)
        {
            AllowSet = false;
        }
    }
}
