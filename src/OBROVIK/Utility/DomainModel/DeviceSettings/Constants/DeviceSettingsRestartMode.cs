namespace OBROVIK.Utility.DomainModel.DeviceSettings.Constants
{
    /// <summary>
    /// Restart a changed setting needs: none, a network restart or a restart of the whole device.
    /// </summary>
    public enum DeviceSettingsRestartMode
    {
        NONE = 0,
        NETWORK = 1,
        DEVICE = 2,
        NotDefined = NONE,
        RestartDevice = DEVICE,
        HARD_RESTART = DEVICE
    }
}
