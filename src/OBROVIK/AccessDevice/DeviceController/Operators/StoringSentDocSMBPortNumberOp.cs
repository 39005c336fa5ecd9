/*
 * Binds property 6755 to its device object name as an integer, with argument 1.
 */
namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocSMBPortNumberOp : TemplateIntOp
    {
        public StoringSentDocSMBPortNumberOp() : base(6755, "kmStoreSendingOriginalImageSMBsettingPortNum", 1)
        {
        }
    }
}
