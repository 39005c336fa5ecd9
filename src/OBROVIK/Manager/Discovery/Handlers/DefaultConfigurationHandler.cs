using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Discovery;

namespace OBROVIK.Manager.Discovery.Handlers
{
    /// <summary>
    /// The settings a new discovery starts from: the local network over IPv4 and the connection
    /// parameters' own defaults. Without isPasswordsRequired the passwords are left empty, as the
    /// settings are shown to the user.
    /// </summary>
    public static class DefaultConfigurationHandler
    {
        public static DiscoveryDetails GetDefaultDiscoverySettings(bool isPasswordsRequired)
        {
            var connectionParams = new DeviceConnectionParams();
            if (!isPasswordsRequired)
            {
                connectionParams.LoginPassword = string.Empty;
                connectionParams.SnmpV3Password = string.Empty;
                connectionParams.CommandCenterPassword = string.Empty;
            }

            return new DiscoveryDetails
            {
                ByLocalNetwork = new ByLocalNetwork { UseIPv4 = true },
                DeviceConnectionParams = connectionParams
            };
        }
    }
}
