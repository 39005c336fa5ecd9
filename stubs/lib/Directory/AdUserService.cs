// Stand-in for the directory (Active Directory / LDAP) sign-in server, which is an outside server not
// available here. It knows only the accounts listed in conf/directory-users.json (none when the file is
// absent), checks the password against the hash stored there (PasswordHelper.CreateHash), and maps the
// account's groups to a role through the adGroups setting of the profile. Any other sign-in is refused.
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace OBROVIK.Utility.Common.Authentication
{
    public interface IAdUserService
    {
        /// <summary>
        /// Throws when the account is unknown or the password is wrong, and AdUserRoleException when
        /// none of the account's groups maps to a role.
        /// </summary>
        DomainUserInfo GetDomainUserInfo(string domainName, string userName, string password);
    }

    public class AdUserRoleException : Exception
    {
        public AdUserRoleException(string message) : base(message)
        {
        }
    }

    public class AdUserService : IAdUserService
    {
        private static readonly string DirectoryFilePath = Path.Combine("conf", "directory-users.json");
        private readonly IOptions<AppSettings> _appSettings;

        public AdUserService(IOptions<AppSettings> appSettings)
        {
            _appSettings = appSettings;
        }

        public DomainUserInfo GetDomainUserInfo(string domainName, string userName, string password)
        {
            var account = ReadAccounts().FirstOrDefault(a =>
                string.Equals(a.Domain, domainName, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(a.UserName, userName, StringComparison.OrdinalIgnoreCase));
            if (account == null || string.IsNullOrEmpty(account.PasswordHash) || !PasswordHelper.ValidatePassword(password ?? string.Empty, account.PasswordHash))
            {
                throw new UnauthorizedAccessException($"The directory refused the sign-in of '{domainName}\\{userName}'");
            }

            return new DomainUserInfo
            {
                Sid = account.Sid,
                UserName = account.UserName,
                Email = account.Email,
                Role = GetRole(account.Groups ?? new List<string>())
            };
        }

        private UserRoles GetRole(List<string> groups)
        {
            var adGroups = _appSettings?.Value?.AdGroups;
            bool IsMember(string group) => !string.IsNullOrEmpty(group) && groups.Contains(group, StringComparer.OrdinalIgnoreCase);
            if (adGroups != null && IsMember(adGroups.AdminGroup)) return UserRoles.Admin;
            if (adGroups != null && IsMember(adGroups.UserGroup)) return UserRoles.User;
            if (adGroups != null && IsMember(adGroups.ReadonlyGroup)) return UserRoles.ReadOnly;
            throw new AdUserRoleException("None of the account's groups is mapped to a role");
        }

        private static List<DirectoryAccount> ReadAccounts()
        {
            if (!File.Exists(DirectoryFilePath))
            {
                return new List<DirectoryAccount>();
            }

            return JsonConvert.DeserializeObject<List<DirectoryAccount>>(File.ReadAllText(DirectoryFilePath)) ?? new List<DirectoryAccount>();
        }

        private class DirectoryAccount
        {
            public string Domain { get; set; }
            public string UserName { get; set; }
            public string PasswordHash { get; set; }
            public string Sid { get; set; }
            public string Email { get; set; }
            public List<string> Groups { get; set; }
        }
    }
}
