/*
 * Extends IServerAgent for TFTP with a start overload that takes binding parameters plus the
 * target, and a subnet query that the HTTP agent does not have.
 */
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using System.Net;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.TftpServer
{
    public interface ITftpServerAgent : IServerAgent
    {
        void StartServer(TftpServerBindingParams parameters, IPAddress target);

        string GetServerSubnet();
    }
}
