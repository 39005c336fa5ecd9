/*
 * Declares the SQL text for each account statement as an abstract read-only string property and
 * leaves the database dialect to a subclass, such as FirebirdQueryProvider. Code that holds a
 * QueryProvider reads a property and runs the text it returns, so that code does not depend on
 * which database is behind it. A concrete subclass has to supply every member.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Users.Query
{
    public abstract class QueryProvider : IQueryProviderType
    {
        #region Select

        public abstract string SelectAllObrovikUsers { get; }

        public abstract string SelectObrovikUserLogins { get; }

        public abstract string SelectUserById { get; }

        public abstract string SelectObrovikUserLoginsIds { get; }

        public abstract string SelectObrovikUserByLogin { get; }

        public abstract string IsObrovikUserExist { get; }

        #endregion

        #region Delete

        public abstract string DeleteUsersByIds { get; }

        #endregion

        #region Insert

        public abstract string CreateNew { get; }

        #endregion

        #region Update

        public abstract string UpdateUser { get; }
        public abstract string SelectHashPasswordUser { get; }
        public abstract string SelectPasswordHashByUserId { get; }
        public abstract string UpdateOnLogin { get; }
        public abstract string UpdateLoginDate { get; }

        #endregion

        #region Custom

        public abstract string GetObrovikUserCount { get; }

        public abstract string LockUserPermanently { get; }

        /// <summary>
        /// An override has to both set the lock end time and reset the failure count, as the
        /// Firebird version does. Otherwise later failures pile on top of the old count.
        /// </summary>
        public abstract string LockUserTemporarilyAndCleanFailedLoginsChain { get; }

        public abstract string UnlockUser { get; }

        public abstract string UnlockUsers { get; }

        public abstract string IncrementFailedLoginAttemptsCounter { get; }

        public abstract string GetAccessFailedCount { get; }

        public abstract string UpdateRestorePasswordUUID { get; }

        public abstract string IsRestoreLinkActive { get; }

        public abstract string GetUserLoginByResetPasswordUuid { get; }

        public abstract string SetNewPassword { get; }

        public abstract string GetOldPasswordForReset { get; }

        public abstract string SelectDomainUserIdBySid { get; }

        public abstract string AddDomainUser { get; }

        public abstract string UpdateDomainUser { get; }

        public abstract string SelectDomainUserSids { get; }

        public abstract string SelectUserEmailByLogin { get; }

        public abstract string SelectManualLoginRequiredByLogin { get; }

        public abstract string UpdateManualLoginRequiredByLogin { get; }

        #endregion
    }
}
