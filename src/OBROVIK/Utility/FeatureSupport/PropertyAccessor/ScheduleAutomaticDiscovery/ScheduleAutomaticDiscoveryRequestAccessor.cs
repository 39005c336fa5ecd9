using System;

using OBROVIK.Utility.DomainModel.Discovery;

namespace OBROVIK.Utility.FeatureSupport.PropertyAccessor.ScheduleAutomaticDiscovery
{
    /// <summary>
    /// Retrieve the schedule for a discovery details with automatic discovery
    /// </summary>
    public class ScheduleAutomaticDiscoveryRequestAccessor : IModelPropertyAccessor
    {
        /// <inheritdoc cref="IModelPropertyAccessor.ExpectedModelType"/>
        public Type ExpectedModelType => typeof(DiscoveryDetails);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractedPropertyType"/>
        public Type ExtractedPropertyType => typeof(AutomaticDiscovery);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractPropertyValue"/>
        public object ExtractPropertyValue(object theModelObject)
        {
            // The direct cast throws InvalidCastException if the model is not a DiscoveryDetails,
            // so callers must match ExpectedModelType first. A null AutomaticDiscovery is returned
            // as is and means no automatic discovery was requested.
            return ((DiscoveryDetails)theModelObject).AutomaticDiscovery;
        }
    }
}
