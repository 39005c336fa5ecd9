/*
 * Contract for an FTP transport: a connection check, plus two uploads to a path, one from a named
 * file and one from an in-memory byte array, each returning an int.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Ftp;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Interfaces
{
    public interface IFtpAdaptor
    {
        bool TryConnect(FtpParams parameters);

        int Put(FtpParams parameters, string fileName, string path);
        int Put(FtpParams parameters, byte[] bytes, string path);
    }
}
