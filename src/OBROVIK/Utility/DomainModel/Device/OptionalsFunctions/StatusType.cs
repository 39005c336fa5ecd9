namespace OBROVIK.Utility.DomainModel.Device.OptionalsFunctions
{
    /// <summary>
    /// Whether an optional function can be used on the device.
    /// </summary>
    public enum StatusType
    {
        Available = 0,
        Unavailable = 1,
        Valid = Available
    }
}
