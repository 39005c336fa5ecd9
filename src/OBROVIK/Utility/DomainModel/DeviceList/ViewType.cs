namespace OBROVIK.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// Kind of a device list view; stored as its number in the view_type column.
    /// </summary>
    public enum ViewType
    {
        Default = 0,
        Dynamic = 1,
        Static = 2,
        DeletedDevices = 3,
        All = Default,
        DynamicView = Dynamic,
        Custom = Static,
        Other = DeletedDevices
    }
}
