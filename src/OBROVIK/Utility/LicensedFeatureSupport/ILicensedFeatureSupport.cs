using OBROVIK.Utility.DomainModel.LicenseActivation;
using OBROVIK.Utility.FeatureSupport;

namespace OBROVIK.Utility.LicensedFeatureSupport
{
    public interface ILicensedFeatureSupport
    {
        /// <summary>
        /// Every feature that needs a licence, with whether it has been activated.
        /// </summary>
        GetAllLicensedFeaturesInfo GetFeatureActivationInformation();

        FeatureActivationInfo isFeatureActivated(Feature feature);

        /// <summary>
        /// True only when the licence server confirms every activation of the request and all were
        /// stored.
        /// </summary>
        bool ActivateFeature(LicenseFeatureActivationRequest licenseFeatureActivationRequest, string userName);

        /// <summary>
        /// The feature the licence server reports for the licence; no feature name when it refuses.
        /// </summary>
        LicenseValidationResponse ValidateLicense(LicenseFeatureValidationRequest licenseFeatureValidationRequest);
    }
}
