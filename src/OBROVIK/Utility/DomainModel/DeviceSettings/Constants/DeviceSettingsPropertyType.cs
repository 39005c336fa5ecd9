namespace OBROVIK.Utility.DomainModel.DeviceSettings.Constants
{
    /// <summary>
    /// Flag bits of a property's logic type in a model's logic table, above the operator variant (the low four
    /// bits) and the rotate-name bits the paper operators read.
    /// </summary>
    public enum DeviceSettingsPropertyType
    {
        ReadWrite = 0x10000
    }
}
