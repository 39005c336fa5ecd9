/*
 * Pairs a device user with the constraints that apply to that user's values.
 */
namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users
{
    public class DeviceUserProperties
    {
        public DeviceUser User { get; set; }

        public DeviceUserConstrains Constrains { get; set; }
    }
}
