/*
 * Holds the MS SQL text for the license queries, with the same column lists and parameter names as
 * the Firebird version. That way one converter and one parameter helper serve both dialects.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.LincenseFeature.Query
{
    public class QueriesMSSQL
    {
        /// <summary>
        /// Reads the separate LicensedFeatures table and returns only feature_name, the single
        /// column that LicenseConverter.FeatureNames reads.
        /// </summary>
        internal const string GetOBROVIKLicensedFeatures = @"SELECT [feature_name] FROM [dbo].[LicensedFeatures]";

        /// <summary>
        /// The trailing space inside the first literal keeps email_address from running into FROM
        /// when the two strings are joined.
        /// </summary>
        internal const string GetAllLicensedFeaturesInfo = @"SELECT LicensedFeaturesInfo.company_name,LicensedFeaturesInfo.pin_code,LicensedFeaturesInfo.activation_key,LicensedFeaturesInfo.feature_name,LicensedFeaturesInfo.email_address " +
            @"FROM LicensedFeaturesInfo";

        internal const string GetSpecificLicensedFeatureInfo = @"SELECT LicensedFeaturesInfo.company_name,LicensedFeaturesInfo.pin_code,LicensedFeaturesInfo.activation_key,LicensedFeaturesInfo.feature_name,LicensedFeaturesInfo.email_address " +
            @"FROM LicensedFeaturesInfo where LicensedFeaturesInfo.feature_name=@featureName";

        /// <summary>
        /// Removes every row whose feature_name matches, not just one.
        /// </summary>
        internal const string DeactivateLicensedFeature = @"Delete from [dbo].[LicensedFeaturesInfo] where feature_name=@featureName";

        /// <summary>
        /// OUTPUT INSERTED.license_feature_id returns the generated key as a one-row result, and
        /// ActivateFeatures reads it with ExecuteScalar.
        /// </summary>
        internal const string ActivateLicensedFeature =
    @"INSERT INTO [dbo].[LicensedFeaturesInfo]
                (
                 [company_name], 
                 [pin_code], 
                 [activation_key], 
                 [feature_name],
                 [email_address]
                )
                OUTPUT INSERTED.license_feature_id
                VALUES
                (
                @companyName,
                @pinCode,
                @activationKey,
                @featureName,
                @emailAddress
                )";
    }
}
