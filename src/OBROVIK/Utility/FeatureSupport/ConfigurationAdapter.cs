/*
 * Builds an ApplicationConfiguration for one feature set by reading attributes on the Feature and
 * Function enum fields. GetFeatures keeps the features supported in the set. BuildFeatureSets then
 * gets each feature's functions from GetFunctions and wraps them through BuildFunctionSet. A
 * function can therefore appear only under a feature that passed the first filter, and every
 * wrapped feature and function starts enabled and visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Attributes;
using OBROVIK.Utility.FeatureSupport.Models.Internal;

namespace OBROVIK.Utility.FeatureSupport
{
    /// <summary>
    /// This class adapts a feature set to the application's features and functions.
    /// </summary>
    internal class ConfigurationAdapter
    {
        /// <summary>
        /// The feature query is lazy and is enumerated once, inside BuildFeatureSets.
        /// </summary>
        public ApplicationConfiguration GetApplicationConfiguration(FeatureSet featureSet, Brand branding)
        {
            var features = GetFeatures(featureSet);
            var appConfiguration = new ApplicationConfiguration(BuildFeatureSets(featureSet, features), featureSet);
            return appConfiguration;
        }

        /// <summary>
        /// Build a list of features that are supported in the given feature set.
        /// </summary>
        /// <param name="featureSet">The feature set the features must be supported in.</param>
        private IEnumerable<Feature> GetFeatures(FeatureSet featureSet)
        {
            // The enum's underlying value field has no SupportedIn attribute, so it drops out.
            // Each remaining field name is parsed back into its enum value. A field marked
            // SupportedIn for two sets is returned for either set.
            return typeof(Feature)
                .GetFields()
                .Where(t => t.GetCustomAttributes<SupportedInAttribute>().Any(x => x.FeatureSet == featureSet))
                .Select(y => (Feature)Enum.Parse(typeof(Feature), y.Name));
        }
        private IEnumerable<Function> GetFunctions(FeatureSet featureSet, Feature feature)
        {
            // A function must carry both a Feature attribute naming this feature and a SupportedIn
            // attribute for this set.
            return typeof(Function)
                .GetFields()
                .Where(t => t.GetCustomAttributes<FeatureAttribute>().Any(x => x.Feature == feature) && t.GetCustomAttributes<SupportedInAttribute>().Any(y => y.FeatureSet == featureSet))
                .Select(y => (Function)Enum.Parse(typeof(Function), y.Name));
        }
        private IEnumerable<Models.Internal.Feature> BuildFeatureSets(FeatureSet featureSet, IEnumerable<Feature> features)
        {
            var featureSets = new List<Models.Internal.Feature>();

            foreach (var item in features)
            {
                var functionList = GetFunctions(featureSet, item);
                var functionSet = BuildFunctionSet(functionList);
                // A feature with no matching functions is still added, with an empty function
                // list.
                featureSets.Add(new Models.Internal.Feature(item, functionSet, true, true));
            }
            return featureSets;
        }
        private IEnumerable<Models.Internal.Function> BuildFunctionSet(IEnumerable<Function> functions)
        {
            var functionSets = new List<Models.Internal.Function>();

            foreach (var item in functions)
            {
                functionSets.Add(new Models.Internal.Function(item, true, true));
            }

            return functionSets;
        }
    }
}
