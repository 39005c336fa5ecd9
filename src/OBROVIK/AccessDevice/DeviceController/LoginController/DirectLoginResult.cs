namespace OBROVIK.AccessDevice.DeviceController.LoginController
{
    /// <summary>
    /// Outcome of LoginController.LoginDirect.
    /// </summary>
    public enum DirectLoginResult
    {
        Success,
        Failed,
        LoginNotRequired
    }
}
