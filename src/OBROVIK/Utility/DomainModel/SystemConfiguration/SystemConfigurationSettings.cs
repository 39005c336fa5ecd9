using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    [DataContract(Name = "databaseSettings")]
    public class DatabaseSettings
    {
        /// <summary>
        /// Gets or sets the type of the database.Internal database or External Database
        /// </summary>
        /// <value>DatabaseType enumeration value</value>
        [DataMember(Name = "databaseType")]
        public DatabaseType DatabaseType { get; set; }

        /// <summary>
        /// Gets or sets the server name, ip address or serial that database is running on
        /// </summary>
        /// <value>Server Name or IP Address</value>
        [DataMember(Name = "server")]
        public string Server { get; set; }

        /// <summary>
        /// Gets or sets  the port number of external database
        /// </summary>
        /// <value>The port number of external database</value>
        [DataMember(Name = "port")]
        public int? PortNumber { get; set; }

        /// <summary>
        /// Gets or sets the domain name.
        /// </summary>
        /// <value>The domain name.</value>
        [DataMember(Name = "domainName")]
        public string DomainName { get; set; }

        /// <summary>
        /// Gets or sets the user ID.
        /// </summary>
        /// <value>The user ID.</value>
        [DataMember(Name = "userId")]
        public string UserID { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the name of the database.for external database, you can configure one of the following
        /// - MICROSOFT_SQLSERVER
        /// - FIREBIRD
        /// - ORACLE
        /// </summary>
        /// <value>
        /// The name of the database.
        /// </value>
        [DataMember(Name = "databaseName")]
        public DatabaseName DatabaseName { get; set; }

        /// <summary>
        /// Gets or sets the command timeout.
        /// </summary>
        /// <value>
        /// The number of seconds first trying to communicate before we consider the server is not an running database server.
        /// </value>
        [DataMember(Name = "commandTimeout")]
        public int CommandTimeout { get; set; }

        public bool IsFirebirdDatabaseEngine()
        {
            // The internal database always counts as Firebird; an external one counts only when
            // its DatabaseName is FIREBIRD.
            return DatabaseType == DatabaseType.INTERNAL || (DatabaseType == DatabaseType.EXTERNAL && DatabaseName == DatabaseName.FIREBIRD);
        }


        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((DatabaseSettings)obj);
        }

        /// <summary>
        /// Compares every connection field except DomainName and CommandTimeout, so two settings
        /// that differ only in those count as equal. A null other throws on the first member
        /// access.
        /// </summary>
        protected bool Equals(DatabaseSettings other)
        {
            return DatabaseType == other.DatabaseType &&
                   string.Equals(this.Server, other.Server) &&
                   this.PortNumber == other.PortNumber &&
                   string.Equals(this.UserID, other.UserID) &&
                   string.Equals(this.Password, other.Password) &&
                   this.DatabaseName == other.DatabaseName;
        }

        public override int GetHashCode()
        {
            // Seed 0 for a null Server keeps the hash defined without a throw; each later step
            // multiplies by 397 and XORs in the next field, with null strings again counted as 0.
            var hashCode = Server != null ? Server.GetHashCode() : 0;
            // A null PortNumber hashes to 0, so a null port and no port give the same
            // contribution.
            hashCode = (hashCode*397 ^ PortNumber.GetHashCode());
            hashCode = (hashCode*397 ^ (UserID != null ? UserID.GetHashCode() : 0));
            hashCode = (hashCode*397 ^ (Password != null ? Password.GetHashCode() : 0));
            // DatabaseType and DatabaseName are left out of the hash, so settings that differ only
            // in those fields collide; that keeps the hash consistent with any equality that
            // compares them, because equal objects still hash equally.
            return hashCode;
        }

        /// <summary>
        /// Check if Server Name or IP Address is valid or not. The valid ServerName should at least contain some character{0-9a-zA-Z}
        /// Note: For some server name configuration, like SQLLOCALDB\name, it is not a valid ip address. But don't return false
        /// </summary>
        public static bool IsValidDBServerName(string serverName)
        {
            // Null and empty are rejected before the split, so the checks below never see an empty
            // whole string.
            if (string.IsNullOrEmpty(serverName)) return false;//server name cannot be a null or empty;
            // Splitting on a single backslash decides the branch below; "SERVER\INST" gives two
            // parts, while "SERVER" gives one part and ends up in the whole-string checks.
            string[] temp = serverName.Split("\\");
            Regex ipv4Regex =
                new Regex(
                    @"^([01]?[0-9]?[0-9]|2[0-4][0-9]|25[0-5])\.([01]?[0-9]?[0-9]|2[0-4][0-9]|25[0-5])\.([01]?[0-9]?[0-9]|2[0-4][0-9]|25[0-5])\.([01]?[0-9]?[0-9]|2[0-4][0-9]|25[0-5])$");
            Regex ipv6Regex =
                new Regex(
                    @"^((?:[0-9A-Fa-f]{1,4}))((?::[0-9A-Fa-f]{1,4}))*::((?:[0-9A-Fa-f]{1,4}))((?::[0-9A-Fa-f]{1,4}))*|((?:[0-9A-Fa-f]{1,4}))((?::[0-9A-Fa-f]{1,4})){7}$");
            // The repeated group needs at least one inner character plus a closing alphanumeric,
            // so a one-character host such as "a" does not match this pattern and must pass
            // through another branch.
            Regex hostNameRegex = new Regex(@"^([a-z0-9](?:[a-z0-9-_]*[a-z0-9]){1,255})$", RegexOptions.IgnoreCase);//especially we want to the server name with "_"
            Regex localdbRegex = new Regex(@"^[\(][a-z]*[\)][\\\\\\\\a-z]+$", RegexOptions.IgnoreCase);
            // This pattern has no leading anchor on its second alternative, so any string ending
            // in a letter followed by digits or commas, for example "host1,1433", matches.
            Regex instanceNameRegex = new Regex(@"^([01]?[0-9]?[0-9]|2[0-4][0-9]|25[0-5])\.([01]?[0-9]?[0-9]|2[0-4][0-9]|25[0-5])\.([01]?[0-9]?[0-9]|2[0-4][0-9]|25[0-5])\.([01]?[0-9]?[0-9]|2[0-4][0-9]|25[0-5])|([a-zA-z])([,0-9]+)$");
            // Matches any colon or backslash anywhere, so a path or any backslash-separated value
            // returns true from this branch alone.
            Regex localDBPath = new Regex(@"([:\\])", RegexOptions.IgnoreCase);
            // Accepted when any one branch holds: a two-part "host\instance" split, a single value
            // with no backslash split, a "(name)\path" LocalDB form, or any value that holds a
            // colon or backslash. The last branch lets through any string with ':' or '\', so most
            // three-part splits and IPv6 text also pass here.
            if (temp != null && temp.Length == 2 && Regex.IsMatch(temp[1], @"^(\w{ 1,16})$") &&  (hostNameRegex.IsMatch(temp[0]) || ipv4Regex.IsMatch(temp[0]) || ipv6Regex.IsMatch(temp[0]) || temp[0].ToLower() == "(localdb)".ToLower() || temp[0].Equals('.'))
                || (temp.Length != 2 && (ipv4Regex.IsMatch(serverName) || ipv6Regex.IsMatch(serverName) || hostNameRegex.IsMatch(serverName) || serverName.ToLower() == "(local)".ToLower() || serverName.ToUpper() == ".\\SQLEXPRESS".ToUpper() || serverName == "." ||  instanceNameRegex.IsMatch(serverName))) || ( (localdbRegex.IsMatch(serverName) || localDBPath.IsMatch(serverName))
                ) ) {
                return true;
            };
            return false;

        }
    }

    /// <summary>
    /// Gets or sets the system email configuration.
    /// </summary>
    /// <value>The system email configuration.</value>
    [XmlRoot("emailSettings")]
    public class EmailSettings
    {
        [XmlElement("cachedEmailSettings")]
        public CachedEmailSettings CachedEmailSettings { get; set; }
    }

    /// <summary>
    /// Gets or sets the eula setttings is for End User Licesnse Agreement
    /// </summary>
    /// <value>
    /// <c> EULASettings </c>
    /// </value>
    [DataContract(Name = "eulasetttings")]
    public class EULASettings
    {
        /// <summary>
        /// Gets or sets a value indicating whether [is enduser agreed].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is enduser agreed]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "isenduseragreeded")]
        public bool isEndUserAgreed { get; set; }
    }

    public class ExternalProxySettings
    {

        public string hostname { get; set; }

        public string username { get; set; }

        public string password { get; set; }

        public int port { get; set; }

        /// <summary>
        /// The attribute only tells serializers what the default is; the bool already starts as
        /// false.
        /// </summary>
        [DefaultValue(false)]
        public bool setNewPassword { get; set; }

        /// <summary>
        /// Built fresh on each read from hostname and port; UriBuilder supplies its default scheme,
        /// and the result has no user name or password in it.
        /// </summary>
        public Uri Uri
        {
            get
            {
                // A null hostname or a port outside UriBuilder's accepted range makes this getter
                // throw, so read it only after both are set.
                var uriBuilder = new UriBuilder
                {
                    Host = hostname,
                    Port = port
                };

                return uriBuilder.Uri;
            }
        }
    }
    
    [DataContract(Name = "functionSettings")]
    public class FunctionSettings
    {
        /// <summary>
        /// Gets or sets a value indicating whether to enable smart discovery
        /// </summary>
        /// <value>
        /// <c> EnableSmartDiscovery </c>
        /// </value>
        [DataMember(Name = "enableSmartDiscovery")]
        public bool EnableSmartDiscovery { get; set; }
    }

    /// <summary>
    /// Gets or sets the gdpr setttings
    /// </summary>
    /// <value>
    /// <c> GDPRSettings </c>
    /// </value>
    [DataContract(Name = "gdprSetttings")]
    public class GDPRSettings
    {
        /// <summary>
        /// Gets or sets a value indicating whether [is gdpr agreed].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is gdpr agreed]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "isGDPRAgreed")]
        public bool isGdprAgreed { get; set; }
    }

    public class GenerateCertificateSettings
    {
        /// <summary>
        /// 1095 days is 3 × 365, so the default validity ignores leap days.
        /// </summary>
        private const ushort AVALID_DAYS_COUNT_DEFAULT = 1095;//3 years
        private const ushort KEY_LENGTH_DEFAULT = 2048;//2048 key length       

        /// <summary>
        /// Defaults are SHA2 with a 2048 key and 1095 days of validity, and no password.
        /// </summary>
        public GenerateCertificateSettings()
        {
            Algorithm = CertificateAlgorithm.SHA2;
            KeyLength = KEY_LENGTH_DEFAULT;
            ValidDaysCount = AVALID_DAYS_COUNT_DEFAULT;
        }

        /// <summary>
        /// No default is applied to algorithm or keyLength here, so callers must pass real values;
        /// a keyLength of 0 is stored as given.
        /// </summary>
        public GenerateCertificateSettings(CertificateAlgorithm algorithm, ushort keyLength, ushort daysCount = AVALID_DAYS_COUNT_DEFAULT, string password = null)
        {
            Algorithm = (algorithm);
            KeyLength = keyLength;
            Password = password;
            ValidDaysCount = daysCount;
        }

        /// <summary>
        /// Chains to the default constructor first, so only the password differs from the defaults.
        /// </summary>
        public GenerateCertificateSettings(string password)
            : this()
        {
            Password = password;
        }

        /// <summary>
        /// Private setters mean the values are fixed once a constructor has run.
        /// </summary>
        public CertificateAlgorithm Algorithm { get; private set; }

        public ushort KeyLength { get; private set; }

        public string Password { get; private set; }

        /// <summary>
        /// Stored as an int though set from a ushort, so it holds 0 to 65535 days from these
        /// constructors.
        /// </summary>
        public int ValidDaysCount { get; private set; }
    }

    public class InvalidCertificateException : Exception
    {
        public InvalidCertificateException(string message, Exception ex)
            : base(message, ex)
        {
        }
    }

    [DataContract(Name = "loginControlSettings")]
    public class LoginControlSettings
    {
        /// <summary>
        /// Gets or sets a value indicating whether local login to the server is required.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [local login required]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "localLoginRequired")]
        public bool LocalLoginRequired { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether remote login of accounts is allowed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow remote access]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "allowRemoteAccess")]
        public bool AllowRemoteAccess { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a delay between logins is required.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [delay between logins required]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "delayBetweenLoginsRequired")]
        public bool DelayBetweenLoginsRequired { get; set; }

        /// <summary>
        /// Gets or sets delay between logins in seconds.
        /// </summary>
        /// <value>
        /// The delay between logins.
        /// </value>
        [DataMember(Name = "delayBetweenLogins")]
        public int DelayBetweenLogins { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether lock account access or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [lock account access]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "lockAccountAccess")]
        public bool LockAccountAccess { get; set; }

        /// <summary>
        /// Gets or sets the consecutive failed logins to trigger the lockout.
        /// </summary>
        /// <value>
        /// The consecutive failed logins.
        /// </value>
        [DataMember(Name = "consecutiveFailedLogins")]
        public int ConsecutiveFailedLogins { get; set; }

        /// <summary>
        /// Gets or sets the account lock period in minutes.
        /// </summary>
        /// <value>
        /// The account lock period.
        /// </value>
        [DataMember(Name = "accountLockPeriod")]
        public int AccountLockPeriod { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [automatic account logout].
        /// </summary>
        /// <value>
        /// <c>true</c>[automatic account logout]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "automaticAccountLogout")]
        public bool AutomaticAccountLogout { get; set; }

        /// <summary>
        /// Gets or sets the period of inactivity in minutes.
        /// </summary>
        /// <value>
        /// The inactivity period.
        /// </value>
        [DataMember(Name = "inactivityPeriod")]
        public int InactivityPeriod { get; set; }

        /// <summary>
        /// Gets the default settings.
        /// </summary>
        /// <returns></returns>
        public static LoginControlSettings GetDefaulSettings()
        {
            // With these defaults an account locks for 30 minutes after 3 failed logins in a row,
            // logins are spaced 2 seconds apart, and an idle session ends after 10 minutes.
            return new LoginControlSettings
            {
                LocalLoginRequired = false,
                AllowRemoteAccess = false,
                DelayBetweenLoginsRequired = true,
                DelayBetweenLogins = 2,
                LockAccountAccess = true,
                ConsecutiveFailedLogins = 3,
                AccountLockPeriod = 30,
                AutomaticAccountLogout = true,
                InactivityPeriod = 10
            };
        }
    }

    [DataContract(Name = "networkConfiguration")]
    public class NetworkConfiguration
    {

        [DataMember(Name = "ipAddresses")]
        public IEnumerable<string> IpAddresses { get; set; }

        [DataMember(Name = "hostName")]
        public string HostName { get; set; }
    }

    /// <summary>
    /// Field initialisers give the same length and count defaults as GetDefaulSettings, but
    /// UsePolicy, MinLengthRestriction and ResetPasswordAfterInitialLogin start as false in a plain
    /// new instance.
    /// </summary>
    [DataContract(Name = "passwordPolicySettings")]
    public class PasswordPolicySettings
    {
        /// <summary>
        /// Gets or sets a value indicating whether [use policy].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use policy]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "passwordSecurity")]
        public bool UsePolicy { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [minimum length restriction].
        /// </summary>
        /// <value>
        /// <c>true</c> if [minimum length restriction]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "minimumPasswordLengthRestriction")]
        public bool MinLengthRestriction { get; set; }

        /// <summary>
        /// Gets or sets the minimum length.
        /// </summary>
        /// <value>
        /// The minimum length.
        /// </value>
        private int minLength = 4;

        /// <summary>
        /// The Range attribute is checked only by a DataAnnotations validator; the setter itself
        /// takes any value, so an out-of-range length is stored until validated.
        /// </summary>
        [DataMember(Name = "minimumPasswordLength")]
        [Range(4, 100)]
        public int MinLength { get { return minLength; } set { minLength = value; } }

        /// <summary>
        /// Gets or sets a value indicating whether [maximum length restriction].
        /// </summary>
        /// <value>
        /// <c>true</c> if [maximum length restriction]; otherwise, <c>false</c>.
        /// </value>
        /// 
        [DataMember(Name = "maximumPasswordLengthRestriction")]
        public bool MaxLengthRestriction { get; set; } = true;

        /// <summary>
        /// Gets or sets the maximum length of the password.
        /// </summary>
        /// <value>
        /// The maximum length of the password.
        /// </value>
        [DataMember(Name = "maximumPasswordLength")]
        public int MaxLength { get; set; } = 100;

        /// <summary>
        /// Gets or sets a value indicating whether [lower case required].
        /// </summary>
        /// <value>
        /// <c>true</c> if [lower case required]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "lowerCaseLetterRequired")]
        public bool LowerCaseRequired { get; set; }

        /// <summary>
        /// Gets or sets the minimum lower case number.
        /// </summary>
        /// <value>
        /// The minimum lower case number.
        /// </value>
        private int minLowerCaseNumber = 1;
        /// <summary>
        /// The 1 to 5 range, like the ones below, is enforced only when the object is validated;
        /// the field starts at 1, so a new instance already passes.
        /// </summary>
        [DataMember(Name = "minimumLowerCaseLettersNumber")]
        [Range(1, 5)]
        public int MinLowerCaseNumber { get { return minLowerCaseNumber; } set { minLowerCaseNumber = value; } }

        /// <summary>
        /// Gets or sets a value indicating whether [upper case required].
        /// </summary>
        /// <value>
        /// <c>true</c> if [upper case required]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "upperCaseLetterRequired")]
        public bool UpperCaseRequired { get; set; }

        /// <summary>
        /// Gets or sets the minimum upper case number.
        /// </summary>
        /// <value>
        /// The minimum upper case number.
        /// </value>
        private int minUpperCaseNumber = 1;
        [DataMember(Name = "minimumUpperCaseLettersNumber")]
        [Range(1, 5)]
        public int MinUpperCaseNumber { get { return minUpperCaseNumber; } set { minUpperCaseNumber = value; } }


        /// <summary>
        /// Gets or sets a value indicating whether [number required].
        /// </summary>
        /// <value>
        /// <c>true</c> if [number required]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "numberRequired")]
        public bool NumberRequired { get; set; }

        /// <summary>
        /// Gets or sets the minimum digits number.
        /// </summary>
        /// <value>
        /// The minimum digits number.
        /// </value>
        private int minDigitsNumber = 1;
        [DataMember(Name = "minimumDigitsNumber")]
        [Range(1, 5)]
        public int MinDigitsNumber { get { return minDigitsNumber; } set { minDigitsNumber = value; } }

        /// <summary>
        /// Gets or sets a value indicating whether [symbol required].
        /// </summary>
        /// <value>
        /// <c>true</c> if [symbol required]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "symbolRequired")]
        public bool SymbolRequired { get; set; }

        /// <summary>
        /// Gets or sets the minimum symbols number.
        /// </summary>
        /// <value>
        /// The minimum symbols number.
        /// </value>
        private int minSymbolsNumber = 1;
        [DataMember(Name = "minimumSymbolsNumber")]
        [Range(1, 5)]
        public int MinSymbolsNumber { get { return minSymbolsNumber; } set { minSymbolsNumber = value; } }

        /// <summary>
        /// Gets or sets a value indicating whether [reset password after initial login].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [reset password after initial login]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "resetPasswordAfterInitialLogin")]
        public bool ResetPasswordAfterInitialLogin { get; set; }

        /// <summary>
        /// Gets or sets the password validity time.
        /// </summary>
        /// <value>
        /// The password validity time.
        /// </value>
        [DataMember(Name = "passwordValidityTime")]
        public PasswordValidityTime PasswordValidityTime { get; set; }

        /// <summary>
        /// Gets or sets the prompt to reset password.
        /// </summary>
        /// <value>
        /// The prompt to reset password.
        /// </value>
        [DataMember(Name = "promptToResetPassword")]
        public PromptToResetPassword PromptToResetPassword { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [common password and two consecutive characters].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [common password and two consecutive characters]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "commonPasswordAndTwoConsecutiveCharacters")]
        public bool CommonPasswordAndTwoConsecutiveCharacters { get; set; }

        /// <summary>
        /// Gets the default settings.
        /// </summary>
        /// <returns></returns>
        public static PasswordPolicySettings GetDefaulSettings()
        {
            // Defaults turn the policy on with 4 to 100 characters and no character-class rule;
            // each class minimum is still 1, so switching a class on later requires at least one
            // of that class.
            return new PasswordPolicySettings
            {
                UsePolicy = true,
                MinLengthRestriction = true,
                MinLength = 4,
                MaxLengthRestriction = true,
                MaxLength = 100,
                LowerCaseRequired = false,
                MinLowerCaseNumber = 1,
                UpperCaseRequired = false,
                MinUpperCaseNumber = 1,
                NumberRequired = false,
                MinDigitsNumber = 1,
                SymbolRequired = false,
                MinSymbolsNumber = 1,
                ResetPasswordAfterInitialLogin = true,
                PasswordValidityTime = PasswordValidityTime.ThreeMonths,
                PromptToResetPassword = PromptToResetPassword.TwoWeeks,
                CommonPasswordAndTwoConsecutiveCharacters = false
            };
        }

    }

    /// <summary>
    /// Carries two certificate and password pairs, one external and one local, each pfx holding a
    /// private key alongside its password.
    /// </summary>
    public class SecurityConfiguration
    {
        //
        // https enable mode for web host
        //
        public HttpsMode Https { get; set; }

        //
        // ssl protocol for got build HTTPS web host 
        //
        public SslProtocol SslProtocol { get; set; }

        //
        // pfx certificate, with the private key for external
        //
        public byte[] PfxCertificate { get; set; }

        //
        // password for pfx certificate
        //
        public string CertificatePassword { get; set; }

        //
        // pfx certificate, with the private key for local
        //
        public byte[] LocalPfxCertificate { get; set; }

        //
        // password for pfx certificate
        //
        public string LocalCertificatePassword { get; set; }

    }
}
