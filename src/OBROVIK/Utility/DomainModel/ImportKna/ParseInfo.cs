/*
 * Collects what an import parse yields: devices, users, SMTP settings and security settings, all
 * as public fields.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
namespace OBROVIK.Utility.DomainModel.ImportKna
{
    public class ParseInfo
    {
        public List<DeviceImportInfo> Devices;
        public List<User> Users;
        public SmtpServerSettings SmptpSettings;
        public SecuritySettings SecuritySettings;
        public ParseInfo()
        {
            Devices = new List<DeviceImportInfo>();
            Users = new List<User>();
            SecuritySettings = new SecuritySettings();
            // Starts from the default SMTP settings instead of null.
            SmptpSettings = SmtpServerSettings.GetDefaulSettings();
        }
    }
}
