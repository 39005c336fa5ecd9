namespace OBROVIK.Utility.DomainModel.FeatureSupport
{
    /// <summary>
    /// Product editions; each one selects the features and functions marked for it.
    /// </summary>
    public enum FeatureSet
    {
        None,
        Unregistered,
        Community,
        Lite,
        Essential,
        Advanced,
        Exstream,
        UUG,
        Gateway,
        Full
    }
}
