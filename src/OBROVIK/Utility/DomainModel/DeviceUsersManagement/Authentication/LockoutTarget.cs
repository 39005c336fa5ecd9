namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    /// <summary>
    /// Which logins are locked out after too many failed attempts.
    /// </summary>
    public enum LockoutTarget
    {
        All,
        RemoteLoginOnly
    }
}
