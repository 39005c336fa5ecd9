/*
 * Declares the five license query texts each dialect provider must supply, so
 * LicenseFeatureDataAccess can run them without knowing which database it uses.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.LincenseFeature.Query
{
    public abstract class QueryProvider : IQueryProviderType
    {
        public abstract string GetOBROVIKLicensedFeatures { get; }

        public abstract string GetAllLicensedFeaturesInfo { get; }

        public abstract string GetSpecificLicensedFeatureInfo { get; }

        public abstract string DeactivateLicensedFeature { get; }

        public abstract string ActivateLicensedFeature { get; }
    }
}
