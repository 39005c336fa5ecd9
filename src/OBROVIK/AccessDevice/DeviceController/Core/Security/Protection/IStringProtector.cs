/*
 * Pairs a string Protect with an Unprotect, each taking and returning a string.
 */
namespace OBROVIK.AccessDevice.DeviceController.Core.Security.Protection
{
    public interface IStringProtector
    {
        string Protect(string data);
        string Unprotect(string data);
    }
}
