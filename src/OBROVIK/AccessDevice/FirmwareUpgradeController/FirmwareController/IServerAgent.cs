/*
 * Common contract for a local file server: start it for a target address, stop it, check it with
 * PingServer, and report its URL, its repository path and the path of each file.
 */
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.TftpServer;
using System.Net;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController
{
    public interface IServerAgent
    {
        void StartServer(IPAddress target);
        void StopServer();
        bool PingServer();
        string GetServerUrl();
        string GetServerRepositoryPath();
        string GetServerFilePath(string file);
    }
}
