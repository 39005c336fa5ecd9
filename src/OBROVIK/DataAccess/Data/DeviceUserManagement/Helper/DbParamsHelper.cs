/*
 * Builds the parameter arrays that device-user-management commands send for device ids, network
 * groups, group-authorization settings, authentication settings and domain names. Each method
 * creates its parameters through the given IDbController and puts deviceId first. The parameter
 * names must match the names the command text binds. Group parameters use camelCase names, while
 * the settings parameters use the snake_case column names.
 */
using System.Data;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Enums;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Groups;

namespace OBROVIK.DataAccess.Data.DeviceUserManagement.Helper
{
    internal sealed class DbParamsHelper
    {
        /// <summary>
        /// Single-parameter array for commands filtered only by device.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceIdParams(IDbController dbController, string deviceId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("deviceId", deviceId),
            };
        }

        /// <summary>
        /// Parameters follow the same order as the fields GetNetworkGroup reads. A new
        /// job-authorization field therefore needs a column read there and a parameter here.
        /// </summary>
        internal static IDbDataParameter[] CreateNetworkGroupDbParams(IDbController dbController, string deviceId, NetworkGroup group)
        {
            // GroupId goes back to int, the reverse of the uint cast in NetworkGroupConverter; for
            // example, 42u becomes 42. AccessLevel and the three restriction enums are passed as
            // enum values, and the nine job flags as the values the converter reads.
            // group.JobAuthorizationSettings must be non-null, or building the array throws.
            return new[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("networkGroupId", (int)group.GroupId),
                dbController.CreateParameter("name", group.Name),
                dbController.CreateParameter("accessLevel", group.AccessLevel),
                dbController.CreateParameter("isMonoPrintPermitted", group.JobAuthorizationSettings.IsMonoPrintPermitted),
                dbController.CreateParameter("isColorPrintPermitted", group.JobAuthorizationSettings.IsColorPrintPermitted),
                dbController.CreateParameter("isMonoCopyPermitted", group.JobAuthorizationSettings.IsMonoCopyPermitted),
                dbController.CreateParameter("isSingleColorCopyPermitted", group.JobAuthorizationSettings.IsSingleColorCopyPermitted),
                dbController.CreateParameter("isFullColorCopyPermitted", group.JobAuthorizationSettings.IsFullColorCopyPermitted),
                dbController.CreateParameter("isSendPermitted", group.JobAuthorizationSettings.IsSendPermitted),
                dbController.CreateParameter("isFaxTxPermitted", group.JobAuthorizationSettings.IsFaxTxPermitted),
                dbController.CreateParameter("isStoringInBoxPermitted", group.JobAuthorizationSettings.IsStoringInBoxPermitted),
                dbController.CreateParameter("isStoringInMemoryPermitted", group.JobAuthorizationSettings.IsStoringInMemoryPermitted),
                dbController.CreateParameter("duplexRestriction", group.JobAuthorizationSettings.DuplexRestriction),
                dbController.CreateParameter("combineRestriction", group.JobAuthorizationSettings.CombineRestriction),
                dbController.CreateParameter("ecoPrintRestriction", group.JobAuthorizationSettings.EcoPrintRestriction),
            };
        }

        internal static IDbDataParameter[] CreateNetworkGroupSettingsDbParams(IDbController dbController, string deviceId,
            bool? isGroupEnabled)
        {
            // A null isGroupEnabled is passed on as null rather than defaulted to false.
            return new[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("enable_group_authorization", isGroupEnabled),
            };
        }

        /// <summary>
        /// Writes back the fields that ReadSingleAuthenticationSettingsRow reads, using the same
        /// snake_case column names as parameter names.
        /// </summary>
        internal static IDbDataParameter[] CreateAuthenticationSettingsDbParams(IDbController dbController, string deviceId, Utility.DomainModel.DeviceUsersManagement.Authentication.DeviceAuthenticationSettings settings)
        {
            // PasswordLoginType is the only enum converted explicitly: null stays null, and
            // otherwise its underlying integer is sent. The other enums are passed as enum values.
            // GroupAuthorization, PortNumberAvailable and IsICCardActivated get no parameter here;
            // group authorization has its own array in CreateNetworkGroupSettingsDbParams.
            // settings.NetworkUserProperties is dereferenced without a check, so it must be set.
            return new[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("authentication_type", settings.AuthenticationType),
                dbController.CreateParameter("domain_name", settings.DomainName),
                dbController.CreateParameter("authentication_server_type", settings.ServerType),
                dbController.CreateParameter("server_name", settings.ServerName),
                dbController.CreateParameter("port_number", settings.PortNumber),
                dbController.CreateParameter("permit_unknown_job", settings.PermitUnknownJob),
                dbController.CreateParameter("local_authorization", settings.LocalAuthorization),
                dbController.CreateParameter("simple_login", settings.SimpleLogin),
                dbController.CreateParameter("keyboard_login", settings.KeyboardLogin),
                dbController.CreateParameter("password_login", settings.PasswordLoginType == null ? null : (int?)settings.PasswordLoginType),
                dbController.CreateParameter("default_domain_name_index", settings.DefaultDomainNameIndex),
                dbController.CreateParameter("get_network_user_prop", settings.NetworkUserProperties.ObtainNetworkUserProperty),
                dbController.CreateParameter("ldap_server_name", settings.NetworkUserProperties.LDAPServerName),
                dbController.CreateParameter("ldap_port_number", settings.NetworkUserProperties.LDAPPortNumber),
                dbController.CreateParameter("search_timeout", settings.NetworkUserProperties.SearchTimeout),
                dbController.CreateParameter("ldap_ecryption", settings.NetworkUserProperties.LDAPEcryption),
                dbController.CreateParameter("ldap_authentication_type", settings.NetworkUserProperties.LdapAuthenticationType),
                dbController.CreateParameter("name_1", settings.NetworkUserProperties.Name1),
                dbController.CreateParameter("name_2", settings.NetworkUserProperties.Name2),
                dbController.CreateParameter("email_address", settings.NetworkUserProperties.EmailAddress),
            };
        }

        internal static IDbDataParameter[] CreateDeviceDomainParams(IDbController dbController, string deviceId, string domainName)
        {
            // Pairs one domain name with the device; the name parameter shares its name with the
            // column that ReadSingleDomainRow reads.
            return new[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("name", domainName),
            };
        }
    }
}
