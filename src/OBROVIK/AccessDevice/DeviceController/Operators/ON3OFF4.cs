namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Device values of an on/off setting written as 3 and 4.
    /// </summary>
    public enum ON3OFF4
    {
        ON = 3,
        OFF = 4
    }
}
