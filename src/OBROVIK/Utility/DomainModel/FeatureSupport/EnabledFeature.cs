/*
 * Plain pair of a feature name held as text and its enabled flag.
 */
namespace OBROVIK.Utility.DomainModel.FeatureSupport
{
    public class EnabledFeature
    {
        public string Feature { get; set; }

        public bool IsEnabled { get; set; }
    }
}
