
/*
 * Names of the SQL parameters that carry device-ID and IP-address lists.
 */
namespace CALBETIA.Service.Main.Assets.DataAccess
{
    public sealed class DbParamName
    {
        public const string DeviceIds = "@deviceIds";
        public const string IpAddresses = "@ipAddresses";
    }
}
