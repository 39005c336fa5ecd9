/*
 * Gives MS SQL text for each license query by forwarding every abstract property of QueryProvider
 * to the matching QueriesMSSQL constant. DatabaseFactory picks it when the settings call for that
 * database.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.LincenseFeature.Query
{
    public class MSSQLQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        public override string GetOBROVIKLicensedFeatures => QueriesMSSQL.GetOBROVIKLicensedFeatures;

        public override string GetAllLicensedFeaturesInfo => QueriesMSSQL.GetAllLicensedFeaturesInfo;

        public override string GetSpecificLicensedFeatureInfo => QueriesMSSQL.GetSpecificLicensedFeatureInfo;

        public override string DeactivateLicensedFeature => QueriesMSSQL.DeactivateLicensedFeature;

        public override string ActivateLicensedFeature => QueriesMSSQL.ActivateLicensedFeature;
    }
}
