namespace OBROVIK.AccessDevice.NetworkGroupsController.Assets
{
    /// <summary>
    /// SNMP object value definitions
    /// </summary>
    internal sealed class MIB
    {
        /// <summary>
        /// SNMP object location for locking security in section 1
        /// </summary>
        public const string KmPacSecurityLock = ".1.3.6.1.4.1.1347.42.27.2.0";

        /// <summary>
        /// SNMP object location for locking security in section 2
        /// </summary>
        public const string KmUserListSecurtyLock = "1.3.6.1.4.1.1347.42.24.1.6.0";

        /// <summary>
        /// SNMP object location for account setting tag enable
        /// </summary>
        public const string KmNetworkUserPropertyEnable = ".1.3.6.1.4.1.1347.42.26.1.0";

        /// <summary>
        /// SNMP object location for info server name
        /// </summary>
        public const string KmNetworkUserPropertyLdapServerName = ".1.3.6.1.4.1.1347.42.26.2.1.0";

        /// <summary>
        /// SNMP object location for info port number
        /// </summary>
        public const string KmNetworkUserPropertyLdapPortNumber = ".1.3.6.1.4.1.1347.42.26.2.2.0";

        /// <summary>
        /// SNMP object location for info encryption
        /// </summary>
        public const string KmNetworkUserPropertyLdapEncryption = ".1.3.6.1.4.1.1347.42.26.2.3.0";

        /// <summary>
        /// SNMP object location for search timeout in second
        /// </summary>
        public const string KmNetworkUserPropertySearchTimeout = ".1.3.6.1.4.1.1347.42.26.2.4.0";

        /// <summary>
        /// SNMP object location for information tag settings
        /// </summary>
        public const string KmNetworkUserPropertyInfoTagSetting = ".1.3.6.1.4.1.1347.42.26.3.1.3";

        /// <summary>
        /// SNMP object position for the name tag setting 1
        /// </summary>
        public const int IndexName1 = 1;

        /// <summary>
        /// SNMP object position for the name tag setting 2
        /// </summary>
        public const int IndexName2 = 2;

        /// <summary>
        /// SNMP object position for the email address tag setting
        /// </summary>
        public const int IndexEmailAddress = 3;

        /// <summary>
        /// SNMP object value for enable group authorization
        /// </summary>
        public const string KmGroupAuthorizationEnable = ".1.3.6.1.4.1.1347.42.27.1.0";

        /// <summary>
        /// SNMP object value for create new group
        /// </summary>
        public const string KmGroupAuthorizationInfoCreateGroup = ".1.3.6.1.4.1.1347.42.27.3.0";
        
        /// <summary>
        /// SNMP object value for delete group
        /// </summary>
        public const string KmGroupAuthorizationInfoDeleteGroup = ".1.3.6.1.4.1.1347.42.27.4.0";

        /// <summary>
        /// SNMP object value for max group value
        /// </summary>
        public const string KmGroupAuthorizationInfoCounterMax = ".1.3.6.1.4.1.1347.42.27.6.0";
       
        /// <summary>
        /// SNMP object value for amount of groups
        /// </summary>
        public const string KmGroupAuthorizationInfoTotalCount = ".1.3.6.1.4.1.1347.42.27.7.0";

        /// <summary>
        ///  SNMP object value for group verification
        /// </summary>
        public const string KmGroupAuthorizationInfoMemberCheck = ".1.3.6.1.4.1.1347.42.27.8.0";

        /// <summary>
        /// SNMP object name for user authentication settings
        /// </summary>
        public const string KmUserAuthenEnable = "1.3.6.1.4.1.1347.42.24.3.1.0";

        /// <summary>
        /// SNMP object name for user authentication job permissions
        /// </summary>
        public const string KmUserAuthenJobPermission = "1.3.6.1.4.1.1347.42.24.3.2.0";

        /// <summary>
        /// SNMP object name for user authentication domain name
        /// </summary>
        public const string KmUserAuthenSvrDomainName = "1.3.6.1.4.1.1347.42.24.3.3.0";

        /// <summary>
        /// SNMP object name for user authentication host name
        /// </summary>
        public const string KmUserAuthenSvrHostName = "1.3.6.1.4.1.1347.42.24.3.4.0";

        /// <summary>
        /// SNMP object name for user authentication port
        /// </summary>
        public const string KmUserAuthenSvrKmcServerPort = "1.3.6.1.4.1.1347.42.24.3.5.0";

        /// <summary>
        /// SNMP object name for access control settings
        /// </summary>
        public const string KmKeyBoardLoginSetting = "1.3.6.1.4.1.1347.42.5.1.1.31.1";

        /// <summary>
        /// SNMP object name for access card settings
        /// </summary>
        public const string KmICcardLoginSetting = "1.3.6.1.4.1.1347.42.5.1.1.30.1";

        /// <summary>
        /// SNMP object name for user authentication for local authorization policy
        /// </summary>
        public const string KmUserAuthenLocalAuthorizationEnable = "1.3.6.1.4.1.1347.42.24.3.6.0";

        /// <summary>
        /// SNMP object name for user authentication for simple authentication policy
        /// </summary>
        public const string KmUserAuthenticationSimpleLoginEnable = "1.3.6.1.4.1.1347.42.24.3.7.0";

