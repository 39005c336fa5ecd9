/*
 * Binds property 6758 to its device object name as a string value, with argument 1.
 */
namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocSMBLoginPasswordOp : TemplateStringOp
    {
        public StoringSentDocSMBLoginPasswordOp() : base(6758, "kmStoreSendingOriginalImageSMBsettingLoginPasswd", 1)
        {
        }
    }
}
