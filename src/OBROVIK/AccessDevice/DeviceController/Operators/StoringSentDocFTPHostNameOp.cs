/*
 * Binds property 6759 to its device object name as a string, with argument 1.
 */
namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocFTPHostNameOp : TemplateStringOp
    {
        public StoringSentDocFTPHostNameOp() : base(6759, "kmStoreSendingOriginalImageFTPsettingAddr", 1)
        {
        }
    }
}
