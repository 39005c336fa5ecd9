namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Enum
{
    /// <summary>
    /// How users of the device are authenticated: not at all, by the device itself or by a network server.
    /// </summary>
    public enum DeviceAuthenticationType
    {
        Off,
        Local,
        Network
    }
}
