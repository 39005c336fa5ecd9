namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Enum
{
    /// <summary>
    /// Whether a password login is offered on the device panel and with which secret.
    /// </summary>
    public enum PasswordLoginType
    {
        Off,
        On,
        Use_password,
        Use_PIN
    }
}
