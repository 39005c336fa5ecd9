/*
 * Supplies the SQL Server text of each user-table statement as a read-only property, with each
 * getter returning a verbatim string whose doubled quotes produce the quoted identifiers. Callers
 * bind the @-named parameters, while every date column is stamped by the server through
 * CURRENT_TIMESTAMP instead of being passed in. Several reads filter on type 1 (local accounts) or
 * type 2 (directory accounts), but the statements keyed by user_id, restore_uuid or a plain login,
 * such as SelectUserById, match a row of either type. The reset-token statements share the
 * restore_uuid and uuid_active_time columns: one stores them by login, the others find the row by
 * the token.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Users.Query
{
    /// <summary>
    /// SQL Server variant of the user SQL; it matches the Firebird text except for how the new id
    /// is returned and how the delete is batched.
    /// </summary>
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        #region Select


        #endregion

        #region Insert

        public override string CreateNew
        {
            get
            {
                // OUTPUT INSERTED returns the new user_id as a result row, doing what RETURNING
                // does on Firebird.
                return
@"INSERT INTO ""User""
                (""first_name""
                ,""last_name""
                ,""password_hash""
                ,""email_address""
                ,""phone_number""
                ,""mobile_number""
                ,""organization_name""
                ,""language""
                ,""user_description""
                ,""last_login_date""
                ,""registration_date""
                ,""update_date""
                ,""login""
                ,""user_role""
                ,""is_locked""
                ,""password_expiration""
                ,""password_change_reason""
                ,""type"")
              OUTPUT INSERTED.""user_id""
              VALUES
                (@firstName
                ,@lastName
                ,@password
                ,@email
                ,@phone
                ,@mobile
                ,@company
                ,@lang
                ,@description
                ,CURRENT_TIMESTAMP
                ,CURRENT_TIMESTAMP
                ,CURRENT_TIMESTAMP
                ,@login
                ,@userRole
                ,@isLocked
                ,@passwordExpiration
                ,@passwordChangeReason
                ,1);";
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// There is no type filter, so every row with this login is updated. An unknown login
        /// updates nothing and raises no error.
        /// </summary>
        public override string UpdateRestorePasswordUUID
        {
            get
            {
                // Stores a reset token and its expiry for the account with this login; a newer
                // request replaces the earlier token.
                return
@"UPDATE ""User""
              SET
                 ""restore_uuid"" = @uuid,
                 ""uuid_active_time"" = @linkActiveTime
              WHERE ""login"" = @login";
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Two statements sent as one batch; the task reassignment must come first, because its
        /// subquery needs the user rows that the delete removes.
        /// </summary>
        public override string DeleteUsersByIds
        {
            get
            {
                // Tasks refer to their creator by login text, not by id, so the subquery turns the
                // ids into logins before the literal login 'admin' replaces them. The same
                // @userIds value is bound in both statements.
                return
@"UPDATE ""Tasks"" 
              SET ""created_by"" = 'admin' 
              WHERE ""created_by"" IN
                (SELECT ""login""
                 FROM ""User""
                 WHERE ""user_id"" IN (@userIds));

              DELETE FROM  ""User"" WHERE ""user_id"" IN (@userIds);";
            }
        }

        #endregion

        #region Custom

        /// <summary>
        /// Returns one row holding the counter, or no row for an unknown id. The counter is raised
        /// by IncrementFailedLoginAttemptsCounter and set to 0 by the temporary lock, UpdateOnLogin
        /// and UpdateLoginDate.
        /// </summary>
        public override string GetAccessFailedCount
        {
            get
            {
                return
@"SELECT ""access_failed_count""
              FROM ""User""
              WHERE ""user_id"" = @userId";
            }
        }

        /// <summary>
        /// COUNT(*) always yields exactly one row, under the alias user_count. It holds 0 when
        /// there is no type 1 row.
        /// </summary>
        public override string GetObrovikUserCount
        {
            get
            {
                return
@"SELECT COUNT(*) AS ""user_count""
              FROM ""User""
              WHERE ""type"" = 1";
            }
        }

        /// <summary>
        /// Also stamps update_date, but changes no lock column. Only the separate lock statements
        /// set a lock. If the counter were NULL, adding 1 would leave it NULL.
        /// </summary>
        public override string IncrementFailedLoginAttemptsCounter
        {
            get
            {
                // Increment is done in SQL so concurrent failed logins are not lost.
                return
@"UPDATE ""User""
              SET
                 ""access_failed_count"" = ""access_failed_count"" + 1
                ,""update_date"" = CURRENT_TIMESTAMP
              WHERE ""user_id"" = @userId";
            }
        }

        /// <summary>
        /// Existence shows as getting a row back at all, since the selected login only echoes the
        /// probe. A directory account with the same login does not count.
        /// </summary>
        public override string IsObrovikUserExist
        {
            get
            {
                return
@"SELECT ""login""
              FROM ""User""
              WHERE ""login"" = @login AND ""type"" = 1";
            }
        }

        /// <summary>
        /// SELECT * ties the result shape to the table's current columns, so adding a column
        /// changes what the readers of this result receive.
        /// </summary>
        public override string SelectAllObrovikUsers
        {
            get
            {
                return
@"SELECT *
              FROM ""User""
              WHERE ""type"" = 1";
            }
        }

        /// <summary>
        /// Returns the logins of local accounts only, in no set order, because there is no ORDER
        /// BY.
        /// </summary>
        public override string SelectObrovikUserLogins
        {
            get
            {
                return
@"SELECT ""login""
              FROM ""User""
              WHERE ""type"" = 1";
            }
        }

        /// <summary>
        /// Only those given ids that belong to local accounts come back. Unknown ids and directory
        /// account ids drop out silently, so the result can be shorter than the input.
        /// </summary>
        public override string SelectObrovikUserLoginsIds
        {
            get
            {
                return
@"SELECT
                 ""user_id""
                ,""login""
              FROM ""User""
              WHERE ""user_id"" IN (@userIds) AND ""type"" = 1";
            }
        }

        /// <summary>
        /// Returns the id with the hash, so a single lookup by login gives both the value to verify
        /// and the key for the statements keyed by user_id.
        /// </summary>
        public override string SelectHashPasswordUser
        {
            get
            {
                return
@"SELECT
                 ""password_hash""
                ,""user_id""
              FROM ""User""
              WHERE ""login"" = @login AND ""type"" = 1";
            }
        }

        /// <summary>
        /// Unlike the lookup by login, this has no type filter. It therefore also reads the empty
        /// hash that AddDomainUser stores for directory accounts.
        /// </summary>
        public override string SelectPasswordHashByUserId
        {
            get
            {
                return
@"SELECT ""password_hash""
              FROM ""User""
              WHERE ""user_id"" = @userId";
            }
        }

        public override string SelectObrovikUserByLogin
        {
            get
            {
                return
@"SELECT *
              FROM ""User""
              WHERE ""login"" = @login AND ""type"" = 1";
            }
        }

        /// <summary>
        /// No type filter, so any account with this id matches.
        /// </summary>
        public override string SelectUserById
        {
            get
            {
                return
@"SELECT *
              FROM ""User""
              WHERE ""user_id"" = @userId";
            }
        }

        /// <summary>
        /// Sets only is_locked, while temp_lock_until and the failure counter keep their values. Of
        /// these statements, UnlockUser and UnlockUsers are the ones that clear it.
        /// </summary>
        public override string LockUserPermanently
        {
            get
            {
                return
@"UPDATE ""User""
              SET
                 ""is_locked"" = 1
                ,""update_date"" = CURRENT_TIMESTAMP
              WHERE ""user_id"" = @userId";
            }
        }

        /// <summary>
        /// The lock end comes in as a parameter, so the caller computes it, unlike the
        /// server-stamped update_date.
        /// </summary>
        public override string LockUserTemporarilyAndCleanFailedLoginsChain
        {
            get
            {
                // Resets the failure counter along with the temporary lock so counting starts over
                // after it expires.
                return
@"UPDATE ""User""
              SET
                 ""temp_lock_until"" = @tempLockUntil
                ,""access_failed_count"" = 0
                ,""update_date"" = CURRENT_TIMESTAMP
              WHERE ""user_id"" = @userId";
            }
        }

        /// <summary>
        /// The WHERE tests only the id, so an account that holds no lock still has its update_date
        /// refreshed.
        /// </summary>
        public override string UnlockUser
        {
            get
            {
                // Removes both lock kinds but leaves access_failed_count untouched.
                return
@"UPDATE ""User""
              SET
                 ""is_locked"" = 0
                ,""temp_lock_until"" = NULL
                ,""update_date"" = CURRENT_TIMESTAMP
              WHERE ""user_id"" = @userId";
            }
        }

        public override string UnlockUsers
        {
            get
            {
                return
@"UPDATE ""User""
              SET
                 ""is_locked"" = 0
                ,""temp_lock_until"" = NULL
                ,""update_date"" = CURRENT_TIMESTAMP
              WHERE ""user_id"" IN (@userIds)";
            }
        }

        /// <summary>
        /// The reason column is overwritten unconditionally, so binding NULL clears any earlier
        /// reason. update_date is not stamped.
        /// </summary>
        public override string UpdateOnLogin
        {
            get
            {
                // Successful login resets failures and records any required password change
                // reason.
                return
@"UPDATE ""User""
              SET 
                 ""last_login_date"" = CURRENT_TIMESTAMP
                ,""access_failed_count"" = 0
                ,""password_change_reason"" = @passwordChangeReason
              WHERE ""user_id"" = @userId";
            }
        }

        /// <summary>
        /// Makes the same changes as UpdateOnLogin but leaves password_change_reason as it is.
        /// </summary>
        public override string UpdateLoginDate
        {
            get
            {
                return
@"UPDATE ""User""
              SET
                 ""last_login_date"" = CURRENT_TIMESTAMP
                ,""access_failed_count"" = 0
              WHERE ""user_id"" = @userId";
            }
        }

        /// <summary>
        /// Name, phone, mobile, organization and language are not in this statement, so they keep
        /// whatever CreateNew wrote.
        /// </summary>
        public override string UpdateUser
        {
            get
            {
                // Overwrites hash and expiry as well, so the caller must supply current values
                // when they do not change.
                return
@"UPDATE ""User""
              SET
                 ""password_hash"" = @password
                ,""email_address"" = @email
                ,""update_date"" = CURRENT_TIMESTAMP
                ,""user_role"" = @userRole
                ,""login"" = @login
                ,""password_expiration"" = @passwordExpiration
              WHERE ""user_id"" = @userId";
            }
        }

        /// <summary>
        /// Returns only the expiry, and comparing it with the current time is up to the caller. An
        /// unknown token gives no row. After SetNewPassword, the expiry is no later than the moment
        /// of the reset.
        /// </summary>
        public override string IsRestoreLinkActive
        {
            get
            {
                return
@"SELECT ""uuid_active_time""
              FROM ""User""
              WHERE ""restore_uuid"" = @restoreUuid";
            }
        }

        /// <summary>
        /// No type filter, so the token finds the account whatever its type.
        /// </summary>
        public override string GetUserLoginByResetPasswordUuid
        {
            get
            {
                return
@"SELECT ""login""
              FROM ""User""
              WHERE ""restore_uuid"" = @restoreUuid";
            }
        }

        /// <summary>
        /// Stamping last_login_date counts the reset as a login. restore_uuid itself stays in
        /// place, so later lookups by the same token still find the row.
        /// </summary>
        public override string SetNewPassword
        {
            get
            {
                // uuid_active_time is moved to now so the token stops being valid once it has been
                // used.
                return
@"UPDATE ""User""
              SET
                 ""password_hash"" = @password
                ,""password_expiration"" = @passwordExpiration
                ,""update_date"" = CURRENT_TIMESTAMP
                ,""uuid_active_time"" = CURRENT_TIMESTAMP
                ,""last_login_date"" = CURRENT_TIMESTAMP
              WHERE ""restore_uuid"" = @uuid";
            }
        }

        /// <summary>
        /// Reads the current hash by token. Once SetNewPassword has run, the same query returns the
        /// new hash.
        /// </summary>
        public override string GetOldPasswordForReset
        {
            get
            {
                return
@"SELECT ""password_hash""
              FROM ""User""
              WHERE ""restore_uuid"" = @restoreUuid";
            }
        }

        /// <summary>
        /// Directory accounts are matched by sid, not by login, so an account whose login changed
        /// in the directory still resolves to its row.
        /// </summary>
        public override string SelectDomainUserIdBySid
        {
            get
            {
                return
@"SELECT ""user_id""
              FROM ""User""
              WHERE ""sid"" = @sid AND ""type"" = 2";
            }
        }

        /// <summary>
        /// Name, phone, lock and password expiry columns are not set here, so they get the table's
        /// defaults or NULL.
        /// </summary>
        public override string AddDomainUser
        {
            get
            {
                // Directory account: type 2, empty password hash, new id returned through OUTPUT.
                return
@"INSERT INTO ""User""
                (""password_hash""
                ,""email_address""
                ,""last_login_date""
                ,""registration_date""
                ,""update_date""
                ,""login""
                ,""user_role""
                ,""type""
                ,""sid"")
              OUTPUT INSERTED.""user_id""
              VALUES
                (''
                ,@email
                ,CURRENT_TIMESTAMP
                ,CURRENT_TIMESTAMP
                ,CURRENT_TIMESTAMP
                ,@login
                ,@userRole
                ,2
                ,@sid);";
            }
        }

        /// <summary>
        /// Has no type filter and does not stamp update_date.
        /// </summary>
        public override string UpdateDomainUser
        {
            get
            {
                // Syncs login and sid from the directory for an existing row.
                return
@"UPDATE ""User""
              SET
                 ""email_address"" = @email
                ,""user_role"" = @userRole
                ,""login"" = @login
                ,""sid"" = @sid
              WHERE ""user_id"" = @userId";
            }
        }

        /// <summary>
        /// Returns one row per directory account.
        /// </summary>
        public override string SelectDomainUserSids
        {
            get
            {
                return
@"SELECT
                 ""user_id""
                ,""sid""
              FROM ""User""
              WHERE ""type"" = 2";
            }
        }

        /// <summary>
        /// No type filter. An unknown login gives no row.
        /// </summary>
        public override string SelectUserEmailByLogin
        {
            get
            {
                return
@"SELECT ""email_address""
              FROM ""User""
              WHERE ""login"" = @login";
            }
        }

        /// <summary>
        /// Read by login with no type filter.
        /// </summary>
        public override string SelectManualLoginRequiredByLogin
        {
            get
            {
                return
@"SELECT ""manual_login_required""
              FROM ""User""
              WHERE ""login"" = @login";
            }
        }

        /// <summary>
        /// Every row with this login is updated, whatever its type.
        /// </summary>
        public override string UpdateManualLoginRequiredByLogin
        {
            get
            {
                return
@"UPDATE ""User""
              SET ""manual_login_required"" = @manualLoginRequired
              WHERE ""login"" = @login";
            }
        }
        #endregion
    }
}
