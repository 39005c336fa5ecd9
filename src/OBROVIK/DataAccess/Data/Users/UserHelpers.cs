/*
 * Builds the named parameter sets that user-related SQL statements are run with. Each method wraps
 * caller values through dbController.CreateParameter, so the names chosen here must match the
 * placeholders in whichever statement receives the array. There is no shared state: every call
 * builds a new array or list object, and callers pick the builder that fits the statement they
 * run. The two id-list builders hand boxed ids, the "@userIds" placeholder and the query text to
 * BaseDbParamsHelper. The delete variant switches to a Firebird-specific helper for internal or
 * Firebird databases.
 */
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.Utility.DomainModel.Auth.Enums;
using OBROVIK.Utility.DomainModel.Users;
using System;
using System.Collections.Generic;
using System.Data;

namespace OBROVIK.DataAccess.Data.Users
{
    public static class UserHelpers
    {
        /// <summary>
        /// The parameter names here must match the placeholders in the insert statement. A new user
        /// is always created with PasswordChangeReason.InitialLogin, whatever the User holds.
        /// </summary>
        public static IDbDataParameter[] CreateUserDbParams(IDbController dbController, User user)
        {
            var result = new[]
            {
                dbController.CreateParameter("firstName", user.FirstName),
                dbController.CreateParameter("lastName", user.LastName),
                dbController.CreateParameter("password", user.Pass),
                dbController.CreateParameter("email", user.EmailAddress),
                dbController.CreateParameter("phone", user.PhoneNumber),
                dbController.CreateParameter("mobile", user.MobileNumber),
                dbController.CreateParameter("company", user.OrganizationName),
                dbController.CreateParameter("lang", user.Language),
                dbController.CreateParameter("description", user.Description),
                dbController.CreateParameter("timeZone", user.TimeZone),
                dbController.CreateParameter("login", user.Login),
                dbController.CreateParameter("userRole", user.Role),
                dbController.CreateParameter("isLocked", user.IsUserLocked),
                dbController.CreateParameter("passwordExpiration", user.PasswordExpiration),
                dbController.CreateParameter("passwordChangeReason", PasswordChangeReason.InitialLogin)
            };

            return result;
        }

        /// <summary>
        /// Carries only password, email, login, role and expiration, and no userId. Names, phone
        /// numbers, language, description, time zone and lock state are absent, so an update
        /// statement used with this array can only bind these five placeholders.
        /// </summary>
        public static IDbDataParameter[] UpdateUserDbParams(IDbController dbController, User user)
        {
            var result = new[]
            {
                dbController.CreateParameter("password", user.Pass),
                dbController.CreateParameter("email", user.EmailAddress),
                dbController.CreateParameter("login", user.Login),
                dbController.CreateParameter("userRole", user.Role),
                dbController.CreateParameter("passwordExpiration", user.PasswordExpiration)
            };

            return result;
        }
        
        /// <summary>
        /// The lock end time is bound exactly as given. Any offset from the current time has to be
        /// computed by the caller before this is called.
        /// </summary>
        public static IDbDataParameter[] CreateUserParamsForTempLock(IDbController dbController, int userId, DateTime lockUntilTime)
        {
            var result = new[]
           {
                dbController.CreateParameter("userId", userId),
                dbController.CreateParameter("tempLockUntil", lockUntilTime)
            };

            return result;
        }

        /// <summary>
        /// A single-value set, reused wherever a statement needs only the user's id.
        /// </summary>
        public static IDbDataParameter[] CreateUserIdDbParams(IDbController dbController, int userId)
        {
            var result = new[]
            {
                dbController.CreateParameter("userId", userId)
            };

            return result;
        }

        /// <summary>
        /// On sign-in the change reason is always set to PasswordChangeReason.None.
        /// </summary>
        public static IDbDataParameter[] CreateUpdateOnLoginParams(IDbController dbController, int userId)
        {
            // Only the reason is written here. Other sign-in bookkeeping, such as the
            // failed-access count, is bound through separate builders.
            var result = new[]
            {
                dbController.CreateParameter("userId", userId),
                dbController.CreateParameter("passwordChangeReason", PasswordChangeReason.None)
             };

            return result;
        }

        public static DbController.Models.IDbDataParameterForList CreateUserIdsDbParams(IDbController dbController,
                                                                                        int[] userIds,
                                                                                        string query)
        {
            // CreateListParams takes object[], so each int is copied and boxed. For example, ids
            // {3, 7} become object[] {3, 7} with the same order and length.
            object[] userIdParams = new object[userIds.Length];
            for (int i = 0; i < userIds.Length; i++)
            {
                userIdParams[i] = userIds[i];
            }

            // Unlike the bare names given to CreateParameter, the list placeholder is passed with
            // its "@" prefix. The query goes along with it so the helper has the statement text
            // that contains that placeholder.
            var result = BaseDbParamsHelper.CreateListParams(dbController,
                                                             userIdParams,
                                                            "@userIds",
                                                             query);

            return result;
        }

