/*
 * Extends IServerAgent with an HTTP start overload that takes binding parameters along with the
 * target address, beside the inherited StartServer that takes only the address.
 */
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using System.Net;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer
{
    public interface IHttpServerAgent : IServerAgent
    {
        void StartServer(HttpServerBindingParams parameters, IPAddress target);
    }
}
