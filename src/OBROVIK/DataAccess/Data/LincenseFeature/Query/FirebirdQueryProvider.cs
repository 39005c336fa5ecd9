/*
 * Gives Firebird SQL text for each license query by forwarding every abstract property of
 * QueryProvider to the matching QueriesFirebird constant. DatabaseFactory picks it when the
 * settings call for that database.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.LincenseFeature.Query
{
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        public override string GetOBROVIKLicensedFeatures => QueriesFirebird.GetOBROVIKLicensedFeatures;

        public override string GetAllLicensedFeaturesInfo => QueriesFirebird.GetAllLicensedFeaturesInfo;

        public override string GetSpecificLicensedFeatureInfo => QueriesFirebird.GetSpecificLicensedFeatureInfo;

        public override string DeactivateLicensedFeature => QueriesFirebird.DeactivateLicensedFeature;

        public override string ActivateLicensedFeature => QueriesFirebird.ActivateLicensedFeature;
    }
}
