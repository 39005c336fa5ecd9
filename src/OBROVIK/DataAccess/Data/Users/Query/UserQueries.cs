/*
 * Holds the SQL text for every read and write the user data layer makes against the User table,
 * and against Tasks when users are deleted. Rows with "type" = 1 are the ones the AddObrovikUser
 * statements create, and rows with "type" = 2 come from the AddDomainUser statements, so most
 * selects filter on one of these. Where MS SQL and Firebird syntax differ, there is one constant
 * per dialect, with the suffix naming the dialect. Every value comes in through named parameters
 * such as @userId, @login and @userIds, which the caller binds. Locking, failed-login counting and
 * password restore are each a small set of statements that update the same columns.
 */
namespace OBROVIK.DataAccess.Data.Users.Query
{
    internal static class UserQueries
    {
        #region Common

        /// <summary>
        /// Selects every column and only type 1 rows, so users created by the AddDomainUser
        /// statements never appear here.
        /// </summary>
        internal const string SelectAllObrovikUsers =
            @"SELECT *
              FROM ""User""
              WHERE ""type"" = 1";

        internal const string SelectObrovikUserLogins =
            @"SELECT ""login""
              FROM ""User""
              WHERE ""type"" = 1";

        /// <summary>
        /// Has no type filter, so it matches a user of either type by id.
        /// </summary>
        internal const string SelectUserById =
            @"SELECT *
              FROM ""User""
              WHERE ""user_id"" = @userId";

        internal const string SelectObrovikUserLoginsIds =
            @"SELECT
                 ""user_id""
                ,""login""
              FROM ""User""
              WHERE ""user_id"" IN (@userIds) AND ""type"" = 1";

        internal const string SelectObrovikUserByLogin =
            @"SELECT *
              FROM ""User""
              WHERE ""login"" = @login AND ""type"" = 1";

        internal const string IsObrovikUserExist =
            @"SELECT ""login""
              FROM ""User""
              WHERE ""login"" = @login AND ""type"" = 1";

        #endregion

        #region Delete

        /// <summary>
        /// The Tasks update must run first because its subquery reads logins from the User rows
        /// that the DELETE then removes. In the other order, no created_by value would match, and
        /// tasks would keep pointing at deleted logins.
        /// </summary>
        internal const string DeleteUsersByIdsMsSql =
            @"UPDATE ""Tasks"" 
              SET ""created_by"" = 'admin' 
              WHERE ""created_by"" IN
                (SELECT ""login""
                 FROM ""User""
                 WHERE ""user_id"" IN (@userIds));

              DELETE FROM  ""User"" WHERE ""user_id"" IN (@userIds);";

        internal const string DeleteUsersByIdsFirebird =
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

        #endregion

        #region Insert

        /// <summary>
        /// OUTPUT INSERTED returns the generated user_id as the statement's result row. All three
        /// date columns get the same CURRENT_TIMESTAMP, and type is fixed to 1.
        /// </summary>
        internal const string AddObrovikUserMsSql =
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

        /// <summary>
        /// Inserts the same columns as the MS SQL version, but Firebird hands back the new user_id
        /// through RETURNING instead of OUTPUT.
        /// </summary>
        internal const string AddObrovikUserFirebird =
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

        #endregion

        #region Update

        internal const string UpdateUser =
            @"UPDATE ""User""
              SET
                 ""password_hash"" = @password
                ,""email_address"" = @email
                ,""update_date"" = CURRENT_TIMESTAMP
                ,""user_role"" = @userRole
                ,""login"" = @login
                ,""password_expiration"" = @passwordExpiration
              WHERE ""user_id"" = @userId";

        #endregion

        #region Common by login

        /// <summary>
        /// Returns the hash and the id in one row, so a login check can verify the password and
        /// then run UpdateOnLogin by id without a second lookup.
        /// </summary>
        internal const string SelectHashPasswordUser =
            @"SELECT
                 ""password_hash""
                ,""user_id""
              FROM ""User""
              WHERE ""login"" = @login AND ""type"" = 1";

        internal const string SelectPasswordHashByUserId =
            @"SELECT ""password_hash""
              FROM ""User""
              WHERE ""user_id"" = @userId";

        /// <summary>
        /// A successful login resets access_failed_count to 0, which restarts the chain that
        /// IncrementFailedLoginAttemptsCounter builds up.
        /// </summary>
        internal const string UpdateOnLogin =
            @"UPDATE ""User""
              SET 
                 ""last_login_date"" = CURRENT_TIMESTAMP
                ,""access_failed_count"" = 0
                ,""password_change_reason"" = @passwordChangeReason
              WHERE ""user_id"" = @userId";

        /// <summary>
        /// Does the same as UpdateOnLogin but leaves password_change_reason untouched.
        /// </summary>
        internal const string UpdateLoginDate =
            @"UPDATE ""User""
              SET
                 ""last_login_date"" = CURRENT_TIMESTAMP
                ,""access_failed_count"" = 0
              WHERE ""user_id"" = @userId";

        #endregion

        #region Lock/unlock user

        /// <summary>
        /// The count is aliased as user_count, so a reader can fetch it by that column name.
        /// </summary>
        internal const string GetObrovikUserCount =
            @"SELECT COUNT(*) AS ""user_count""
              FROM ""User""
              WHERE ""type"" = 1";

        /// <summary>
        /// Sets only is_locked; temp_lock_until keeps its value until UnlockUser clears it.
        /// </summary>
        internal const string LockUserPermanently =
            @"UPDATE ""User""
              SET
                 ""is_locked"" = 1
                ,""update_date"" = CURRENT_TIMESTAMP
              WHERE ""user_id"" = @userId";

