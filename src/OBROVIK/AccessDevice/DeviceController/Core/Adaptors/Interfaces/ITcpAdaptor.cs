/*
 * Contract for a TCP transport: Connect returns an int status (operators in this program treat 0
 * as success), reads and writes return TcpData, and a timeout can be set.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Tcp;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Interfaces
{
    public interface ITcpAdaptor
    {
        int Connect(TcpParams parameters);
        TcpData Read();
        TcpData Write(string data);
        TcpData Write(byte[] data);
        TcpData WriteRead(string data);

        void SetTimeout(int timeout);
        void Disconnect();
    }
}
