/*
 * Lists the authentication-service route segments and turns a few of them into full URLs by
 * appending them to a given address with a single '/'. No trailing slash is removed from the
 * address, so a base ending in '/' yields a double slash.
 */
namespace OBROVIK.Utility.Communication.Routes
{
    public class AuthRoutes
    {
        public const string MainRout = "authentication-service";

        public const string Login = "login";
        public const string Logout = "logout";
        public const string UserInformation = "user-information";
        public const string ChangePassword = "change-password";
        public const string SendResetPassword = "send-reset-password";
        public const string SendNotifyMailAdminToResetPassword = "send-email-admin";
        public const string ResetPassword = "reset-password";
        public const string GetEmail = "get-email";
        public const string ChangeEmail = "change-email";
        public const string SessionInfo = "session-info";
        public const string CheckLink = "link-avaliable";

        public static string GetMainUrl(string baseAddress)
        {
            return $"{baseAddress}/{MainRout}";
        }

        /// <summary>
        /// Like the other Get...Route helpers here, this expects baseAddress to already hold the
        /// service segment from GetMainUrl, e.g. "h/authentication-service" becomes
        /// "h/authentication-service/login".
        /// </summary>
        public static string GetLoginRoute(string baseAddress)
        {
            return $"{baseAddress}/{Login}";
        }

        public static string GetChangePasswordRoute(string baseAddress)
        {
            return $"{baseAddress}/{ChangePassword}";
        }

        public static string GetLogoutRoute(string baseAddress)
        {
            return $"{baseAddress}/{Logout}";
        }
    }
}
