namespace OBROVIK.Utility.DomainModel.DeviceSettings.Constants
{
    /// <summary>
    /// Kind of device as the model's presentation table types supported parameter 7175; a model
    /// that lists no type there is Unknown.
    /// </summary>
    public enum DeviceFunctionType : byte
    {
        Unknown = 0,
        Competitor = 1
    }
}
