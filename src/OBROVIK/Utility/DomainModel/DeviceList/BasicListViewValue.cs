namespace OBROVIK.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// Ids of the built-in device list views; view 1 holds the default group of all devices.
    /// </summary>
    public enum BasicListViewValue
    {
        Default = 1
    }
}
