/*
 * Reads and writes user records through a database controller and a per-database set of queries.
 * It covers local accounts, domain users found by SID, login lockouts, and password-reset links.
 * Each public method opens its own controller from DatabaseFactory with the inherited Settings and
 * ConnectionString, builds parameters with UserHelpers, runs one or more queries from
 * _queryProvider, maps rows with UserConverters, and disposes the controller before it returns.
 * Passwords are hashed with PasswordHelper before they are written. Creating a local or domain
 * user also adds the system notifications to the new user's inbox on the same controller. Most
 * failures are logged and signalled by return values such as 0, null or an empty string, while the
 * domain-user lookups and inserts throw.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Users.Converters;
using OBROVIK.DataAccess.Data.Users.Models;
using OBROVIK.DataAccess.Data.Users.Query;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.Auth;
using OBROVIK.Utility.DomainModel.Users;
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.DataAccess.Data.Users
{
    /// <summary>
    /// Implements IUsersDataAccess on top of BaseDataAccess, which supplies the Settings and
    /// ConnectionString every method passes to DatabaseFactory.
    /// </summary>
    public sealed class UsersDataAccess : BaseDataAccess, IUsersDataAccess
    {
        #region Fields

        /// <summary>
        /// Both dependencies are resolved lazily from the IoC container, so the lookup happens on
        /// first use of .Value rather than when the instance is built.
        /// </summary>
        private readonly Lazy<ILogger<UsersDataAccess>> _logger = IoC.Instance().GetLazy<ILogger<UsersDataAccess>>();
        /// <summary>
        /// Used only right after a user row is inserted, and always with the same open controller,
        /// so the notification rows go through the same connection as the insert.
        /// </summary>
        private readonly Lazy<INotificationDataAccess> _notificationDataAccess = IoC
            .Instance()
            .GetLazy<INotificationDataAccess>();
        
        /// <summary>
        /// Query provider for <see cref="UsersDataAccess"/>. 
        /// </summary>
        private QueryProvider _queryProvider;

        #endregion

        #region Const

        /// <summary>
        /// Maximum count of users.
        /// </summary>
        public const int MaxUserCount = 500;
        
        /// <summary>
        /// Delete filters this id out of its selection, so the user with id 1 can never be removed
        /// through Delete, even when the caller lists it.
        /// </summary>
        private const int SysUserId = 1;

        #endregion

        #region .ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="UsersDataAccess"/> class.
        /// </summary>
        public UsersDataAccess() =>
            this._queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(this.Settings);

        #endregion

        #region Methods

        /// <inheritdoc />
        public int Create(User user)
        {
            // Stays 0 unless the insert returns a parseable id, so a return value of 0 tells the
            // caller that nothing was created.
            var newUserId = 0;

            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The hash overwrites Pass on the caller's own User object, so after the call that
                // object holds the hash, not the plain text.
                user.Pass = PasswordHelper.CreateHash(user.Pass);
                var dbParams = UserHelpers.CreateUserDbParams(dbController, user);
                // The insert query is expected to return the new id as a scalar, and it is parsed
                // from its string form so any numeric type the provider returns is accepted.
                var result = dbController.ExecuteScalar(this._queryProvider.CreateNew, dbParams);

                // For example, a result of 42 yields newUserId 42, while a null result or text
                // that is not a number makes TryParse leave newUserId at 0, which is logged and
                // returned.
                if (result == null || !int.TryParse(result.ToString(), out newUserId))
                {
                    this._logger.Value.LogError("Create() cannot create user with Login=<" + user.Login + ">");
                    return newUserId;
                }

                // Updating inbox of the created user by all available system notification timestamps
                if (!this._notificationDataAccess.Value.AddSystemNotificationsForCreatedUser(dbController, newUserId))
                {
                    this._logger.Value.LogError("Create() cannot update inbox notifications for user with Login=<" + user.Login + ">");
                }
            }

            return newUserId;
        }

        /// <inheritdoc />
        public List<UserBaseInfo> Delete(int[] userIds)
        {
            // Left null when userIds is empty, so callers must handle null as well as an empty
            // list.
            List<UserBaseInfo> users = null;

            if(userIds.Length > 0)
            {
                using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
                {
                    // The helper builds both the query text and the parameters from the id array,
                    // which is why the result carries Query and ParametersArray instead of a fixed
                    // query string.
                    var selectUserLoginsParams = UserHelpers.CreateUserIdsDbParams(dbController, userIds, this._queryProvider.SelectObrovikUserLoginsIds);

                    // Only ids that exist in the database come back, so ids that are not found
                    // drop out here and are never passed to the delete.
                    users = dbController.Select(selectUserLoginsParams.Query, selectUserLoginsParams.ParametersArray, UserConverters.UserBaseInfosFrom);

                    // For example, ids {1, 5, 7} that all exist leave users 5 and 7, and only
                    // those two are deleted and returned.
                    users = users.Where(_ => _.UserId != SysUserId).ToList();

                    // If only the system user, or no existing user, was requested, the delete is
                    // skipped and an empty list is returned.
                    if (users.Count > 0)
                    {
                        // The delete is built from the filtered list, not from the input array, so
                        // id 1 never reaches the delete query.
                        var deleteUsersParams = UserHelpers.CreateUserIdsDbParamsForDelete(dbController, users.Select(_ => _.UserId).ToArray(), this._queryProvider.DeleteUsersByIds, this.Settings);
                        dbController.ExecuteNonQuery(deleteUsersParams.Query, deleteUsersParams.ParametersArray);
                    }
                }
            }

            // The list describes the users that were selected for deletion; the count of deleted
            // rows is not checked.
            return users;
        }

        /// <inheritdoc />
        public int Edit(User user)
        {
            int rowsAffected;
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // A null password means the current one is kept: the stored hash is read back and
                // written again, so UpdateUser always gets a password value. GetPasswordHash opens
                // a second controller while this one is still open.
                if (user.Pass != null)
                {
                    // As in Create, this replaces the plain text on the caller's object with its
                    // hash.
                    user.Pass = PasswordHelper.CreateHash(user.Pass);
                }
                else
                {
                    user.Pass = this.GetPasswordHash(user.UserId);
                }

                var dbParams = UserHelpers.UpdateUserDbParams(dbController, user).ToList();
                // Adds the user id under the name userId, which the UpdateUser query must
                // reference, after the parameters built from the user's fields.
                dbParams.Add(dbController.CreateParameter("userId", user.UserId));

                rowsAffected = dbController.ExecuteNonQuery(this._queryProvider.UpdateUser, dbParams.ToArray());
            }
            // Any count other than exactly one is logged, for example 0 when no row has that id.
            // The count is still returned so the caller can decide what to do.
            if(rowsAffected != 1)
                this._logger.Value.LogError($"Edit({user.UserId}) cannot edit user with Login=<{user.Login}>");

            return rowsAffected;
        }

        /// <inheritdoc />
        public IEnumerable<User> Get()
        {
            List<User> users;
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The converter maps the whole result set into the list, which is returned after
                // the controller has been disposed.
                users = dbController.Select(this._queryProvider.SelectAllObrovikUsers, UserConverters.UsersFrom);
            }

            return users;
        }

        /// <inheritdoc />
        public List<string> GetAvailableUserLogins()
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                return dbController.Select(this._queryProvider.SelectObrovikUserLogins, UserConverters.UserLoginsFrom);
            }
        }

        /// <inheritdoc />
        public User Get(int userId)
        {
            User user;
            using(var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var dbParams = UserHelpers.CreateUserIdDbParams(dbController, userId);
                // When no row matches, the converter's null result falls through to the logged
                // null return below.
                user = dbController.Select(this._queryProvider.SelectUserById, dbParams, UserConverters.UserFrom);
            }

            if (user is null)
            {
                this._logger.Value.LogError($"Get can not find user with id=<{userId}>");
                return null;
            }
            return user;
        }

        /// <inheritdoc />
        public User Get(string login)
        {
            User user;
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var dbParams = UserHelpers.CreateLoginDbParams(dbController, login);
                user = dbController.Select(this._queryProvider.SelectObrovikUserByLogin, dbParams, UserConverters.UserFrom);
            }

            if (user is null)
            {
                this._logger.Value.LogError("Get(): Unable to find user with login = [" + login + "]");
                return null;
            }

            return user;
        }

        /// <inheritdoc />
        public UserLoginInfo GetHashPass(string login)
        {
            UserLoginInfo user;
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The parameter is created inline under the name login, which
                // SelectHashPasswordUser must use.
                var dbParams = new[]
                {
                    dbController.CreateParameter("login", login),
                };
                user = dbController.Select(this._queryProvider.SelectHashPasswordUser, dbParams, UserConverters.UserHashAndIdFrom);
            }

            if (user is null)
            {
                this._logger.Value.LogError("Get can not find user with login=<" + login + ">");
                return null;
            }

            return user;
        }

        /// <inheritdoc />
        public string GetPasswordHash(int userId)
        {
            // Stays null when the converter finds no row. Edit then writes this value back as the
            // password.
            string result = null;
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var dbParams = UserHelpers.CreateUserIdDbParams(dbController, userId);
                result = dbController.Select(this._queryProvider.SelectPasswordHashByUserId, dbParams,
                    UserConverters.GetPasswordHash);
            }

            // The missing user is logged but not treated as an error: the null is returned as it
            // is.
            if (result is null)
            {
                this._logger.Value.LogError($"GetPasswordHash() Cannot find user with user ID=<{userId}>");
            }

            return result;
        }

        /// <inheritdoc />
        public void UpdateOnLogin(int userId)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var dbParams = UserHelpers.CreateUpdateOnLoginParams(dbController, userId);

                dbController.ExecuteNonQuery(this._queryProvider.UpdateOnLogin, dbParams);
            }
        }

        /// <inheritdoc />
        public void UpdateLoginDate(int userId)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var dbParams = UserHelpers.CreateUserIdDbParams(dbController, userId);

                dbController.ExecuteNonQuery(this._queryProvider.UpdateLoginDate, dbParams);
            }
        }

        /// <inheritdoc />
        public bool IsMaxUserCountReached()
        {
            var count = 0;
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The counting query returns a single value that the converter turns into an int.
                count = dbController.Select(this._queryProvider.GetObrovikUserCount, UserConverters.GetTotalUserCount);
            }

            // "At least", not equality: a count above 500 reached through another path also
            // returns true. For example 499 users gives false and 500 gives true.
            return count >= MaxUserCount;
        }

        /// <inheritdoc />
        public void LockUserPermanently(int userId)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var dbParams = UserHelpers.CreateUserIdDbParams(dbController, userId);

                dbController.ExecuteNonQuery(this._queryProvider.LockUserPermanently, dbParams);
            }
        }

        /// <inheritdoc />
        public void LockUserTemporarilyAndCleanFailedLoginsChain(int userId, DateTime lockUntilTime)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The lock time and the reset of the failed-login chain go through one
                // ExecuteNonQuery call, so this method cannot apply one without the other.
                var dbParams = UserHelpers.CreateUserParamsForTempLock(dbController, userId, lockUntilTime);

                dbController.ExecuteNonQuery(this._queryProvider.LockUserTemporarilyAndCleanFailedLoginsChain, dbParams);
            }
        }

        /// <inheritdoc />
        public void UnlockUser(int userId)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var dbParams = UserHelpers.CreateUserIdDbParams(dbController, userId);
                dbController.ExecuteNonQuery(this._queryProvider.UnlockUser, dbParams);
            }
        }

        /// <inheritdoc />
        public List<UserBaseInfo> UnlockUsers(int[] userIds)
        {
            // Unlike Delete, this method does not check for an empty array and does not exclude
            // the system user, so the returned list holds every matched id.
            List<UserBaseInfo> users = null;

            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var selectUserLoginsParams = UserHelpers.CreateUserIdsDbParams(dbController, userIds, this._queryProvider.SelectObrovikUserLoginsIds);

                // The logins are read before the unlock runs, so the returned list reflects the
                // users as they were selected.
                users = dbController.Select(selectUserLoginsParams.Query, selectUserLoginsParams.ParametersArray, UserConverters.UserBaseInfosFrom);

                // A fresh query and parameter set is built from the same ids for the unlock
                // statement; the parameter array from the select is not reused.
                var resetUsersParams = UserHelpers.CreateUserIdsDbParams(dbController, userIds, this._queryProvider.UnlockUsers);
                dbController.ExecuteNonQuery(resetUsersParams.Query, resetUsersParams.ParametersArray);
            }

            return users;
        }

        /// <inheritdoc />
        public void IncrementFailedLoginAttemptsCounter(int userId)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var dbParams = UserHelpers.CreateUserIdDbParams(dbController, userId);
                dbController.ExecuteNonQuery(this._queryProvider.IncrementFailedLoginAttemptsCounter, dbParams);
            }
        }
        
        /// <inheritdoc />
        public int GetAccessFailedCount(int userId)
        {
            // Returned as is if the converter gives no other value.
            var result = 0;
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var dbParams = UserHelpers.CreateUserIdDbParams(dbController, userId);

                result = dbController.Select(this._queryProvider.GetAccessFailedCount, dbParams, UserConverters.GetAccessFailedCount);
            }

            return result;
        }

        /// <inheritdoc />
        public void UpdateRestorePasswordUUID(string userLogin, DateTime linkActiveTime, Guid uuid)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The Guid is stored in its string form, and that same text is what
                // IsRestoreLinkActive, GetUserLoginByResetPasswordUuid and SetNewPassword look up
                // by.
                var dbParams = UserHelpers.CreateRestorePasswordParams(dbController, userLogin, linkActiveTime,
                    uuid.ToString());

                dbController.ExecuteNonQuery(this._queryProvider.UpdateRestorePasswordUUID, dbParams);
            }
        }

        /// <inheritdoc />
        public DateTime? IsRestoreLinkActive(string guid)
        {
            DateTime? result;

            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var dbParams = UserHelpers.CreateUuidParams(dbController, guid);

                // The type argument is given explicitly so the converter's result is read as
                // DateTime?, which lets the method return a null date.
                result = dbController.Select<DateTime?>(this._queryProvider.IsRestoreLinkActive, dbParams, UserConverters.IsResetLinkLocked);
            }

            return result;
        }

        /// <inheritdoc />
        public string GetUserLoginByResetPasswordUuid(string guid)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var dbParams = UserHelpers.CreateUuidParams(dbController, guid);

                return dbController.Select(this._queryProvider.GetUserLoginByResetPasswordUuid, dbParams, UserConverters.GetUserLogin);
            }
        }

        /// <inheritdoc />
        public void SetNewPassword(string guid, string password, DateTime? passwordExpiration)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The new password is hashed before the parameters are built, so only the hash is
                // stored against the reset uuid together with the optional expiry.
                password = PasswordHelper.CreateHash(password);
                var dbParams = UserHelpers.CreateResetPasswordParams(dbController, guid, password, passwordExpiration);
                dbController.ExecuteNonQuery(this._queryProvider.SetNewPassword, dbParams);
            }
        }

        /// <inheritdoc />
        public bool CheckPasswordHashForInitialLogin(string guid, string newPassword)
        {
            string oldPassword;
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var dbParams = UserHelpers.CreateUuidParams(dbController, guid);
                // Reads the hash that is currently stored for the user found by the reset uuid.
                oldPassword = dbController.Select(this._queryProvider.GetOldPasswordForReset, dbParams, 
                    UserConverters.GetPasswordHash);
            }

            // Returns true when the proposed password matches the current hash, meaning the new
            // password is the same as the old one.
            return PasswordHelper.ValidatePassword(newPassword, oldPassword);
        }

        /// <inheritdoc />
        public int AddOrUpdateDomainUser(DomainUserInfo domainUser)
        {
            // The SID lookup decides the path: an existing user is updated and keeps its id, and
            // an unknown SID is inserted as a new user.
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                this._logger.Value.LogDebug("AddOrUpdateDomainUser(): User to add: " + domainUser);

                var dbParams = UserHelpers.CreateDomainUserSidDbParams(dbController, domainUser.Sid);
                var result = dbController.ExecuteScalar(this._queryProvider.SelectDomainUserIdBySid, dbParams);

                // Make update
                if (result != null && int.TryParse(result.ToString(), out var existingUserId))
                {
                    this._logger.Value.LogDebug($"AddOrUpdateDomainUser(): Domain user is already added. ID = {existingUserId}");

                    dbParams = UserHelpers.CreateUpdateDomainUserDbParams(dbController, existingUserId, domainUser);
                    var affectedRows = dbController.ExecuteNonQuery(this._queryProvider.UpdateDomainUser, dbParams);

                    this._logger.Value.LogDebug($"AddOrUpdateDomainUser(): Affected rows = {affectedRows}");

                    return existingUserId;
                }

                // Reuses dbParams for the insert, replacing the SID-only parameters that were used
                // for the lookup.
                dbParams = UserHelpers.CreateAddDomainUserDbParams(dbController, domainUser);
                result = dbController.ExecuteScalar(this._queryProvider.AddDomainUser, dbParams);

                // Unlike Create, which returns 0, a failed insert here throws, so callers never
                // receive an invalid id.
                if (result is null || !int.TryParse(result.ToString(), out var newUserId))
                {
                    this._logger.Value.LogError("AddOrUpdateDomainUser(): Unable to add domain user with login = '" + domainUser.UserName + "'");
                    throw new Exception("Unable to add domain user with login = '" + domainUser.UserName + "'");
                }

                this._logger.Value.LogDebug($"AddOrUpdateDomainUser(): Added user with ID = {newUserId}");

                // Updating inbox of the created user by all available system notification timestamps
                if (!this._notificationDataAccess.Value.AddSystemNotificationsForCreatedUser(dbController, newUserId))
                {
                    this._logger.Value.LogError("AddOrUpdateDomainUser(): Unable to update inbox notifications for domain user with login = '" + domainUser.UserName + "'");
                    throw new Exception("Unable to update inbox notifications for domain user with login = '" + domainUser.UserName + "'");
                }

                return newUserId;
            }
        }

        /// <inheritdoc />
        public int GetDomainUserId(string sid)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var dbParams = UserHelpers.CreateDomainUserSidDbParams(dbController, sid);
                // Uses the same SID lookup as AddOrUpdateDomainUser, but a missing user raises an
                // exception instead of returning a sentinel value.
                var result = dbController.ExecuteScalar(this._queryProvider.SelectDomainUserIdBySid, dbParams);

                if (result != null && int.TryParse(result.ToString(), out var existingUserId))
                {
                    return existingUserId;
                }

                this._logger.Value.LogError("GetDomainUserId(): Unable to find a domain user with SID = '" + sid + "'");
                throw new Exception("Unable to find a domain user with SID = '" + sid + "'");
            }
        }

        /// <inheritdoc />
        public Dictionary<int, string> GetDomainUserSids()
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                return dbController.Select(this._queryProvider.SelectDomainUserSids, UserConverters.DomainUserSids);
            }
        }

        /// <inheritdoc />
        public bool IsDomainUserExist(string sid)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var dbParams = UserHelpers.CreateDomainUserSidDbParams(dbController, sid);
                // Same lookup again, but it only reports whether the user is present. The id is
                // logged and then discarded.
                var result = dbController.ExecuteScalar(this._queryProvider.SelectDomainUserIdBySid, dbParams);

                if (result != null && int.TryParse(result.ToString(), out var existingUserId))
                {
                    this._logger.Value.LogDebug($"IsDomainUserExist(): Domain user with SID = '{sid}' already exists. ID = {existingUserId}");

                    return true;
                }

                this._logger.Value.LogDebug("IsDomainUserExist(): Domain user with SID = '" + sid + "' does not exist");
                return false;
            }
        }

        /// <inheritdoc />
        public string GetUserEmail(string login)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                this._logger.Value.LogDebug("GetUserEmail(): Get email for user " + login);

                var dbParams = UserHelpers.CreateLoginDbParams(dbController, login);

                var result = dbController.ExecuteScalar(this._queryProvider.SelectUserEmailByLogin, dbParams);

                // A null or non-string result, including DBNull, which `as string` turns into
                // null, falls through to the empty string below.
                if (result != null)
                {
                    var email = result as string;
                    if (email != null)
                    {
                        this._logger.Value.LogDebug("GetUserEmail(): Email = " + email);
                        return email;
                    }
                }
            }

            // An empty string, not null, means that no email was found.
            return string.Empty;
        }

        /// <inheritdoc />
        public bool GetManualLoginRequired(string login)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var dbParams = UserHelpers.CreateLoginDbParams(dbController, login);
                var result = dbController.ExecuteScalar(this._queryProvider.SelectManualLoginRequiredByLogin, dbParams);

                // DBNull is ruled out before the conversion because Convert.ToInt32 throws on
                // DBNull. For example, 1 gives true, while 0, NULL or no row gives false.
                return result != null && result != DBNull.Value && Convert.ToInt32(result) != 0;
            }
        }

        /// <inheritdoc />
        public void SetManualLoginRequired(string login, bool required)
        {
            using (var dbController = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // The bool is stored as 1 or 0, which matches the nonzero test in
                // GetManualLoginRequired.
                dbController.ExecuteNonQuery(this._queryProvider.UpdateManualLoginRequiredByLogin,
                    dbController.CreateParameter("manualLoginRequired", required ? 1 : 0),
                    dbController.CreateParameter("login", login));
            }
        }

        #endregion
    }
}
