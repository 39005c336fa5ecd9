/*
 * Holds the logins of the users to export; unlike ExportUsersParams, it has no data contract and
 * no language.
 */
namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users.ImportExport
{
    using System.Collections.Generic;

    public class ExportDeviceUserModel
    {
        /// <summary>
        /// User logins
        /// </summary>
        public List<string> Logins { get; set; }
    }
}
