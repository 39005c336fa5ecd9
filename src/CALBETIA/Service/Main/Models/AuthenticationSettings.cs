/*
 * Names the HTTP header and the two cookies used for authentication. SetCookie is a settable
 * static field; the other two are get-only.
 */
namespace CALBETIA.Service.Main.Models
{
    public static class AuthenticationSettings
    {
        public static string SetCookie = "Set-Cookie";

        public static string CookieName { get; } = "access_token";

        public static string AuthenticationTypeCookie { get; } = "authentication_type";
    }
}
