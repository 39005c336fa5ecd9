/*
 * Holds a user's SID, name, role and email; ToString renders name, role and SID but leaves Email
 * out.
 */
using OBROVIK.Utility.DomainModel.Users.Enums;

namespace OBROVIK.Utility.DomainModel.Users
{
    public class DomainUserInfo
    {
        public string Sid { get; set; }
        public string UserName { get; set; }
        public UserRoles Role { get; set; }
        public string Email { get; set; }

        public override string ToString() => $"Name = '{UserName}'; Role = {Role}; SID = {Sid}";
    }
}
