/*
 * Auto-loading integer operator for property 5142, with extra arguments 2104400 and true.
 */
namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    public class USBKeyboardTypeOp : TemplateIntAutoLoadOp
    {
        public USBKeyboardTypeOp()
            : base(5142, "kmUSBkeyboardType", 1, 2104400, true)
        {
        }
    }
}
