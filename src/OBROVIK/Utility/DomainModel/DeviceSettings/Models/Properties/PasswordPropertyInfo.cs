/*
 * Two flags set once in the constructor, both false by default, marking a setting as a password
 * and, separately, as a file password.
 */
namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties
{
    public class PasswordPropertyInfo
    {
        public PasswordPropertyInfo(bool isPassword = false, bool isFilePassword = false)
        {
            IsPassword = isPassword;
            IsFilePassword = isFilePassword;
        }

        public bool IsPassword { get; private set; }

        public bool IsFilePassword { get; private set; }
    }
}
