/*
 * Contract for licensed feature records, which are looked up and deactivated by a feature name
 * string. Activation takes a whole LicenseFeatureActivation and returns an int.
 */
using OBROVIK.Utility.DomainModel.LicenseActivation;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface ILicenseFeatureDataAccess
    {
        List<LicenseFeatureActivation> GetAllLicensedFeaturesInfo();

        LicenseFeatureActivation GetSpecificLicensedFeatureInfo(string featureName);

        bool DeactivateLicensedFeature(string featureName);

        int ActivateFeatures(LicenseFeatureActivation featuresActivation);
    }
}
