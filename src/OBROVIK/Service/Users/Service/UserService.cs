using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Options;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Users;
using OBROVIK.DataAccess.Data.Users.Models;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Service.Users.Service
{
	using OBROVIK.Utility.Common.Validation;
	using OBROVIK.Utility.DomainModel.Application;

	/// <summary>
	/// Service class that represents logic and communicates with the data access layer.
	/// </summary>
	public class UserService : IUserService
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="userDataAccess">Data access layer.</param>
		public UserService(IUsersDataAccess userDataAccess)
		{
			_dba = userDataAccess;
		}

		/// <summary>
		/// This cache key can be used for all user logins.
		/// </summary>
		private const string EXISTING_USER_LOGINS_CACHE_KEY = "existing-user-logins";

        private static readonly object _lockObj = new object();

        private const int DEFAULT_USER_ID = 1;

        private IUsersDataAccess _dba;

        /// <summary>
        /// Resolved on first use, so the container is not asked for ISystemSecurityService until
        /// CreateUser runs.
        /// </summary>
        Lazy<ISystemSecurityService> _systemSecurityService = IoC.Instance().GetLazy<ISystemSecurityService>();

		/// <summary>
		/// Factory method.
		/// </summary>
		/// <returns>A new instance of the service.</returns>
		public static UserService Create()
		{
			var svc = new UserService(new UsersDataAccess());
			return svc;
		}


        /// <summary>
        /// Validates the password against the policy and creates the user.
        /// </summary>
        public int CreateUser(User user)
        {
            var passwordPolicySettings = _systemSecurityService.Value.GetPasswordPolicySettings();
            var validator = new UserPasswordValidator(user.Pass, passwordPolicySettings);
            // Validation runs before the expiry is set and before the data store is called.
            validator.Validate();
            // With any value not listed here, PasswordExpiration keeps whatever the caller put on
            // the user.
            switch (passwordPolicySettings.PasswordValidityTime)
            {
                case (PasswordValidityTime.OneMonth):
                    user.PasswordExpiration = DateTime.Now.AddMonths(1);
                    break;
                case (PasswordValidityTime.ThreeMonths):
                    user.PasswordExpiration = DateTime.Now.AddMonths(3);
                    break;
                case (PasswordValidityTime.OneYear):
                    user.PasswordExpiration = DateTime.Now.AddYears(1);
                    break;
            }
            return _dba.Create(user);
        }

        /// <summary>
        /// Deletes the given users.
        /// </summary>
        public List<UserBaseInfo> DeleteUsers(int[] userIds)
        {
            return _dba.Delete(userIds);
        }

        
        /// <summary>
        /// Gets a user by id.
        /// </summary>
        public User GetUserById(int userId)
        {
            return _dba.Get(userId);
        }

        /// <summary>
        /// Gets all users.
        /// </summary>
        public IEnumerable<User> GetUsers()
        {
            return _dba.Get();
        }

        /// <summary>
        /// Checks whether the maximum number of users has been reached.
        /// </summary>
        public bool IsMaxUserCountReached()
        {
            return _dba.IsMaxUserCountReached();
        }

        /// <summary>
        /// Checks whether the login is already taken.
        /// </summary>
        public bool IsUserExist(string login, int? userId=null)
        {
            if (userId.HasValue)
            {
                var user = _dba.Get(userId.Value);
                // When editing, keeping one's own login never counts as taken. Only a changed
                // login is looked up as if the user were new. The comparison is case-sensitive.
                if (!login.Equals(user.Login))
                {
                    return IsUserExist(login);
                }
                else
                {
                    return false;
                }
            }
            else  //creating new user
            {
                var user = _dba.Get(login);
                return user!=null;
            } 
        }

        /// <summary>
        /// Unlocks the given users.
        /// </summary>
        public List<UserBaseInfo> UnlockUsers(int[] userIds)
        {
            return _dba.UnlockUsers(userIds);
        }

        /// <summary>
        /// Updates the user; a new password is validated against the policy.
        /// </summary>
        public bool UpdateUser(User user)
        {
            var appSettings = IoC.Instance().Get<IOptions<AppSettings>>();
            var passwordPolicySettings = SystemSecurityService.Create(appSettings.Value.DatabaseSettings, appSettings.Value.ConnectionString).GetPasswordPolicySettings();
            var currentUser = GetUserById(user.UserId);
            // The stored expiry is carried over, so an update without a new password (Pass null)
            // never changes it.
            user.PasswordExpiration = currentUser.PasswordExpiration;
            if (user.Pass != null)
            {
                var validator = new UserPasswordValidator(user.Pass, passwordPolicySettings);
                validator.Validate();
                // The user with id 1 keeps its existing expiry even when its password changes.
                if (user.UserId != DEFAULT_USER_ID)
                {
                    switch (passwordPolicySettings.PasswordValidityTime)
                    {
                        case (PasswordValidityTime.NoExpiration):
                            user.PasswordExpiration = null;
                            break;
                        case (PasswordValidityTime.OneMonth):
                            // AddMonths clamps to the month's last day: 31 January plus one month
                            // gives 28 or 29 February. Expiries are in local time from
                            // DateTime.Now.
                            user.PasswordExpiration = DateTime.Now.AddMonths(1);
                            break;
                        case (PasswordValidityTime.ThreeMonths):
                            user.PasswordExpiration = DateTime.Now.AddMonths(3);
                            break;
                        case (PasswordValidityTime.OneYear):
                            user.PasswordExpiration = DateTime.Now.AddYears(1);
                            break;
                    }
                }
            }
            // Edit returns a count, and only a nonzero count reports success.
            return _dba.Edit(user) != 0;
        }

		/// <summary>
		/// Gets user logins from cache.
		/// </summary>
		/// <param name="memoryCache">In-memory cache.</param>
		public static List<string> GetCachedExistingUserLogins(IMemoryCache memoryCache)
		{
			List<string> cachedExistingUserLogins;
			memoryCache.TryGetValue(EXISTING_USER_LOGINS_CACHE_KEY, out cachedExistingUserLogins);

			if (cachedExistingUserLogins == null)
			{
				// Static method, so it builds its own service through Create rather than using an
				// injected instance.
				var users = Create().GetUsers();

				if (users != null)
				{
					cachedExistingUserLogins = users
						.Select(c => c.Login)
						.ToList();

					if (cachedExistingUserLogins != null && cachedExistingUserLogins.Count > 0)
					{
						// An empty list is never cached, so with no users every call queries
						// again. A non-empty list lives 30 seconds, so a login added in that time
						// is missing until it expires or ClearCachedExistingUserLogins removes it.
						memoryCache.Set(EXISTING_USER_LOGINS_CACHE_KEY, cachedExistingUserLogins, new TimeSpan(0, 0, 30));
					}
				}
			}

			return cachedExistingUserLogins;
		}

		/// <summary>
		/// Clears cache.
		/// </summary>
		/// <param name="memoryCache">In-memory cache.</param>
		public static void ClearCachedExistingUserLogins(IMemoryCache memoryCache)
		{
			memoryCache.Remove(EXISTING_USER_LOGINS_CACHE_KEY);
		}


        /// <summary>
        /// Creates or updates a domain user unless it is already cached.
        /// </summary>
        /// <param name="memoryCache">In-memory cache.</param>
        /// <param name="domainUser">Domain user info.</param>
        public static void SaveOrUpdateDomainUser(IMemoryCache memoryCache,
                                                  DomainUserInfo domainUser)
        {
           Create().AddOrUpdateDomainUser(memoryCache, domainUser);

        }
        private void AddOrUpdateDomainUser(IMemoryCache memoryCache, DomainUserInfo domainUser)
        {
            string userCacheValue;
            // The cache is checked once without the lock so the usual case, a domain user recorded
            // within the last two hours, returns at once without waiting on other callers.
            bool userExistedInCache = memoryCache.TryGetValue(domainUser.Sid+"_domainUser", out userCacheValue);
            if (userExistedInCache)
            {
                //No Changes
                return;
            }
            else
            {
                // The lock is static, so it serializes all instances, including the new one each
                // SaveOrUpdateDomainUser call creates.
                lock (_lockObj)
                {
                    // Checked again under the lock so that when two callers miss at the same time,
                    // only the first writes to the data store and the second finds the entry and
                    // returns.
                    userExistedInCache = memoryCache.TryGetValue(domainUser.Sid + "_domainUser", out userCacheValue);
                    if (userExistedInCache)
                    {
                        //No Changes
                        return;
                    }
                    else
                    {
                        _dba.AddOrUpdateDomainUser(domainUser);
                        // The entry is set only after the data store call returns, so if that call
                        // throws, nothing is cached and the next call tries again. The TimeSpan of
                        // 0 h 120 min 0 s means two hours.
                        memoryCache.Set<string>(domainUser.Sid + "_domainUser", domainUser.UserName, new TimeSpan(0, 120, 0));
                    }
                }
            }
        }
	}
}
