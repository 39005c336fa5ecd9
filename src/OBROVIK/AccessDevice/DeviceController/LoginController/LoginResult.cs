/*
 * Holds a login outcome as a user token plus a result code; the enum has sixteen distinct values,
 * and its six upper-case names are aliases of existing ones.
 */
namespace OBROVIK.AccessDevice.DeviceController.LoginController
{
    using Core.Services.Soap.AuthenticationAuthorization;

    public class LoginResult
    {
        #region Properties

        public USERTOKEN_ENTRY UserToken { get; set; }
        public LoginResultCodeType ResultCode { get; set; }

        #endregion Properties

        public enum LoginResultCodeType
        {
            Success,
            InternalError,
            AuthenticationError,
            PasswordPolicyError,
            InvalidUserIdError,
            InvalidPasswordOrUserError,
            InvalidPasswordError,
            AccountLockoutError,
            DeepSleepNowError,
            DomainNameError,
            PasswordExpiredError,
            OutOfLoginSessionError,
            NotSupportedError,
            KerberosSkewError,
            InvalidTokenError,
            InvalidAuthenticationTypeError,
            /// <summary>
            /// The aliases add no new values: WRONG_PASSWORD equals InvalidPasswordError, value 6,
            /// so a switch with case labels for both names would not compile, and ToString on a
            /// shared value may print either name.
            /// </summary>
            LOGIN_OK = Success,
            WRONG_PASSWORD = InvalidPasswordError,
            WRONG_USER = InvalidUserIdError,
            ACCOUNT_TEMPORARY_LOCK = AccountLockoutError,
            WRONG_CLIENT_CERT = AuthenticationError,
            EXSLUSIVE_CONTROL = OutOfLoginSessionError,
        }
    }
}
