/*
 * A connection mode with one member, Monitor, whose value is 0.
 */
namespace OBROVIK.Utility.DomainModel.Gateway
{
    public enum ConnectionMode
    {
        Monitor
    }
}
