/*
 * Binds property 6763 to its device object name as a string value, with argument 1.
 */
namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocFTPLoginPasswordOp : TemplateStringOp
    {
        public StoringSentDocFTPLoginPasswordOp() : base(6763, "kmStoreSendingOriginalImageFTPsettingLoginPasswd", 1)
        {
        }
    }
}
