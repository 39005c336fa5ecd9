/*
 * Lists, checks and activates licence-gated features by combining the feature state provider, the
 * stored activations and the remote licence server. ActivateFeature and ValidateLicense both rely
 * on GetConfirmedLicense. It accepts the server's answer only when the server reports success and
 * its key matches the activation key once dashes and outer spaces are removed.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.License.Abstract;
using OBROVIK.Utility.DomainModel.LicenseActivation;
using OBROVIK.Utility.DomainModel.LicenseServer;
using OBROVIK.Utility.FeatureSupport;
using System;
using System.Linq;

namespace OBROVIK.Utility.LicensedFeatureSupport
{
    /// <summary>
    /// Activation of the features that need a licence. A feature counts as activated only once the
    /// remote licence server has confirmed its licence (PIN as product ID, activation key as licence
    /// key) and the activation has been stored.
    /// </summary>
    public class LicensedFeatureSupport : ILicensedFeatureSupport
    {
        private readonly ILicenseFeatureDataAccess _dataAccess;
        private readonly IFeatureStateProvider _featureStateProvider;
        private readonly IRemoteLicenseServer _licenseServer;
        private readonly ILogger<LicensedFeatureSupport> _logger;

        public LicensedFeatureSupport(ILicenseFeatureDataAccess dataAccess, IFeatureStateProvider featureStateProvider,
            IRemoteLicenseServer licenseServer, ILogger<LicensedFeatureSupport> logger)
        {
            _dataAccess = dataAccess;
            _featureStateProvider = featureStateProvider;
            _licenseServer = licenseServer;
            _logger = logger;
        }

        public GetAllLicensedFeaturesInfo GetFeatureActivationInformation()
        {
            var features = _featureStateProvider.GetAllLicenseFeatures().ToList();
            return new GetAllLicensedFeaturesInfo
            {
                numberLicensedFeaturesForActivation = features.Count,
                featureActivationInfo = features.Select(isFeatureActivated).ToList()
            };
        }

        public FeatureActivationInfo isFeatureActivated(Feature feature)
        {
            // A feature that needs no licence reports false even if a stored row exists; for the
            // others, any stored row under the feature's name counts as activated.
            return new FeatureActivationInfo
            {
                FeatureName = feature.ToString(),
                isActivated = _featureStateProvider.RequiresLicense(feature) && _dataAccess.GetSpecificLicensedFeatureInfo(feature.ToString()) != null
            };
        }

        public bool ActivateFeature(LicenseFeatureActivationRequest licenseFeatureActivationRequest, string userName)
        {
            bool result = true;
            foreach (var activation in licenseFeatureActivationRequest.LicenseFeatureActivation)
            {
                // An unknown name fails TryParse and skips the server call; this TryParse overload
                // is case-sensitive, so "featurex" does not match FeatureX.
                bool isLicensedFeature = Enum.TryParse(activation.FeatureName, out Feature feature) && _featureStateProvider.RequiresLicense(feature);
                var license = isLicensedFeature ? GetConfirmedLicense(activation.PIN, activation.ActivationKey) : null;
                // The server's application name must equal the requested feature name ignoring
                // case, so a valid key for another feature is refused.
                if (license == null || !string.Equals(license.ApplicationName, activation.FeatureName, StringComparison.OrdinalIgnoreCase))
                {
                    _logger.LogWarning($"ActivateFeature(): activation of '{activation.FeatureName}' by '{userName}' was refused");
                    result = false;
                    // One refusal makes the result false, but the loop goes on, so the other
                    // activations in the same request can still be stored.
                    continue;
                }

                _dataAccess.DeactivateLicensedFeature(activation.FeatureName);
                _dataAccess.ActivateFeatures(activation);
                _logger.LogInformation($"ActivateFeature(): '{activation.FeatureName}' activated by '{userName}'");
            }

            return result;
        }

        public LicenseValidationResponse ValidateLicense(LicenseFeatureValidationRequest licenseFeatureValidationRequest)
        {
            return new LicenseValidationResponse
            {
                FeatureName = GetConfirmedLicense(licenseFeatureValidationRequest.PIN, licenseFeatureValidationRequest.ActivationKey)?.ApplicationName
            };
        }

        /// <summary>
        /// The server's answer for the product when it reports success for exactly this licence key;
        /// null for any other answer or when the server cannot be reached.
        /// </summary>
        private GetInformationModel GetConfirmedLicense(string productId, string activationKey)
        {
            // Blank input returns null without a server call, so ValidateLicense answers with no
            // feature name and ActivateFeature refuses the entry.
            if (string.IsNullOrWhiteSpace(productId) || string.IsNullOrWhiteSpace(activationKey))
            {
                return null;
            }

            try
            {
                // Only the product ID is sent; the activation key is checked locally against the
                // key the server returns.
                var information = _licenseServer.GetProductInformation(productId);
                // Example: a server key "ABCD-EFGH" matches " ABCDEFGH" after Normalize, but not
                // "abcdefgh", because the comparison is ordinal.
                return information != null && information.Success && string.Equals(Normalize(information.LicenseKey), Normalize(activationKey), StringComparison.Ordinal)
                    ? information
                    : null;
            }
            catch (Exception ex)
            {
                // Any exception from the server call is logged and treated as no confirmation, so
                // it never reaches the callers.
                _logger.LogWarning($"GetConfirmedLicense(): the licence server did not confirm the licence: {ex.Message}");
                return null;
            }
        }

        /// <summary>
        /// Dashes are removed anywhere in the key, not only at the ends, so "AB-CD" equals "ABCD";
        /// a null key stays null.
        /// </summary>
        private static string Normalize(string licenseKey) => licenseKey?.Replace("-", string.Empty).Trim();
    }
}
