/*
 * Gateway connection states: NONE is 0, ONLINE 1, OFFLINE 2.
 */
namespace OBROVIK.Utility.DomainModel.Gateway
{
    public enum GatewayConnectionStatus
    {
        NONE,
        ONLINE,
        OFFLINE
    }

}
