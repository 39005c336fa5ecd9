/*
 * Reads and writes the per-device user data kept in the database: device users and their
 * passwords, simple login keys, password policy and account lockout settings, and document box
 * owners. Every method opens its own controller from DatabaseFactory with the inherited Settings
 * and ConnectionString and disposes it at the end of a using block, so no connection or
 * transaction is shared between calls. SQL text comes from a query provider chosen once per
 * instance for the configured database. DeviceUsersHelper builds the parameters and
 * DeviceUsersConverter maps the results. The two Replace methods delete and then insert inside a
 * transaction, while the list lookups expand a query to cover every requested login or key id.
 */
using OBROVIK.DataAccess.Data.DeviceUserManagement.Abstract;
using OBROVIK.DataAccess.Data.DeviceUserManagement.Converters;
using OBROVIK.DataAccess.Data.DeviceUserManagement.Helpers;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Authentication;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users;
using OBROVIK.Utility.DomainModel.DocumentBox;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace OBROVIK.DataAccess.Data.DeviceUserManagement
{

    public class DeviceUsersDataAccess : BaseDataAccess, IDeviceUsersDataAccess
    {
        /// <summary>
        /// Holds the database-specific SQL texts for this instance. Every method reads its queries
        /// from here.
        /// </summary>
        private readonly Query.QueryProvider queryProvider;

        public DeviceUsersDataAccess() : base()
        {
            // The base constructor has already run, so Settings is available here, and it decides
            // which of the generic provider types is created.
            queryProvider = DbController.DatabaseFactory.CreateQueryProvider
                <Query.QueryProvider, Query.MsSqlQueryProvider, Query.FirebirdQueryProvider>(base.Settings);

        }

        /// <summary>
        /// Deletes every user of the device and then inserts the new list in one transaction, so a
        /// failed insert leaves the stored users as they were. An empty list just clears the users.
        /// </summary>
        public void ReplaceDeviceUsers(List<OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users.NewDeviceUser> users, string deviceId)
        {
            using (var dbController = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                dbController.BeginTransaction();
                var parameters = DeviceUsersHelper.DeviceParam(dbController, deviceId);
                // Removes all existing users of the device first, so the inserted list becomes the
                // complete set rather than being added to what is stored.
                dbController.ExecuteNonQuery(queryProvider.DeleteDeviceUsers, parameters);

                foreach (var user in users)
                {
                    // Each user gets a fresh parameter array, built with the same deviceId every
                    // time.
                    parameters = DeviceUsersHelper.InsertDeviceUserParams(dbController, deviceId, user);
                    dbController.ExecuteNonQuery(queryProvider.InsertDeviceUsers, parameters);
                }
                dbController.Commit();
            }
        }

        public async Task<DeviceUser> GetUser(string deviceId, string login)
        {
            DeviceUser user;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DeviceUsersHelper.GetUserParam(dbController, deviceId, login);
                // The result is read inside the using block because the controller is disposed
                // when the block ends. The converter decides what a login with no row yields.
                user = dbController.Select(queryProvider.GetDeviceUser, parameters, DeviceUsersConverter.GetUser);
            }
            return user;
        }

        public async Task<IEnumerable<DeviceUser>> GetUsers(string deviceId)
        {
            IEnumerable<DeviceUser> users;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DeviceUsersHelper.DeviceParam(dbController, deviceId);
                // Returns every user of the device. The overload below narrows the same kind of
                // lookup to a given list of logins.
                users = dbController.Select(queryProvider.GetDeviceUsers, parameters, DeviceUsersConverter.GetUsers);
            }
            return users;
        }

        public Dictionary<string, string> GetDeviceUsersPasswords(string deviceId, IEnumerable<string> logins)
        {
            Dictionary<string, string> userCredinals = null;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The helper receives the password query as a template and returns the query to
                // run together with one parameter per login, because the number of logins decides
                // how many parameters the statement needs. The deviceId parameter is added
                // separately below.
                IDbDataParameterForList loginParamsForList = DeviceUsersHelper.GetUsersParams(dbController, logins, queryProvider.SelectUserPasswords);
                var parameters = loginParamsForList.ParametersArray.ToList();
                parameters.Add(dbController.CreateParameter("deviceId", deviceId));
                // Runs the expanded query returned by the helper, not the template, and maps the
                // rows into a dictionary keyed by login.
                userCredinals = dbController.Select(loginParamsForList.Query, parameters.ToArray(), DeviceUsersConverter.GetDeviceUsersPasswords);
            }
            return userCredinals;
        }

        public IEnumerable<DeviceUser> GetUsers(string deviceId, List<string> logins)
        {
            IEnumerable<DeviceUser> users;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Uses the same list expansion as GetDeviceUsersPasswords, here over the user
                // query for the given logins.
                IDbDataParameterForList loginParamsForList = DeviceUsersHelper.GetUsersParam(dbController, deviceId, logins, queryProvider.GetDeviceUsersByLogins);
                var parameters = loginParamsForList.ParametersArray.ToList();
                parameters.Add(dbController.CreateParameter("deviceId", deviceId));
                users = dbController.Select(loginParamsForList.Query, parameters.ToArray(), DeviceUsersConverter.GetUsers);
            }
            return users;
        }

        public IEnumerable<SimpleLoginValue> GetSimpleLoginValues(string deviceId)
        {
            IEnumerable<SimpleLoginValue> values;
            using (var dbController = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var paramperers = DeviceUsersHelper.DeviceParam(dbController, deviceId);
                values = dbController.Select(queryProvider.SelectSimpleKeys, paramperers, DeviceUsersConverter.GetSimpleLoginValues);
            }
            return values;
        }

        public Dictionary<int, string> GetSimpleLoginKeysPasswords(string deviceId, IEnumerable<int> keyIds)
        {
            Dictionary<int, string> userCredinals;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Uses the same list expansion as for logins, here with one parameter per key id.
                // The result maps each key id to its password.
                IDbDataParameterForList paramForList = DeviceUsersHelper.GetSimpleLoginKeysParams(dbController, keyIds, queryProvider.SelectSimpleKeysPasswords);
                var parameters = paramForList.ParametersArray.ToList();
                parameters.Add(dbController.CreateParameter("deviceId", deviceId));
                userCredinals = dbController.Select(paramForList.Query, parameters.ToArray(), DeviceUsersConverter.GetSimpleLoginPasswords);
            }
            return userCredinals;
        }

        /// <summary>
        /// Like ReplaceDeviceUsers: the delete and the inserts share one transaction, so a failure
        /// partway leaves the stored keys as they were.
        /// </summary>
        public void ReplaceSimpleKeys(string deviceId, IEnumerable<SimpleLoginValue> simpleKeys)
        {
            using (var dbController = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                dbController.BeginTransaction();
                var parameters = DeviceUsersHelper.DeviceParam(dbController, deviceId);
                // Clears every stored key of the device before the inserts, so simpleKeys becomes
                // the complete set. An empty sequence leaves the device with no keys.
                dbController.ExecuteNonQuery(queryProvider.DeleteSimpleKeys, parameters);

                foreach (var key in simpleKeys)
                {
                    parameters = DeviceUsersHelper.InsertSimpleKeyParams(dbController, deviceId, key);
                    dbController.ExecuteNonQuery(queryProvider.InsertSimpleKey, parameters);
                }
                dbController.Commit();
            }
        }

        public bool InsertOrUpdatePasswordPolicy(string deviceId, PasswordPolicySettings settings)
        {
            bool isInserted;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DeviceUsersHelper.InsertPasswordPolicySettings(dbController, deviceId, settings);
                // Returns true only when ExecuteNonQuery reports exactly one affected row. Any
                // other count, including 0, gives false.
                isInserted = dbController.ExecuteNonQuery(queryProvider.InsertOrUpdatePasswordPolicy, parameters) == 1;
            }
            return isInserted;
        }

        public PasswordPolicySettings SelectPasswordPolicy(string deviceId)
        {
            PasswordPolicySettings settings;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DeviceUsersHelper.DeviceParam(dbController, deviceId);
                // The converter decides the result when no policy row exists for the device.
                settings = dbController.Select(queryProvider.SelectPasswordPolicy, parameters, DeviceUsersConverter.GetPasswordPolicySettings);
            }
            return settings;
        }

        public bool InsertOrUpdateAccountLockout(string deviceId, AccountLockoutSettings settings)
        {
            bool isInserted;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DeviceUsersHelper.InsertAccountLockoutSettings(dbController, deviceId, settings);
                // Follows the same one-row rule as InsertOrUpdatePasswordPolicy.
                isInserted = dbController.ExecuteNonQuery(queryProvider.InsertOrUpdateAccountLockout, parameters) == 1;
            }
            return isInserted;
        }

        public AccountLockoutSettings SelectAccountLockout(string deviceId)
        {
            AccountLockoutSettings settings;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DeviceUsersHelper.DeviceParam(dbController, deviceId);
                settings = dbController.Select(queryProvider.SelectAccountLockout, parameters, DeviceUsersConverter.GetAccountLockoutSettings);
            }
            return settings;
        }

        public IEnumerable<DocumentBoxOwner> GetUsersWithDefaultAdmin(string deviceId)
        {
            IEnumerable<DocumentBoxOwner> users;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DeviceUsersHelper.DeviceParam(dbController, deviceId);
                // Reads document box owners for the device through the converter of the same name.
                // Which rows count as the default admin is decided by the query.
                users = dbController.Select(queryProvider.GetUsersWithDefaultAdmin, parameters, DeviceUsersConverter.GetUsersWithDefaultAdmin);
            }
            return users;
        }
    }

}
