namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Abstract
{
    /// <summary>
    /// A device settings description that can be combined with the description of another model.
    /// </summary>
    public interface IMergeDeviceSettings<T>
    {
        T Merge(T mergeElement);
    }
}
