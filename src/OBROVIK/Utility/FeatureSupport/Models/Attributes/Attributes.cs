namespace OBROVIK.Utility.FeatureSupport.Models.Attributes
{
    using OBROVIK.Utility.DomainModel.FeatureSupport;
    using System;

    /// <summary>
    /// A custom attribute describing the application behaviour desired.
    /// This attribute indicates the feature to which the current function belongs.
    /// This attribute will have no effect if it is used alone without any of the other attributes
    ///  described.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    internal class FeatureAttribute : Attribute
    {
        /// <summary>
        /// Gets the Feature.
        /// </summary>
        public Feature Feature { get; private set; }

        /// <summary>
        /// Initializes an instance of Feature Attribute
        /// </summary>
        /// <param name="feature">Feature.</param>
        public FeatureAttribute(Feature feature)
        {
            // Stored once at construction; a field carries at most one feature marker, so a
            // function belongs to a single feature.
            this.Feature = feature;
        }
    }
    /// <summary>
    /// A custom attribute describing if any Ipro License is required for the function to work
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    internal class RequireLicense : Attribute
    {
        /// <summary>
        /// Carries no data; its presence on a field is the whole marker, and nothing in the adapter
        /// reads it.
        /// </summary>
        public RequireLicense()
        { }
    }
    /// <summary>
    /// A custom attribute describing which license set the current function should belong to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    internal class SupportedInAttribute : Attribute
    {
        /// <summary>
        /// A field may carry this marker several times, one per licence set it is offered in.
        /// </summary>
        public FeatureSet FeatureSet { get; private set; }
        /// <summary>
        /// With no marker at all a field is never selected, whatever licence set is asked for.
        /// </summary>
        public SupportedInAttribute(FeatureSet featureSet)
        {
            FeatureSet = featureSet;
        }
    }
}
