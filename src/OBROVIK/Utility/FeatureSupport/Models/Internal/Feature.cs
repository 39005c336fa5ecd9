/*
 * Pairs one feature key with the function models it owns and its enabled and visible flags.
 */
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Utility.FeatureSupport.Models.Internal
{
    internal class Feature
    {
        public Feature(Utility.FeatureSupport.Feature featureKey, IEnumerable<Function> functions, bool enabled, bool visibility)
        {
            FeatureKey = featureKey;
            AssociatedFunctions = functions;
            Enabled = enabled;
            Visibility = visibility;
        }

        public Utility.FeatureSupport.Feature FeatureKey { get; set; }
        public IEnumerable<Function> AssociatedFunctions { get; private set; }
        public bool Enabled { get; private set; }
        public bool Visibility { get; private set; }
        /// <summary>
        /// Append returns a new lazy sequence instead of changing the old one, so code already
        /// holding the previous AssociatedFunctions does not see the addition. Duplicates are not
        /// checked.
        /// </summary>
        public void AddFunction(Function function)
        {
            AssociatedFunctions = AssociatedFunctions.Append(function);
        }
    }
}
