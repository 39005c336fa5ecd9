namespace OBROVIK.Utility.DomainModel.FeatureSupport
{
    /// <summary>
    /// Product branding.
    /// </summary>
    public enum Brand
    {
        VigilOBROVIK,
        Ndmobility
    }
}
