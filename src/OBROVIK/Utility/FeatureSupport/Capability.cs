/*
 * Named capabilities. HttpConnection is 0, so it is the default value.
 */
namespace OBROVIK.Utility.FeatureSupport
{
    public enum Capability
    {
        HttpConnection = 0,
        AnalyticsReporting
    }
}
