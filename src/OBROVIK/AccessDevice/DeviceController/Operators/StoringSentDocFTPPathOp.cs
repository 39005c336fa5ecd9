/*
 * Binds property 6761 to its device object name as a string, with argument 1.
 */
namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocFTPPathOp : TemplateStringOp
    {
        public StoringSentDocFTPPathOp() : base(6761, "kmStoreSendingOriginalImageFTPsettingPathName", 1)
        {
        }
    }
}
