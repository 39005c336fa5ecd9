/*
 * Binds property 6754 to its device object name as a string, with argument 1.
 */
namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocSMBHostNameOp : TemplateStringOp
    {
        public StoringSentDocSMBHostNameOp() : base(6754, "kmStoreSendingOriginalImageSMBsettingAddr", 1)
        {
        }
    }
}
