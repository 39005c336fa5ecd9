/*
 * Declares, as abstract members, the SQL texts that device user management needs, so a concrete
 * provider supplies one statement per operation. Most names parallel the constants in
 * QueriesFirebird. The two network-group deletes that take id lists are methods because their text
 * depends on the ids passed in.
 */
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.DeviceUserManagement.Query
{
    /// <summary>
    /// Public and internal members are split by visibility only; every member returns a string and
    /// none is implemented here.
    /// </summary>
    abstract class QueryProvider : IQueryProviderType
    {
        public abstract string SelectSimpleKeys { get; }
        public abstract string SelectSimpleKeysPasswords { get; }
        public abstract string InsertSimpleKey { get; }
        public abstract string DeleteSimpleKeys { get; }
        public abstract string DeleteDeviceUsers { get; }
        public abstract string InsertDeviceUsers { get; }
        public abstract string GetDeviceUsers { get; }
        public abstract string SelectUserPasswords { get; }
        public abstract string GetUsersWithDefaultAdmin { get; }
        public abstract string GetDeviceUsersByLogins { get; }
        public abstract string GetDeviceUser { get; }
        public abstract string InsertOrUpdatePasswordPolicy { get; }
        public abstract string SelectPasswordPolicy { get; }
        public abstract string InsertOrUpdateAccountLockout { get; }
        public abstract string SelectAccountLockout { get; }
        internal abstract string SelectNetworkGroups { get; }
        internal abstract string SaveNetworkGroup { get; }
        /// <summary>
        /// A method rather than a property, since the returned text can vary with the group ids
        /// given.
        /// </summary>
        internal abstract string DeleteNetworkGroups(IEnumerable<uint> groupIds);
        internal abstract string DeleteAllNetworkGroupsExceptGroupIds(IEnumerable<uint> groupIds);
        internal abstract string DeleteAllNetworkGroups { get; }
        internal abstract string SelectAuthenticationSetting { get; }
        internal abstract string InsertAuthenticationSetting { get; }
        internal abstract string UpdateAuthenticationSetting { get; }
        internal abstract string SaveAuthenticationSetting { get; }
        internal abstract string DeleteAuthenticationSetting { get; }
        internal abstract string SelectNetworkGroupSetting { get; }
        internal abstract string InsertNetworkGroupSetting { get; }
        internal abstract string UpdateNetworkGroupSetting { get; }
        internal abstract string DeleteNetworkGroupSetting { get; }
        internal abstract string SaveNetworkGroupSetting { get; }
        internal abstract string SelectDeviceDomains { get; }
        internal abstract string InsertDeviceDomains { get; }
        internal abstract string DeleteDeviceDomains { get; }
    }
}
