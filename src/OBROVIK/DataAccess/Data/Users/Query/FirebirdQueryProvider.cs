/*
 * Supplies the Firebird SQL text for each account statement that QueryProvider declares, one
 * string per property, against a "User" table (and "Tasks" when deleting). Callers read a
 * property, bind the @-named parameters themselves and run the text; nothing here opens
 * connections or keeps state. Rows carry a type column: CreateNew writes 1, and AddDomainUser
 * writes 2 along with a sid. Many lookups filter on one of those values, so the query a caller
 * picks decides which kind of account it can see. Several statements share the failed-login
 * column: IncrementFailedLoginAttemptsCounter raises access_failed_count, GetAccessFailedCount
 * reads it, and the temporary lock and the two login updates reset it to 0.
 */
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Users.Query
{
    /// <summary>
    /// Each getter returns a fixed string literal, so reading a property has no side effects and
    /// can be repeated. Identifiers are double-quoted, which in Firebird makes them case-sensitive
    /// and lets User serve as a table name.
    /// </summary>
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        #region Select


        #endregion

        #region Insert

        public override string CreateNew
        {
            get
			{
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
                ,1)
              RETURNING ""user_id"";";
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// Stores a reset token and its active time on the row whose login matches. The match has
        /// no type filter, so a type 2 row with that login is updated too. IsRestoreLinkActive,
        /// GetUserLoginByResetPasswordUuid, GetOldPasswordForReset and SetNewPassword later find
        /// the row by this token.
        /// </summary>
        public override string UpdateRestorePasswordUUID
        {
            get
            {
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
        /// Runs both statements as one Firebird EXECUTE BLOCK. The Tasks update must come first,
        /// because its subquery reads the logins of the users being removed. Once the DELETE has
        /// run those logins are gone, and the tasks would keep created_by values that no user has.
        /// Tasks that match end up attributed to 'admin'.
        /// </summary>
        public override string DeleteUsersByIds
        {
            get
            {
                return 
@"EXECUTE BLOCK (@userIds)
              AS
              BEGIN
                  UPDATE ""Tasks"" 
                  SET ""created_by"" = 'admin' 
                  WHERE ""created_by"" IN
                    (SELECT ""login""
                     FROM ""User""
                     WHERE ""user_id"" IN (:userIds));

                  DELETE FROM  ""User"" WHERE ""user_id"" IN (:userIds);
              END";
            }
        }

        #endregion

        #region Custom

        /// <summary>
        /// Returns the counter that IncrementFailedLoginAttemptsCounter raises, for an account of
        /// any type. An unknown id gives an empty result rather than 0.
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
        /// Counts type 1 rows only and returns the count in a single row under the alias
        /// user_count.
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
        /// Adds 1 inside the statement, so the caller needs no earlier read. Example: a count of 2
        /// becomes 3. No limit is checked here.
        /// </summary>
        public override string IncrementFailedLoginAttemptsCounter
        {
            get
            {
                return 
@"UPDATE ""User""
              SET
                 ""access_failed_count"" = ""access_failed_count"" + 1
                ,""update_date"" = CURRENT_TIMESTAMP
              WHERE ""user_id"" = @userId";
            }
        }

        /// <summary>
        /// Returns the login itself when a type 1 row has it and an empty result otherwise, so
        /// callers test whether a row came back, not its value.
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
        /// Returns every column, so the shape of the result follows the table definition.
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
        /// Returns the stored hash together with user_id, so one query yields both the value to
        /// compare and the key that the failed-login and login-date statements take. A type 2 login
        /// yields no row here.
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
        /// Unlike SelectHashPasswordUser, this has no type filter and finds the hash for either
        /// type.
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
        /// No type filter, so it returns a row of either type.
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
        /// Sets the permanent flag but leaves temp_lock_until and access_failed_count unchanged.
        /// Among these statements, only UnlockUser and UnlockUsers set it back to 0.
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
        /// Writes the lock end time and resets the failure count in the same update, so the next
        /// failed attempt counts from 1 again. Example: at a count of 5 this writes 0, and one more
        /// failure makes it 1. Only UnlockUser and UnlockUsers clear temp_lock_until.
        /// </summary>
        public override string LockUserTemporarilyAndCleanFailedLoginsChain
        {
            get
            {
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
        /// Clears both kinds of lock at once but leaves access_failed_count unchanged, so a user
        /// unlocked partway through a chain keeps the failures already counted.
        /// </summary>
        public override string UnlockUser
        {
            get
            {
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

        public override string UpdateOnLogin
        {
            get
            {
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
        /// Works like UpdateOnLogin but does not write password_change_reason, so the stored reason
        /// is kept.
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

        public override string UpdateUser
        {
            get
            {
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
        /// Returns the stored active time for a token and leaves the comparison with the current
        /// time to the caller. An unknown token gives no row.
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
        /// Finds the row by token, not by id. Besides writing the new hash and expiry, it sets
        /// uuid_active_time to the reset moment, which replaces the value UpdateRestorePasswordUUID
        /// stored. It also records the reset as the last login. restore_uuid is left in place.
        /// </summary>
        public override string SetNewPassword
        {
            get
            {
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
        /// Returns the old hash only if it runs before SetNewPassword. Both statements key on the
        /// same token, so a call made afterwards returns the new hash.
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
        /// Finds a type 2 row by its sid. A type 1 row never matches.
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
        /// Inserts a type 2 account with its sid and returns the generated user_id. Names, phone
        /// numbers, the lock and the expiry columns are not listed, so they take their column
        /// defaults or NULL.
        /// </summary>
        public override string AddDomainUser
        {
            get
            {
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
              VALUES
                (''
                ,@email
                ,CURRENT_TIMESTAMP
                ,CURRENT_TIMESTAMP
                ,CURRENT_TIMESTAMP
                ,@login
                ,@userRole
                ,2
                ,@sid)
              RETURNING ""user_id"";";
            }
        }

        /// <summary>
        /// Rewrites four columns by id with no type filter. Unlike UpdateUser, it leaves
        /// update_date unchanged.
        /// </summary>
        public override string UpdateDomainUser
        {
            get
            {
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
        /// Takes no parameters and returns the id and sid of every type 2 row.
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
        /// No type filter. An unknown login yields no row.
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
        /// Reads the flag by login with no type filter. UpdateManualLoginRequiredByLogin writes the
        /// same rows.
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
