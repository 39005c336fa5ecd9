/*
 * Binds property 6762 to its device object name as a string value, with argument 1.
 */
namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocFTPLoginUserNameOp : TemplateStringOp
    {
        public StoringSentDocFTPLoginUserNameOp() : base(6762, "kmStoreSendingOriginalImageFTPsettingLoginName", 1)
        {
        }
    }
}
