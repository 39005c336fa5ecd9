/*
 * Contract for user accounts, covering lookups by id or login, creation and editing, password
 * hashes and reset links, lockout and failed-login counting, and domain users keyed by a sid
 * string.
 */
using OBROVIK.DataAccess.Data.Users.Models;
using OBROVIK.Utility.DomainModel.Auth;
using OBROVIK.Utility.DomainModel.Users;
using System;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IUsersDataAccess
    {
        IEnumerable<User> Get();

        List<string> GetAvailableUserLogins();

        User Get(int userId);

        User Get(string login);

        /// <summary>
        /// Takes an array of ids and returns a list of UserBaseInfo, as UnlockUsers does.
        /// </summary>
        List<UserBaseInfo> Delete(int[] userIds);

        int Create(User user);

        int Edit(User user);

        UserLoginInfo GetHashPass(string login);

        string GetPasswordHash(int userId);

        void UpdateOnLogin(int userId);

        void UpdateLoginDate(int userId);

        bool IsMaxUserCountReached();

        void LockUserPermanently(int userId);

        void LockUserTemporarilyAndCleanFailedLoginsChain(int userId, DateTime lockUntilTime);

        void UnlockUser(int userId);

        List<UserBaseInfo> UnlockUsers(int[] userIds);

        void IncrementFailedLoginAttemptsCounter(int userId);

        int GetAccessFailedCount(int userId);

        /// <summary>
        /// Takes the uuid as a Guid, while the later reset-link members take it as a string
        /// parameter named guid.
        /// </summary>
        void UpdateRestorePasswordUUID(string userLogin, DateTime linkActiveTime, Guid uuid);

        /// <summary>
        /// Despite the Is prefix, this returns a nullable DateTime rather than a bool.
        /// </summary>
        DateTime? IsRestoreLinkActive(string guid);

        string GetUserLoginByResetPasswordUuid(string guid);

        void SetNewPassword(string guid, string password, DateTime? passwordExpiration);

        bool CheckPasswordHashForInitialLogin(string guid, string newPassword);

        int AddOrUpdateDomainUser(DomainUserInfo domainUser);

        int GetDomainUserId(string sid);

        Dictionary<int, string> GetDomainUserSids();

        bool IsDomainUserExist(string sid);

        string GetUserEmail(string login);

        /// <summary>
        /// False for an unknown login.
        /// </summary>
        bool GetManualLoginRequired(string login);

        void SetManualLoginRequired(string login, bool required);
    }
}
