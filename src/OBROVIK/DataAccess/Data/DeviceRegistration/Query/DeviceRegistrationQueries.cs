/*
 * Holds the SQL text for the device registration operations in two dialects. QueryProvider fixes
 * the three statements that each provider must supply. The MS SQL form uses bare identifiers. The
 * Firebird form double-quotes every identifier and writes 1 for the registration flag. The data
 * access layer reads statements through a provider instance, while DeviceRegistrationQueries and
 * QueriesFirebird repeat the same text as constants.
 */
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.DeviceRegistration.Query
{
    public class DeviceRegistrationQueries
    {
        public const string SelectBrandName = @"SELECT brand_name from Device where device_id=@deviceId";
        /// <summary>
        /// registered_to_dordalix is set with the string 'true', which SQL Server converts for a bit
        /// column; the Firebird form writes 1 instead.
        /// </summary>
        public const string UpdateDeviceRegistrationStatus = @"Update Device SET registered_to_dordalix='true',dordalix_registration_method=2 where device_id=@deviceId";
        internal const string UpdateDeviceStatusQuery = @"
                                                        UPDATE Device
                                                        SET status = @status
                                                        WHERE device_id = @deviceId";
    }

    /// <summary>
    /// Each property returns a whole statement. Both implementations must use the same parameter
    /// names, because one parameter set is built for either dialect.
    /// </summary>
    public abstract class QueryProvider : IQueryProviderType
    {
        public abstract string SelectBrandName { get; }
        public abstract string UpdateDeviceRegistrationStatus { get; }
        public abstract string UpdateDeviceStatusQuery { get; }
    }

    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        public override string SelectBrandName => @"SELECT brand_name from Device where device_id=@deviceId";
        /// <summary>
        /// dordalix_registration_method is set to 2, the same value the Firebird form writes.
        /// </summary>
        public override string UpdateDeviceRegistrationStatus => @"Update Device SET registered_to_dordalix='true',dordalix_registration_method=2 where device_id=@deviceId";
        public override string UpdateDeviceStatusQuery => @"
                                                        UPDATE Device
                                                        SET status = @status
                                                        WHERE device_id = @deviceId";
    }

    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        /// <summary>
        /// Quoted identifiers in Firebird are case-sensitive, so these table and column names must
        /// match their stored case exactly.
        /// </summary>
        public override string SelectBrandName => @"SELECT ""brand_name"" from ""Device"" where ""device_id"" = @deviceId";
        public override string UpdateDeviceRegistrationStatus => @"Update ""Device"" SET ""registered_to_dordalix"" = 1, ""dordalix_registration_method"" = 2 where ""device_id"" = @deviceId";
        public override string UpdateDeviceStatusQuery => @"UPDATE ""Device""
                                                        SET ""status"" = @status 
                                                        WHERE ""device_id"" = @deviceId";
    }

    /// <summary>
    /// The same statements as FirebirdQueryProvider, as constants that can be used where a
    /// compile-time string is required.
    /// </summary>
    public class QueriesFirebird
    {
        public const string SelectBrandName = @"SELECT ""brand_name"" from ""Device"" where ""device_id"" = @deviceId";
        public const string UpdateDeviceRegistrationStatus = @"Update ""Device"" SET ""registered_to_dordalix"" = 1, ""dordalix_registration_method"" = 2 where ""device_id"" = @deviceId";

        public const string UpdateDeviceStatusQuery = @"UPDATE ""Device""
                                                        SET ""status"" = @status 
                                                        WHERE ""device_id"" = @deviceId";
    }
}
