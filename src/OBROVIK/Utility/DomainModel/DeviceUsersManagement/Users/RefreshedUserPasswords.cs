namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users
{
    using System.Collections.Generic;

    /// <summary>
    /// Format of Users Key Pair uses
    /// </summary>
    public class RefreshedUserPasswords
    {
        /// <summary>
        /// Both maps stay null until assigned, so check them before enumerating.
        /// </summary>
        public Dictionary<string, string> Users { get; set; }
        public Dictionary<int, string> SimpleKeys { get; set; }
    }
}
