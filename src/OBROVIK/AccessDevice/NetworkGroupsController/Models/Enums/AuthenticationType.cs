namespace OBROVIK.AccessDevice.NetworkGroupsController.Models.Enums
{
    /// <summary>
    /// How users of the device are authenticated: not at all, by the device itself or by a network server.
    /// </summary>
    public enum AuthenticationType
    {
        Off,
        Local,
        Network
    }
}
