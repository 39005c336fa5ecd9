/*
 * Holds the Firebird text for the license queries, with every identifier double-quoted and so
 * matched case-sensitively. The two reads of LicensedFeaturesInfo select the four columns
 * LicenseConverter maps, plus email_address.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.LincenseFeature.Query
{
    public class QueriesFirebird
    {
        /// <summary>
        /// Reads the separate LicensedFeatures table and returns only the feature_name column,
        /// which is the shape LicenseConverter.FeatureNames reads.
        /// </summary>
        internal const string GetOBROVIKLicensedFeatures = @"SELECT ""feature_name"" FROM ""LicensedFeatures""";

        internal const string GetAllLicensedFeaturesInfo = @"SELECT ""LicensedFeaturesInfo"".""company_name"",""LicensedFeaturesInfo"".""pin_code"",""LicensedFeaturesInfo"".""activation_key"",""LicensedFeaturesInfo"".""feature_name"",""LicensedFeaturesInfo"".""email_address""" +
@"FROM ""LicensedFeaturesInfo""";

    /// <summary>
    /// Same column list as GetAllLicensedFeaturesInfo, filtered by the featureName parameter.
    /// </summary>
    internal const string GetSpecificLicensedFeatureInfo = @"SELECT ""LicensedFeaturesInfo"".""company_name"",""LicensedFeaturesInfo"".""pin_code"",""LicensedFeaturesInfo"".""activation_key"",""LicensedFeaturesInfo"".""feature_name"",""LicensedFeaturesInfo"".""email_address""" +
@"FROM ""LicensedFeaturesInfo"" where ""LicensedFeaturesInfo"".""feature_name""=@featureName";

        /// <summary>
        /// The filter is only on feature_name, so every row with that name is removed at once.
        /// </summary>
        internal const string DeactivateLicensedFeature = @"DELETE FROM ""LicensedFeaturesInfo"" WHERE ""feature_name""=@featureName";

        /// <summary>
        /// The returning clause gives back the generated license_feature_id for ExecuteScalar.
        /// </summary>
        internal const string ActivateLicensedFeature = @"INSERT INTO ""LicensedFeaturesInfo""(""company_name"",""pin_code"",""activation_key"",""feature_name"",""email_address"") VALUES (@companyName,@pinCode,@activationKey,@featureName,@emailAddress) returning ""license_feature_id""";
    }
}
