/*
 * Binds property 6760 to its device object name as an integer, with argument 1.
 */
namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocFTPPortNumberOp : TemplateIntOp
    {
        public StoringSentDocFTPPortNumberOp() : base(6760, "kmStoreSendingOriginalImageFTPsettingPortNum", 1)
        {
        }
    }
}