        /// <summary>
        /// SNMP object name for group authorization information index
        /// </summary>
        public static string KmGroupAuthorizationInfoIndex(int x)
        {
            // Builds a column OID for one row of the group table by appending the row index, e.g.
            // x = 3 gives ".1.3.6.1.4.1.1347.42.27.5.1.1.3". Every method below differs only in
            // its column number, from 1 to 16.
            return string.Format(".1.3.6.1.4.1.1347.42.27.5.1.1.{0}", x);
        }
 
        /// <summary>
        /// SNMP object name for group authorization information id
        /// </summary>
        public static string KmGroupAuthorizationInfoId(int x)
        {
            // Column 2 of the group table; x is the same row index used for the other columns of
            // that group.
            return string.Format(".1.3.6.1.4.1.1347.42.27.5.1.2.{0}", x);
        }

        /// <summary>
        /// SNMP object name for group authorization information name
        /// </summary>
        public static string KmGroupAuthorizationInfoName(int x)
        {
            // Column 3 of the group table, the group name for row x.
            return string.Format(".1.3.6.1.4.1.1347.42.27.5.1.3.{0}", x);
        }

        /// <summary>
        /// SNMP object name for group authorization access level
        /// </summary>
        public static string KmGroupAuthorizationAccessLevel(int x)
        {
            // Column 4 of the group table, the access level for row x.
            return string.Format(".1.3.6.1.4.1.1347.42.27.5.1.4.{0}", x);
        }

        /// <summary>
        /// SNMP object name for group authorization access monochrome printing
        /// </summary>
        public static string KmGroupAuthorizationRestrictionPrintMono(int x)
        {
            // Columns 5 to 16 hold one restriction per function for row x; each method fixes the
            // column and takes only the row index.
            return string.Format(".1.3.6.1.4.1.1347.42.27.5.1.5.{0}", x);
        }

        /// <summary>
        /// SNMP object name for group authorization access full color printing
        /// </summary>
        public static string KmGroupAuthorizationRestrictionPrintFullColor(int x)
        {
            return string.Format(".1.3.6.1.4.1.1347.42.27.5.1.6.{0}", x);
        }

        /// <summary>
        /// SNMP object name for group authorization access monochrome copying
        /// </summary>
        public static string KmGroupAuthorizationRestrictionCopyMono(int x)
        {
            return string.Format(".1.3.6.1.4.1.1347.42.27.5.1.7.{0}", x);
        }

        /// <summary>
        /// SNMP object name for group authorization access single color copy
        /// </summary> 
        public static string KmGroupAuthorizationRestrictionCopySingleColor(int x)
        {
            return string.Format(".1.3.6.1.4.1.1347.42.27.5.1.8.{0}", x);
        }

        /// <summary>
        /// SNMP object name for group authorization access full color copying
        /// </summary>
        public static string KmGroupAuthorizationRestrictionCopyFullColor(int x)
        {
            return string.Format(".1.3.6.1.4.1.1347.42.27.5.1.9.{0}", x);
        }

        /// <summary>
        /// SNMP object name for group authorization access fax transmision
        /// </summary>
        public static string KmGroupAuthorizationRestrictionFaxTx(int x)
        {
            // Column 10; the same row index x addresses the fax restriction of the group whose
            // other columns use x.
            return string.Format(".1.3.6.1.4.1.1347.42.27.5.1.10.{0}", x);
        }

        /// <summary>
        /// SNMP object name for group authorization access send
        /// </summary>
        public static string KmGroupAuthorizationRestrictionSend(int x)
        {
            return string.Format(".1.3.6.1.4.1.1347.42.27.5.1.11.{0}", x);
        }

        /// <summary>
        /// SNMP object name for group authorization access store in box
        /// </summary>
        public static string KmGroupAuthorizationRestrictionStoringBox(int x)
        {
            return string.Format(".1.3.6.1.4.1.1347.42.27.5.1.12.{0}", x);
        }

        /// <summary>
        /// SNMP object name for group authorization access memory storage
        /// </summary>
        public static string KmGroupAuthorizationRestrictionStoringMemory(int x)
        {
            return string.Format(".1.3.6.1.4.1.1347.42.27.5.1.13.{0}", x);
        }

        /// <summary>
        /// SNMP object name for group authorization access duplex copy
        /// </summary>
        public static string KmGroupAuthorizationRestrictionCopyPrintDuplex(int x)
        {
            return string.Format(".1.3.6.1.4.1.1347.42.27.5.1.14.{0}", x);
        }

        /// <summary>
        /// SNMP object name for group authorization access N in 1 copy
        /// </summary>
        public static string KmGroupAuthorizationRestrictionCopyPrintCombination(int x)
        {
            return string.Format(".1.3.6.1.4.1.1347.42.27.5.1.15.{0}", x);
        }

        /// <summary>
        /// SNMP object name for group authorization access eco-print
        /// </summary>
        public static string KmGroupAuthorizationRestrictionCopyPrintEcoPrint(int x)
        {
            // Column 16 is the last restriction column these helpers build.
            return string.Format(".1.3.6.1.4.1.1347.42.27.5.1.16.{0}", x);
        }
    }
}