        public static DbController.Models.IDbDataParameterForList CreateUserIdsDbParamsForDelete(IDbController dbController,
                                                                                                 int[] userIds,
                                                                                                 string query,
                                                                                                 Utility.DomainModel.SystemConfiguration.DatabaseSettings settings)
        {
            // Either condition alone selects the Firebird path. An INTERNAL database takes it
            // whatever its name, and a database named FIREBIRD takes it whatever its type.
            if (settings.DatabaseType == Utility.DomainModel.SystemConfiguration.Enums.DatabaseType.INTERNAL ||
                Utility.DomainModel.SystemConfiguration.Enums.DatabaseName.FIREBIRD == settings.DatabaseName)
            {
                // The Firebird helper takes string values, so each id is converted with ToString.
                // For example, {3, 7} becomes {"3", "7"}, and "INTEGER" is passed alongside as the
                // type name for those values.
                string[] userIdParams = new string[userIds.Length];
                for (int i = 0; i < userIds.Length; i++)
                {
                    userIdParams[i] = userIds[i].ToString();
                }

                return BaseDbParamsHelper.CreateListParamsFirebird(dbController,
                                                                   userIdParams,
                                                                  "@userIds",
                                                                   query,
                                                                   "INTEGER");

            }

            // Every other database type and name goes through the same boxing and CreateListParams
            // call that CreateUserIdsDbParams uses.
            object[] userIdParams2 = new object[userIds.Length];
            for (int i = 0; i < userIds.Length; i++)
            {
                userIdParams2[i] = userIds[i];
            }

            var result = BaseDbParamsHelper.CreateListParams(dbController,
                                                             userIdParams2,
                                                            "@userIds",
                                                             query);

            return result;
        }

        /// <summary>
        /// Ties a restore identifier and the time its link stays active to the user found by login.
        /// CreateResetPasswordParams later supplies the same identifier under the name "uuid".
        /// </summary>
        public static IDbDataParameter[] CreateRestorePasswordParams(IDbController dbController, string userLogin, DateTime linkActiveTime, string uuid)
        {
            var result = new[]
            {
                dbController.CreateParameter("uuid", uuid),
                dbController.CreateParameter("linkActiveTime", linkActiveTime),
                dbController.CreateParameter("login", userLogin)
            };

            return result;
        }

        /// <summary>
        /// The row is matched by the restore identifier rather than by user id or login. A null
        /// passwordExpiration is passed through to CreateParameter unchanged.
        /// </summary>
        public static IDbDataParameter[] CreateResetPasswordParams(IDbController dbController, string guid, string password, DateTime? passwordExpiration)
        {
            var result = new[]
            {
                dbController.CreateParameter("password", password),
                dbController.CreateParameter("uuid", guid),
                dbController.CreateParameter("passwordExpiration", passwordExpiration),
            };

            return result;
        }

        public static IDbDataParameter[] CreateUuidParams(IDbController dbController, string guid)
        {
            // This set names the identifier "restoreUuid", while the reset set names it "uuid", so
            // each only fits a statement written with the matching placeholder.
            var result = new[]
            {
                dbController.CreateParameter("restoreUuid", guid),
            };

            return result;
        }

        /// <summary>
        /// The count is bound as supplied. Incrementing it or resetting it to zero is left to the
        /// caller.
        /// </summary>
        public static IDbDataParameter[] CreateAccessFailedCountParams(IDbController dbController, int userId, int accessFailedCount)
        {
            var result = new[]
           {
                dbController.CreateParameter("userId", userId),
                dbController.CreateParameter("accessFailedCount", accessFailedCount)
            };

            return result;
        }

        public static IDbDataParameter[] CreateLoginDbParams(IDbController dbController, string login)
        {
            var result = new[]
            {
               dbController.CreateParameter("login", login)
            };

            return result;
        }

        /// <summary>
        /// Maps the domain account's UserName onto the same "login" name the local-user builders
        /// use, next to its sid, role and email.
        /// </summary>
        public static IDbDataParameter[] CreateAddDomainUserDbParams(IDbController dbController, DomainUserInfo domainUser)
        {
            var result = new[]
            {
               dbController.CreateParameter("login", domainUser.UserName),
               dbController.CreateParameter("sid", domainUser.Sid),
               dbController.CreateParameter("userRole", domainUser.Role),
               dbController.CreateParameter("email", domainUser.Email)
            };

            return result;
        }

        public static IDbDataParameter[] CreateUpdateDomainUserDbParams(IDbController dbController, int userId, DomainUserInfo domainUser)
        {
            // userId is placed first, and the four add parameters are appended after it, giving
            // five in total. Reusing the add builder keeps the login, sid, role and email names
            // identical between insert and update.
            var arrParams = new List<IDbDataParameter>
            {
                dbController.CreateParameter("userId", userId),
            };

            arrParams.AddRange(CreateAddDomainUserDbParams(dbController, domainUser));

            return arrParams.ToArray();
        }

        /// <summary>
        /// A single-value set for statements that find a domain user by sid instead of by id or
        /// login.
        /// </summary>
        public static IDbDataParameter[] CreateDomainUserSidDbParams(IDbController dbController, string sid)
        {
            var result = new[]
            {
               dbController.CreateParameter("sid", sid)
            };

            return result;
        }
    }
}
