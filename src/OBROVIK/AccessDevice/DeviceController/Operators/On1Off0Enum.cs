namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Device values of an on/off setting written as 1 and 0.
    /// </summary>
    public enum On1Off0Enum
    {
        Off = 0,
        On = 1
    }
}
