/*
 * Binds property 6764 to its device object name as an integer mapped through On1Off0Enum, with
 * argument 0.
 */
namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocFTPEncryptedTX : TemplateIntOp
    {
        public StoringSentDocFTPEncryptedTX() : base(6764, "kmStoreSendingOriginalImageSecureSend", 0, typeof(On1Off0Enum))
        {
        }
    }
}
