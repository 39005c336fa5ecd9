/*
 * Contract for loading one configuration made of a feature set, a brand and a collection of system
 * capabilities.
 */
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using System.Collections.Generic;

namespace OBROVIK.Utility.FeatureSupport
{
    public interface IFeatureActivator
    {
        void LoadConfiguration(FeatureSet featureSet, Brand branding, IEnumerable<SysCapability> capabilitySet);
    }
}
