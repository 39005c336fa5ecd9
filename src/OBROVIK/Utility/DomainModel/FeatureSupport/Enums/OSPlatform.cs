namespace OBROVIK.Utility.DomainModel.FeatureSupport.Enums
{
    /// <summary>
    /// Platform the service runs on, as reported in the system configuration.
    /// </summary>
    public enum OSPlatform
    {
        Windows,
        Unix,
        OSX
    }
}
