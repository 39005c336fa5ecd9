using System;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Enums;

namespace OBROVIK.AccessDevice.UserController.ValueObjects
{
    /// <summary>
    /// Converts DuplexRestriction to and from device text. Any value other than Permit2SidedOnly is
    /// written as "Off".
    /// </summary>
    public static class DuplexRestrictionExtensions
    {
        public const string Permit2SidedOnly = "Permit 2-sided only";
        public const string Off = "Off";

        public static string ToKnvString(this DuplexRestriction me)
        {
            if (me == DuplexRestriction.Permit2SidedOnly)
            {
                return Permit2SidedOnly;
            }
            return Off;
        }

        /// <summary>
        /// Matching ignores case, and any unrecognised text becomes Off. Example: "PERMIT 2-SIDED
        /// ONLY" gives Permit2SidedOnly, "Permit 2-sided" gives Off. A null string throws
        /// NullReferenceException.
        /// </summary>
        public static DuplexRestriction ToDuplexRestrictionEnum(this string value)
        {
            if (value.ToLower() == Permit2SidedOnly.ToLower())
            {
                return DuplexRestriction.Permit2SidedOnly;
            }
            return DuplexRestriction.Off;
        }
    }

    public static class EcoPrintRestrictionExtensions
    {
        public const string PermitEcoPrintOnly = "Permit EcoPrint only";
        public const string Off = "Off";

        public static string ToKnvString(this EcoPrintRestriction me)
        {
            if (me == EcoPrintRestriction.PermitEcoPrintOnly)
            {
                return PermitEcoPrintOnly;
            }
            return Off;
        }

        /// <summary>
        /// Same rules as the duplex parser: case-insensitive, unknown text gives Off, null throws.
        /// </summary>
        public static EcoPrintRestriction ToEcoPrintRestrictionEnum(this string value)
        {
            if (value.ToLower() == PermitEcoPrintOnly.ToLower())
            {
                return EcoPrintRestriction.PermitEcoPrintOnly;
            }
            return EcoPrintRestriction.Off;
        }
    }

    public static class CombineRestrictionExtensions
    {
        public const string Permit2in1and4in1only = "Permit 2 in 1 and 4 in 1 only";
        public const string Permit4in1only = "Permit 4 in 1 only";
        public const string Off = "Off";

        public static string ToKnvString(this CombineRestriction me)
        {
            switch (me)
            {
                case CombineRestriction.Permit2in1and4in1only: return Permit2in1and4in1only;
                case CombineRestriction.Permit4in1only: return Permit4in1only;
                default: return Off;
            }
        }

        /// <summary>
        /// Compared case-insensitively against each phrase in turn. Unknown text, including partial
        /// phrases such as "Permit 2 in 1 only", returns Off.
        /// </summary>
        public static CombineRestriction ToCombineRestrictionEnum(this string value)
        {
            if (value.ToLower() == Permit2in1and4in1only.ToLower())
            {
                return CombineRestriction.Permit2in1and4in1only;
            }
            else if (value.ToLower() == Permit4in1only.ToLower())
            {
                return CombineRestriction.Permit4in1only;
            }

            return CombineRestriction.Off;
        }
    }

    /// <summary>
    /// Настройки безопасности
    /// </summary>
    public class SecurityValue
    {
        private string domainName;

        /// <summary>
        /// ServerTypes starts at 1, so the field's default of 0 is not a named member until
        /// ServerType is assigned.
        /// </summary>
        private SecurityValue.ServerTypes serverType;

        private string serverName;

        private bool permitUnknownJob;

        /// <summary>
        /// Gets or sets a value indicating whether [permit unknown job].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [permit unknown job]; otherwise, <c>false</c>.
        /// </value>
        public bool PermitUnknownJob
        {
            get { return permitUnknownJob; }
            set { permitUnknownJob = value; }
        }

        /// <summary>
        /// Gets or sets the name of the server.
        /// </summary>
        /// <value>
        /// The name of the server.
        /// </value>
        public string ServerName
        {
            get { return serverName; }
            set { serverName = value; }
        }

        /// <summary>
        /// Gets or sets the type of the server.
        /// </summary>
        /// <value>
        /// Тип сервера.
        /// </value>
        public SecurityValue.ServerTypes ServerType
        {
            get { return serverType; }
            set { serverType = value; }
        }

        /// <summary>
        /// Gets or sets the name of the domain.
        /// </summary>
        /// <value>
        /// Имя домена.
        /// </value>
        public string DomainName
        {
            get { return domainName; }
            set { domainName = value; }
        }

        /// <summary>
        /// Типы серверов
        /// </summary>
        public enum ServerTypes
        {
            /// <summary>
            /// Отключен
            /// </summary>
            Off = 1,

            /// <summary>
            /// Сервер NT
            /// </summary>
            Local = 4,

            /// <summary>
            /// Сервер Kerberos
            /// </summary>
            Net_Kerberos = 3,

            /// <summary>
            /// Сервер NTLM
            /// </summary>
            Net_NTLM = 2
        }
    }
}
