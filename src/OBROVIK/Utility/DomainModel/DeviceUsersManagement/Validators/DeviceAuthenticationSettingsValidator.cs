/*
 * Checks device authentication settings and returns the first error message found, or null when
 * every check passes. The checks run in order: the main port, then the LDAP port, the LDAP search
 * timeout and the e-mail length under NetworkUserProperties. It stops at the first failure, so
 * only one message is reported even when several values are wrong.
 */
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Authentication;

namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Validators
{
    public sealed class DeviceAuthenticationSettingsValidator
    {
        private const int PortNumberMin = 1;
        private const int PortNumberMax = 65535;
        private const int SearchTimeoutMin = 5;
        private const int SearchTimeoutMax = 255;
        private const int EmailMaxLenth = 32;

        /// <summary>
        /// A null model, null NetworkUserProperties or unset optional values all count as valid;
        /// only values that are present are checked.
        /// </summary>
        internal static string IsValid(DeviceAuthenticationSettings model)
        {
            if (model != null)
            {
                if (model.PortNumber.HasValue)
                {
                    // Port 0 or 70000 fails, while 1 and 65535 pass because both bounds are
                    // inclusive.
                    if (!BasicHelper.InRange(model.PortNumber.Value, PortNumberMin, PortNumberMax))
                    {
                        return string.Format("Port number is out of range ({0}, {1}).", PortNumberMin, PortNumberMax);
                    }
                }
                if (model.NetworkUserProperties != null)
                {
                    if (model.NetworkUserProperties.LDAPPortNumber.HasValue)
                    {
                        if (!BasicHelper.InRange(model.NetworkUserProperties.LDAPPortNumber.Value, PortNumberMin, PortNumberMax))
                        {
                            return string.Format("LDAP Port number is out of range ({0}, {1}).", PortNumberMin, PortNumberMax);
                        }
                    }
                    if (model.NetworkUserProperties.SearchTimeout.HasValue)
                    {
                        // A timeout of 4 fails and 5 passes, against the inclusive range 5 to 255.
                        if (!BasicHelper.InRange(model.NetworkUserProperties.SearchTimeout.Value, SearchTimeoutMin, SearchTimeoutMax))
                        {
                            return string.Format("LDAP search timeout is out of range ({0}, {1}).", SearchTimeoutMin, SearchTimeoutMax);
                        }
                    }
                    // A null or empty address passes, and a 33-character address fails against the
                    // 32 limit; length is the only e-mail check.
                    if ((!string.IsNullOrEmpty(model.NetworkUserProperties.EmailAddress)) && model.NetworkUserProperties.EmailAddress.Length > EmailMaxLenth)
                    {
                        return string.Format("Invalid e-mail address, length greated than {0} characters.", EmailMaxLenth);
                    }
                }
            }
            return null;
        }
    }
}
