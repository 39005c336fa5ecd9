/*
 * Turns an audit event type and its string arguments into a one-line description. GetDescription
 * switches on the type and picks a format: one placeholder for most user, device and discovery
 * events, field templates for database, SMTP and polling settings, key/value pairs through Concat
 * for security settings, and direct indexing for certificate events. Arguments beyond those a
 * format reads are ignored. Too few raise a FormatException or IndexOutOfRangeException. Types
 * with no case, such as StartApplication, yield an empty string.
 */
using System.Collections.Generic;
using OBROVIK.Utility.AuditLogCore.Model;

namespace OBROVIK.Utility.AuditLogCore.Constant
{
    public class DescriptionStrings
    {
        /// <summary>
        /// The four event types that GetDescription renders with the multi-field constants or
        /// Concat, rather than with a single placeholder.
        /// </summary>
        public static List<AuditEventType> TemplatedEventTypes = new List<AuditEventType>
            {
                AuditEventType.EditDatabaseConnection,
                AuditEventType.EditSMTPConnection,
                AuditEventType.EditSecuritySettings,
                AuditEventType.EditSmartPollingSettings
            };

        /// <summary>
        /// Expects server, port and user in that order; the SMTP template reads ten arguments and
        /// the polling template four, each in placeholder order.
        /// </summary>
        private const string DatabaseConnectionDescriptionStrings = "server:{0}, port:{1}, user:{2}";

        private const string SmtpConnectionDescriptionString =
            "address:{0}, port:{1}, timeout:{2}, authentication protocol:{3}, pop before smtp interval:{4}, user:{5}, smtp security:{6}, sender:{7}, senderAddr:{8}, signature:{9}";

        /// <summary>
        /// Pattern for one key/value pair, which Concat applies to each consecutive pair of
        /// arguments.
        /// </summary>
        private const string KeyValueString = "{0}: {1}";

        private const string SmartPollingDescriptionString =
            "device alerts:{0}, device information:{1}, device toner level:{2}, device counter:{3}";

        /// <summary>
        /// Enum aliases share their target's numeric value, so TaskManager_UpdateTaskTemplate lands
        /// in the EditDiscoverySettings case. A null args throws ArgumentNullException in every
        /// string.Format case.
        /// </summary>
        public static string GetDescription(AuditEventType type, params string[] args)
        {
            switch (type)
            {
                case AuditEventType.AddUser:
                    // The string[] is passed as string.Format's object[], so {0} takes args[0];
                    // args {"alice", "x"} gives "alice".
                    return string.Format("{0}", args);

                case AuditEventType.EditUser:
                    return string.Format("{0}", args);

                case AuditEventType.DeleteUser:
                    return string.Format("{0}", args);

                case AuditEventType.PasswordReset:
                    return string.Format("{0}", args);

                case AuditEventType.UserAuthentication:
                    return string.Format("{0}", args);

                case AuditEventType.UserLogout:
                    return string.Format("{0}", args);

                case AuditEventType.LockUser:
                    return string.Format("{0}", args);

                case AuditEventType.UnlockUser:
                    return string.Format("{0}", args);

                case AuditEventType.EditDatabaseConnection:
                    return string.Format(DatabaseConnectionDescriptionStrings, args);

                case AuditEventType.EditSMTPConnection:
                    return string.Format(SmtpConnectionDescriptionString, args);

                case AuditEventType.EditSecuritySettings:
                    return Concat(KeyValueString, args);

                case AuditEventType.EnableDataCollection:
                    return string.Format("data collection : {0}", args);

                case AuditEventType.DisableDataCollection:
                    return string.Format("data collection : {0}", args);

                case AuditEventType.EditSmartPollingSettings:
                    return string.Format(SmartPollingDescriptionString, args);

                case AuditEventType.AddDevice:
                    return string.Format("{0}", args);

                case AuditEventType.DeleteDevice:
                    return string.Format("{0}", args);

                case AuditEventType.RestoreDevice:
                    return string.Format("{0}", args);

                case AuditEventType.ArchiveAuditLogs:
                    // An empty format has no placeholders, so the result is empty whatever args
                    // holds.
                    return string.Format("", args);

                case AuditEventType.DeleteAuditLogs:
                    return string.Format("", args);

                case AuditEventType.ExportAuditLogs:
                    return string.Format("", args);

                case AuditEventType.GatewayRegistration:
                    return string.Format("Registration mode: {0}", args);

                case AuditEventType.DeviceRegistration:
                    return string.Format("Registration method:{0}", args);

                case AuditEventType.EditDiscoverySettings:
                    return string.Format("{0}", args);

                case AuditEventType.AddDiscoverySettings:
                    return string.Format("{0}", args);

                case AuditEventType.DeleteDiscoverySettings:
                    return string.Format("{0}", args);

                case AuditEventType.DeviceIpAddressChanged:
                    return string.Format("{0} {1}", args);

                case AuditEventType.ProxySettings:
                    return string.Format("Connection type: {0}", args);

                case AuditEventType.ApplicationUpdate:
                    return string.Format("{0}", args);

                case AuditEventType.ChangePassword:
                    return string.Format("{0}", args);

                case AuditEventType.NewSelfSignedCertificate:
                    // Fixed text; the args are accepted but never read.
                    return string.Format("New self-signed certificate issued", args);

                case AuditEventType.EditScepSettings:
                    // The only case that tolerates null args; an empty array also gives an empty
                    // string.
                    return args == null ? string.Empty : string.Join(", ", args);

                case AuditEventType.CertificateEnroll:
                case AuditEventType.CertificateRenew:
                case AuditEventType.MultisetUnenroll:
                    // Needs at least two arguments, device ID then slot, which are concatenated
                    // without formatting.
                    return "Device ID: " + args[0] + ", Slot: " + args[1];

                case AuditEventType.FullUnenroll:
                    return "Device count: " + args[0];

                case AuditEventType.ActivateHiddenFeature:
                    return string.Format("{0} for {1}", args);

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Formats args as consecutive key/value pairs joined with ", ". For {"a","1","b","2"}, the
        /// loop builds "a: 1, b: 2, " and the trim returns "a: 1, b: 2".
        /// </summary>
        private static string Concat(string pattern, params string[] args)
        {
            var ret = new System.Text.StringBuilder();

            // Integer division drops a trailing unpaired argument, so five args format only two
            // pairs.
            for (var i = 0; i < args.Length / 2; i++)
            {
                ret.Append(string.Format(pattern, args[2 * i], args[2 * i + 1]));
                ret.Append(", ");
            }

            // Cuts the final separator. With fewer than two args nothing was appended, so the
            // negative length throws ArgumentOutOfRangeException.
            return ret.ToString(0, ret.Length - 2);
        }
    }
}
