namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// Kind of an optional unit attached to a device.
    /// </summary>
    public enum OptionUnitType
    {
    }
}
