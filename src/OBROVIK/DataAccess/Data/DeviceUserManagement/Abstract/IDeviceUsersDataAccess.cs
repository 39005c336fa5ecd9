using System.Collections.Generic;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Authentication;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users;
using OBROVIK.Utility.DomainModel.DocumentBox;

namespace OBROVIK.DataAccess.Data.DeviceUserManagement.Abstract
{
    /// <summary>
    /// Interface for user management at device level
    /// </summary>
    public interface IDeviceUsersDataAccess
    {
        /// <summary>
        /// Returns the simple login keys stored for one device.
        /// </summary>
        IEnumerable<SimpleLoginValue> GetSimpleLoginValues(string deviceId);

        /// <summary>
        /// Maps each requested key id to its stored password; ids with no stored row may be absent
        /// from the result.
        /// </summary>
        Dictionary<int, string> GetSimpleLoginKeysPasswords(string deviceId, IEnumerable<int> keyIds);

        /// <summary>
        /// Replaces the whole stored key set for the device, not only the keys that were passed in.
        /// </summary>
        void ReplaceSimpleKeys(string deviceId, IEnumerable<SimpleLoginValue> simpleKeys);

        /// <summary>
        /// Replaces user list for a device with defined id. If replace user collection is empty it will remove current stored records.
        /// </summary>
        /// <param name="users">Users collection</param>
        /// <param name="deviceId">Device unique identifier</param>
        void ReplaceDeviceUsers(List<NewDeviceUser> users, string deviceId);

        /// <summary>
        /// Gets the user record for a user in defined device asynchronously.
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <param name="login">User login name</param>
        /// <returns>User details</returns>
        Task<DeviceUser> GetUser(string deviceId, string login);

        /// <summary>
        /// Gets all users of a device.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns></returns>
        Task<IEnumerable<DeviceUser>> GetUsers(string deviceId);

        /// <summary>
        /// Synchronous overload that returns only the users whose logins appear in the given list.
        /// </summary>
        IEnumerable<DeviceUser> GetUsers(string deviceId, List<string> logins);

        /// <summary>
        /// Insert or update device password configuration setting.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <param name="settings">The settings.</param>
        /// <returns>
        /// True or false whether the password policy update was failed or successful.
        /// </returns>
        bool InsertOrUpdatePasswordPolicy(string deviceId, PasswordPolicySettings settings);

        /// <summary>
        /// Selects the password policy information.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns></returns>
        PasswordPolicySettings SelectPasswordPolicy(string deviceId);

        /// <summary>
        /// Insert or update account lockout policy information.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <param name="settings">The settings.</param>
        /// <returns>
        /// True or false whether the password policy update was failed or successful.
        /// </returns>
        bool InsertOrUpdateAccountLockout(string deviceId, AccountLockoutSettings settings);

        /// <summary>
        /// Selects the account lockout information.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns>Lockout policy information</returns>
        AccountLockoutSettings SelectAccountLockout(string deviceId);

        /// <summary>
        /// Retrieves all box owners when the device has at least one 'admin' login name.
        /// The default password should be checked externally.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns>Collection of document box owners.</returns>
        IEnumerable<DocumentBoxOwner> GetUsersWithDefaultAdmin(string deviceId);

        /// <summary>
        /// Gets the device users passwords.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="logins">The logins.</param>
        /// <returns>Dictionary of User and its passwords</returns>
        Dictionary<string, string> GetDeviceUsersPasswords(string deviceId, IEnumerable<string> logins);
    }
}
