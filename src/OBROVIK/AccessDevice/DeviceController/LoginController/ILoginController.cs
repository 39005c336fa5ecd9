namespace OBROVIK.AccessDevice.DeviceController.LoginController
{
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

    /// <summary>
    /// Logs in to a device by the style its generation supports (LoginController).
    /// </summary>
    public interface ILoginController
    {
        LoginResult Login(bool ignoreLocalAuthOff = false);

        bool Login(LoginController.LoginLevel loginLevel);

        bool Login(LoginController.LoginLevel loginLevel, LoginController.LoginLevel wsdlLoginLevel);

        void Logout(USERTOKEN_ENTRY userToken);

        bool IsCCPasswordNotSupported();
    }
}
