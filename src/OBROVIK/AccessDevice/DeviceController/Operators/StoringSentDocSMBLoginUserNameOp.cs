/*
 * Binds property 6757 to its device object name as a string value, with argument 1.
 */
namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocSMBLoginUserNameOp : TemplateStringOp
    {
        public StoringSentDocSMBLoginUserNameOp() : base(6757, "kmStoreSendingOriginalImageSMBsettingLoginName", 1)
        {
        }
    }
}
