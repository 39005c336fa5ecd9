/*
 * Binding settings for TftpServer: the address (held by BaseParams), the UDP port and the firmware
 * folder. "localhost", which the parameterless constructor uses, makes TftpServer pick a real
 * interface address. Port defaults to 69, the standard TFTP port.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.TftpServer
{
    public class TftpServerBindingParams : BaseParams
    {
        /// <summary>
        /// Null unless set, in which case TftpServer uses the firmware folder under the current
        /// directory.
        /// </summary>
        private string repositoryPath;
        private int port = 69;

        public TftpServerBindingParams() : base("localhost")
        {
        }

        public TftpServerBindingParams(string baseAddress) : base(baseAddress)
        {
        }

        public TftpServerBindingParams(string baseAddress, int port) : base(baseAddress)
        {
            this.port = port;
        }

        public TftpServerBindingParams(string baseAddress, int port, string repositoryPath) : base(baseAddress)
        {
            this.port = port;
            this.repositoryPath = repositoryPath;
        }

        public string RepositoryPath
        {
            get { return repositoryPath; }
            set { repositoryPath = value; }
        }

        public int Port
        {
            get { return port; }
            set { port = value; }
        }
    }
}
