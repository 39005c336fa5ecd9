namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Abstract
{
    /// <summary>
    /// Finds the descriptor that tells how a tracked property is compared and converted.
    /// </summary>
    public interface ITrackedPropertyDescriptorFactory
    {
        TrackedPropertyDescriptor GetPropertyDescriptor(TrackedProperty trackedDeviceProperty);

        bool IsDescriptorDefined(TrackedProperty trackedDeviceProperty);
    }
}
