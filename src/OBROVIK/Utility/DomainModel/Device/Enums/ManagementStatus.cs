/*
 * Whether a device is registered; 0, the default, means Unregistered.
 */
namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    public enum ManagementStatus
    {
        Unregistered = 0,
        Registered = 1,
    }
}
