/*
 * Holds the configured result: the feature models the customer can access, plus the feature set
 * they were built for.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.FeatureSupport;

namespace OBROVIK.Utility.FeatureSupport.Models.Internal
{
    internal class ApplicationConfiguration
    {
        public ApplicationConfiguration(IEnumerable<Feature> featureSet, FeatureSet featureSetEnum, Brand brand = Brand.Ndmobility, int runType = 0)
        {
            FeatureSet = featureSet;
            FeatureSetEnum = featureSetEnum;
        }

        /// <summary>
        /// Fallback configuration with no features, under the Unregistered set.
        /// </summary>
        public static ApplicationConfiguration Default()
        {
            return new ApplicationConfiguration(new List<Feature>(), DomainModel.FeatureSupport.FeatureSet.Unregistered, DomainModel.FeatureSupport.Brand.Ndmobility, 0);
        }

        public FeatureSet FeatureSetEnum { get; set; }
        /// <summary>
        /// Features that the customer can access.
        /// </summary>
        public IEnumerable<Feature> FeatureSet { get; private set; }
        /// <summary>
        /// Capabilities that the system has or doesn't have.
        /// </summary>
        public IEnumerable<SysCapability> CapabilitySet { get; set; }
        /// <summary>
        /// No constructor code assigns this, so it keeps the default 0.
        /// </summary>
        public int RunType { get; private set; }
        public Brand Branding { get; set; }
    }
}
