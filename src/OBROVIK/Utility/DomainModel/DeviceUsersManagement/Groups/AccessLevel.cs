/*
 * Two access levels for a group member: User is 0, Administrator 1.
 */
using Newtonsoft.Json;

namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Groups
{
    /// <summary>
    /// Access Level
    /// </summary>
    public enum AccessLevel
    {
        User = 0,
        Administrator = 1
    }
}