        /// <summary>
        /// Sets the lock deadline and zeroes access_failed_count in the same statement, so counting
        /// starts over once the temporary lock ends.
        /// </summary>
        internal const string LockUserTemporarilyAndCleanFailedLoginsChain =
            @"UPDATE ""User""
              SET
                 ""temp_lock_until"" = @tempLockUntil
                ,""access_failed_count"" = 0
                ,""update_date"" = CURRENT_TIMESTAMP
              WHERE ""user_id"" = @userId";

        /// <summary>
        /// Clears both the permanent flag and the temporary deadline, so one call undoes either
        /// kind of lock.
        /// </summary>
        internal const string UnlockUser =
            @"UPDATE ""User""
              SET
                 ""is_locked"" = 0
                ,""temp_lock_until"" = NULL
                ,""update_date"" = CURRENT_TIMESTAMP
              WHERE ""user_id"" = @userId";

        internal const string UnlockUsers =
            @"UPDATE ""User""
              SET
                 ""is_locked"" = 0
                ,""temp_lock_until"" = NULL
                ,""update_date"" = CURRENT_TIMESTAMP
              WHERE ""user_id"" IN (@userIds)";

        #endregion

        #region Failed logins

        /// <summary>
        /// The increment happens inside the database, so the statement itself does not read the
        /// counter first. Under standard SQL, a NULL count stays NULL after + 1.
        /// </summary>
        internal const string IncrementFailedLoginAttemptsCounter =
            @"UPDATE ""User""
              SET
                 ""access_failed_count"" = ""access_failed_count"" + 1
                ,""update_date"" = CURRENT_TIMESTAMP
              WHERE ""user_id"" = @userId";

        /// <summary>
        /// Reads the counter separately from the increment, so the value seen here reflects
        /// whatever updates have completed by then.
        /// </summary>
        internal const string GetAccessFailedCount =
            @"SELECT ""access_failed_count""
              FROM ""User""
              WHERE ""user_id"" = @userId";

        #endregion

        #region Restore password

        /// <summary>
        /// Finds the user by login with no type filter and stores both the restore id and its
        /// active time in that user's row.
        /// </summary>
        internal const string UpdateRestorePasswordUuid =
            @"UPDATE ""User""
              SET
                 ""restore_uuid"" = @uuid,
                 ""uuid_active_time"" = @linkActiveTime
              WHERE ""login"" = @login";

        /// <summary>
        /// Returns the stored time as it is; this query makes no comparison against the current
        /// time.
        /// </summary>
        internal const string IsRestoreLinkActive =
            @"SELECT ""uuid_active_time""
              FROM ""User""
              WHERE ""restore_uuid"" = @restoreUuid";

        internal const string GetUserLoginByResetPasswordUuid =
            @"SELECT ""login""
              FROM ""User""
              WHERE ""restore_uuid"" = @restoreUuid";

        /// <summary>
        /// Finds the user by restore_uuid and, besides storing the new hash, moves uuid_active_time
        /// to the current time, so a later IsRestoreLinkActive read returns this moment instead of
        /// the earlier value.
        /// </summary>
        internal const string SetNewPassword =
            @"UPDATE ""User""
              SET
                 ""password_hash"" = @password
                ,""password_expiration"" = @passwordExpiration
                ,""update_date"" = CURRENT_TIMESTAMP
                ,""uuid_active_time"" = CURRENT_TIMESTAMP
                ,""last_login_date"" = CURRENT_TIMESTAMP
              WHERE ""restore_uuid"" = @uuid";

        #endregion

        #region Change Password

        /// <summary>
        /// Uses the same restore_uuid lookup as IsRestoreLinkActive, but returns the current hash
        /// so the new password can be compared with it before SetNewPassword runs.
        /// </summary>
        internal const string GetOldPasswordForReset =
            @"SELECT ""password_hash""
              FROM ""User""
              WHERE ""restore_uuid"" = @restoreUuid";

        #endregion

        #region Domain user

        /// <summary>
        /// Finds a domain user by sid, limited to type 2 rows.
        /// </summary>
        internal const string SelectDomainUserIdBySid =
            @"SELECT ""user_id""
              FROM ""User""
              WHERE ""sid"" = @sid AND ""type"" = 2";

        /// <summary>
        /// Creates a type 2 row keyed by sid, with password_hash stored as an empty string literal,
        /// and returns the new user_id through OUTPUT INSERTED.
        /// </summary>
        internal const string AddDomainUserMsSql =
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

        /// <summary>
        /// Inserts the same row as the MS SQL version, but the id comes back through RETURNING.
        /// </summary>
        internal const string AddDomainUserFirebird =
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

        /// <summary>
        /// Unlike UpdateUser, this changes neither the password columns nor update_date; it also
        /// rewrites sid.
        /// </summary>
        internal const string UpdateDomainUser =
            @"UPDATE ""User""
              SET
                 ""email_address"" = @email
                ,""user_role"" = @userRole
                ,""login"" = @login
                ,""sid"" = @sid
              WHERE ""user_id"" = @userId";

        /// <summary>
        /// Returns the id and sid of every domain user, so the caller can match them against sids
        /// from another source in one pass.
        /// </summary>
        internal const string SelectDomainUserSids =
            @"SELECT
                 ""user_id""
                ,""sid""
              FROM ""User""
              WHERE ""type"" = 2";

        #endregion

        #region Email

        /// <summary>
        /// Has no type filter and matches a login of either type.
        /// </summary>
        internal const string SelectUserEmailByLogin =
            @"SELECT ""email_address""
              FROM ""User""
              WHERE ""login"" = @login";

        #endregion
    }
}
