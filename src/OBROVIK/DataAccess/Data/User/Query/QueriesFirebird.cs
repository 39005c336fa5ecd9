/*
 * Holds the User-table SQL with Firebird-style double-quoted identifiers. The "type" column
 * separates users created by InsertUser (1) from domain users created by InsertDomainUser (2),
 * which are matched by sid. Several queries filter on type 1, but SelectUserById,
 * SelectPasswordHashById and SelectEmailByLogin don't. Locking uses is_locked, temp_lock_until and
 * access_failed_count. Password recovery goes through restore_uuid and uuid_active_time.
 */
namespace OBROVIK.DataAccess.Data.User.Query
{
    internal static class QueriesFirebird
    {
        /// <summary>
        /// Lists type 1 users only; domain users (type 2) are excluded.
        /// </summary>
        internal const string SelectAllUsers = @"SELECT *
              FROM ""User""
              WHERE ""type"" = 1";
        internal const string SelectAllUserLogins = @"SELECT ""login""
              FROM ""User""
              WHERE ""type"" = 1";
        internal const string SelectUserById = @"SELECT *
              FROM ""User""
              WHERE ""user_id"" = @userId";


        internal const string SelectUserLoginsByIds = @"SELECT
                 ""user_id""
                ,""login""
              FROM ""User""
              WHERE ""user_id"" IN (@userIds) AND ""type"" = 1";

        /// <summary>
        /// The login match is limited to type 1, so a domain user with the same login isn't
        /// returned.
        /// </summary>
        internal const string SelectUserByLogin = @"SELECT *
              FROM ""User""
              WHERE ""login"" = @login AND ""type"" = 1";

        internal const string SelectLoginByLogin = @"SELECT ""login""
              FROM ""User""
              WHERE ""login"" = @login AND ""type"" = 1";

        /// <summary>
        /// Tasks created by the users being deleted are reassigned to 'admin' first. The UPDATE
        /// must run before the DELETE because its subquery finds their logins in User rows that the
        /// DELETE removes.
        /// </summary>
        internal const string DeleteUsers = @"UPDATE ""Tasks"" 
              SET ""created_by"" = 'admin' 
              WHERE ""created_by"" IN
                (SELECT ""login""
                 FROM ""User""
                 WHERE ""user_id"" IN (@userIds));

              DELETE FROM  ""User"" WHERE ""user_id"" IN (@userIds);";


        internal const string DeleteUsersBlock = @"EXECUTE BLOCK (@userIds)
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

        /// <summary>
        /// Creates a type 1 user with all three dates set to CURRENT_TIMESTAMP. The new user_id
        /// comes back through OUTPUT INSERTED, which is SQL Server syntax; InsertUserReturning gets
        /// it with Firebird's RETURNING.
        /// </summary>
        internal const string InsertUser = @"INSERT INTO ""User""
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
        /// Same columns and values as InsertUser; RETURNING yields the new user_id as a single
        /// value.
        /// </summary>
        internal const string InsertUserReturning = @"INSERT INTO ""User""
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

        /// <summary>
        /// Overwrites password_hash, email, role, login and expiration together, so callers must
        /// pass current values for the fields they keep; names and phone numbers aren't touched.
        /// </summary>
        internal const string UpdateUser = @"UPDATE ""User""
              SET
                 ""password_hash"" = @password
                ,""email_address"" = @email
                ,""update_date"" = CURRENT_TIMESTAMP
                ,""user_role"" = @userRole
                ,""login"" = @login
                ,""password_expiration"" = @passwordExpiration
              WHERE ""user_id"" = @userId";


        /// <summary>
        /// Returns user_id beside the hash, for type 1 users only.
        /// </summary>
        internal const string SelectPasswordHashByLogin = @"SELECT
                 ""password_hash""
                ,""user_id""
              FROM ""User""
              WHERE ""login"" = @login AND ""type"" = 1";

        internal const string SelectPasswordHashById = @"SELECT ""password_hash""
              FROM ""User""
              WHERE ""user_id"" = @userId";


        /// <summary>
        /// Stamps the login time, resets the failure counter to 0 and sets a new password change
        /// reason; UpdateLastLogin does the same without the reason.
        /// </summary>
        internal const string UpdateLastLoginWithPasswordChangeReason = @"UPDATE ""User""
              SET 
                 ""last_login_date"" = CURRENT_TIMESTAMP
                ,""access_failed_count"" = 0
                ,""password_change_reason"" = @passwordChangeReason
              WHERE ""user_id"" = @userId";

        internal const string UpdateLastLogin = @"UPDATE ""User""
              SET
                 ""last_login_date"" = CURRENT_TIMESTAMP
                ,""access_failed_count"" = 0
              WHERE ""user_id"" = @userId";

        /// <summary>
        /// Counts type 1 users only.
        /// </summary>
        internal const string SelectUserCount = @"SELECT COUNT(*) AS ""user_count""
              FROM ""User""
              WHERE ""type"" = 1";


