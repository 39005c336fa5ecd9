/*
 * Holds one POP3 reception account as optional settings, compares two accounts value by value, and
 * tells its base class which properties to save. Init puts ten properties in savePropertiesNames
 * and only Password in savePropertiesNamesWithPasswordProtector. A password change still counts in
 * Equals, but it is saved through the separate list.
 */
namespace OBROVIK.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// One POP3 user of the device's e-mail reception. Property names are the PascalCase forms of
    /// the POP3_USER_ENTRY members (Pop3UsersConvertor maps them by name); a null value is a
    /// setting left out. Equality is field by field and ordinal.
    /// </summary>
    public class POP3User : BaseDeviceControllerType
    {
        public string EnableMode { get; set; }
        public string ServerName { get; set; }
        public int? PortNumber { get; set; }
        public int? Timeout { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ApopMode { get; set; }
        public string PopsProtocolMode { get; set; }
        public string CoverPageMode { get; set; }
        public string DeleteEmailAfterRetrieval { get; set; }
        public int? EmailSizeLimit { get; set; }

        public override bool Equals(object obj)
        {
            // The as cast gives null for null or for any object that is not a POP3User, so those
            // compare false, while a subclass instance is accepted. Two null strings or two null
            // ints compare equal, so two entries with nothing set match.
            var other = obj as POP3User;
            return other != null
                && other.EnableMode == EnableMode
                && other.ServerName == ServerName
                && other.PortNumber == PortNumber
                && other.Timeout == Timeout
                && other.UserName == UserName
                && other.Password == Password
                && other.ApopMode == ApopMode
                && other.PopsProtocolMode == PopsProtocolMode
                && other.CoverPageMode == CoverPageMode
                && other.DeleteEmailAfterRetrieval == DeleteEmailAfterRetrieval
                && other.EmailSizeLimit == EmailSizeLimit;
        }

        protected override void Init()
        {
            savePropertiesNames.Add("EnableMode");
            savePropertiesNames.Add("ServerName");
            savePropertiesNames.Add("PortNumber");
            savePropertiesNames.Add("Timeout");
            savePropertiesNames.Add("UserName");
            savePropertiesNames.Add("ApopMode");
            savePropertiesNames.Add("PopsProtocolMode");
            savePropertiesNames.Add("CoverPageMode");
            savePropertiesNames.Add("DeleteEmailAfterRetrieval");
            savePropertiesNames.Add("EmailSizeLimit");
            // Password is left out of the plain list above and goes only into the
            // password-protector list.
            savePropertiesNamesWithPasswordProtector.Add("Password");
        }
    }
}
