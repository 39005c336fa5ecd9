namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users
{
    /// <summary>
    /// Not marked as a data contract, unlike DeviceUser. It adds an admin flag next to the
    /// inherited IsDefaultAdmin.
    /// </summary>
    public class NewDeviceUser : DeviceUser
    {
        /// <summary>
        /// If the user to be registared is administrator, this is true.
        /// </summary>
        public bool IsDefaultDeviceAdmin { get; set; }
    }
}