        /// <summary>
        /// Permanent lock via is_locked = 1; TempLockUser instead sets a lock expiry and clears the
        /// failure counter.
        /// </summary>
        internal const string LockUser = @"UPDATE ""User""
              SET
                 ""is_locked"" = 1
                ,""update_date"" = CURRENT_TIMESTAMP
              WHERE ""user_id"" = @userId";


        internal const string TempLockUser = @"UPDATE ""User""
              SET
                 ""temp_lock_until"" = @tempLockUntil
                ,""access_failed_count"" = 0
                ,""update_date"" = CURRENT_TIMESTAMP
              WHERE ""user_id"" = @userId";

        /// <summary>
        /// Clears both the permanent flag and the temporary expiry, so the user is unlocked
        /// whichever lock was set.
        /// </summary>
        internal const string UnlockUser = @"UPDATE ""User""
              SET
                 ""is_locked"" = 0
                ,""temp_lock_until"" = NULL
                ,""update_date"" = CURRENT_TIMESTAMP
              WHERE ""user_id"" = @userId";

        internal const string UnlockUsers = @"UPDATE ""User""
              SET
                 ""is_locked"" = 0
                ,""temp_lock_until"" = NULL
                ,""update_date"" = CURRENT_TIMESTAMP
              WHERE ""user_id"" IN (@userIds)";


        /// <summary>
        /// Increments within the statement rather than writing back a value read earlier;
        /// SelectAccessFailedCount reads the result.
        /// </summary>
        internal const string IncrementAccessFailedCount = @"UPDATE ""User""
              SET
                 ""access_failed_count"" = ""access_failed_count"" + 1
                ,""update_date"" = CURRENT_TIMESTAMP
              WHERE ""user_id"" = @userId";


        internal const string SelectAccessFailedCount = @"SELECT ""access_failed_count""
              FROM ""User""
              WHERE ""user_id"" = @userId";

        /// <summary>
        /// Stores a recovery uuid and its active-time value on the row matched by login;
        /// SelectUuidActiveTime and SelectLoginByRestoreUuid later find that row by the uuid.
        /// </summary>
        internal const string UpdateRestoreUuid = @"UPDATE ""User""
              SET
                 ""restore_uuid"" = @uuid,
                 ""uuid_active_time"" = @linkActiveTime
              WHERE ""login"" = @login";


        internal const string SelectUuidActiveTime = @"SELECT ""uuid_active_time""
              FROM ""User""
              WHERE ""restore_uuid"" = @restoreUuid";


        internal const string SelectLoginByRestoreUuid = @"SELECT ""login""
              FROM ""User""
              WHERE ""restore_uuid"" = @restoreUuid";

        /// <summary>
        /// Sets the new password and expiration, and also moves uuid_active_time and
        /// last_login_date to CURRENT_TIMESTAMP for the row holding that uuid.
        /// </summary>
        internal const string UpdatePasswordByRestoreUuid = @"UPDATE ""User""
              SET
                 ""password_hash"" = @password
                ,""password_expiration"" = @passwordExpiration
                ,""update_date"" = CURRENT_TIMESTAMP
                ,""uuid_active_time"" = CURRENT_TIMESTAMP
                ,""last_login_date"" = CURRENT_TIMESTAMP
              WHERE ""restore_uuid"" = @uuid";


        internal const string SelectPasswordHashByRestoreUuid = @"SELECT ""password_hash""
              FROM ""User""
              WHERE ""restore_uuid"" = @restoreUuid";


        /// <summary>
        /// Domain users are matched by sid and type 2, so a type 1 user never matches.
        /// </summary>
        internal const string SelectDomainUserIdBySid = @"SELECT ""user_id""
              FROM ""User""
              WHERE ""sid"" = @sid AND ""type"" = 2";

        /// <summary>
        /// Creates a domain user (type 2) with an empty password_hash and the sid. Like InsertUser,
        /// it returns the id with OUTPUT INSERTED; InsertDomainUserReturning is the RETURNING form.
        /// </summary>
        internal const string InsertDomainUser = @"INSERT INTO ""User""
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

        internal const string InsertDomainUserReturning = @"INSERT INTO ""User""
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
        /// Updates login and sid along with email and role, leaving password_hash as it is.
        /// </summary>
        internal const string UpdateDomainUser = @"UPDATE ""User""
              SET
                 ""email_address"" = @email
                ,""user_role"" = @userRole
                ,""login"" = @login
                ,""sid"" = @sid
              WHERE ""user_id"" = @userId";


        /// <summary>
        /// Lists the id and sid of domain users only.
        /// </summary>
        internal const string SelectDomainUsers = @"SELECT
                 ""user_id""
                ,""sid""
              FROM ""User""
              WHERE ""type"" = 2";

        /// <summary>
        /// Not filtered by type, so it matches a user of either type with that login.
        /// </summary>
        internal const string SelectEmailByLogin = @"SELECT ""email_address""
              FROM ""User""
              WHERE ""login"" = @login";
    }
}
