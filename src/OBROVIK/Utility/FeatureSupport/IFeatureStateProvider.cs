/*
 * Read-side contract for the project title and overall feature state. It answers which features,
 * functions and capabilities are enabled and which features need a license.
 */
using OBROVIK.Utility.FeatureSupport.Models;
using System.Collections.Generic;

namespace OBROVIK.Utility.FeatureSupport
{
    public interface IFeatureStateProvider
    {
        string ProjectTitle { get; }
        bool IsFeatureEnabled(Feature obrovikFeature);
        bool IsFunctionEnabled(Function obrovikFunction);
        CapabilityState GetCapabilityState(Capability capability);
        FeatureState GetFeatureState();
        bool RequiresLicense(Feature obrovikFeature);
        IEnumerable<Feature> GetAllLicenseFeatures();
    }
}
