/*
 * Holds only a user's name and login, the fields needed for a list entry.
 */
namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users
{
    public class DeviceUserForList
    {
        public string UserName { get; set; }
        public string UserLogin { get; set; }
    }
}
