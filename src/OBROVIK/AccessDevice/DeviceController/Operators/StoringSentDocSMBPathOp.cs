/*
 * Binds property 6756 to its device object name as a string, with argument 1.
 */
namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocSMBPathOp : TemplateStringOp
    {
        public StoringSentDocSMBPathOp() : base(6756, "kmStoreSendingOriginalImageSMBsettingPathName", 1)
        {
        }
    }
}
