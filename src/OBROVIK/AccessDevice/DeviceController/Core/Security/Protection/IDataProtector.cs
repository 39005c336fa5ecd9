/*
 * Pairs a byte-array Protect with an Unprotect, each taking and returning a byte array.
 */
namespace OBROVIK.AccessDevice.DeviceController.Core.Security.Protection
{
    public interface IDataProtector
    {
        byte[] Protect(byte[] data);
        byte[] Unprotect(byte[] data);
    }
}
