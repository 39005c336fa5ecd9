using OBROVIK.Utility.DomainModel.FeatureSupport;

namespace OBROVIK.Utility.FeatureSupport.Models.Internal
{
    /// <summary>
    /// This class is mostly a duplicate of the function context because
    ///  we need to not expose the model and to have many functions of one function context instances
    ///  because it is a one to many relationship.
    /// </summary>
    internal class Function
    {
        /// <summary>
        /// Flags are fixed here; the private setters mean they cannot change afterwards.
        /// </summary>
        public Function(Utility.FeatureSupport.Function functionKey, bool enabled, bool visibility)
        {
            FunctionKey = functionKey;
            Enabled = enabled;
            Visibility = visibility;
        }

        /// <summary>
        /// The key refers to the function enum, not to this class, which has the same name.
        /// </summary>
        public Utility.FeatureSupport.Function FunctionKey { get; private set; }
        public bool Enabled { get; private set; }
        public bool Visibility { get; private set; }
    }
}
