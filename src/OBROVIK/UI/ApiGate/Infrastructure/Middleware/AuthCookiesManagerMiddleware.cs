/*
 * Pushes a session's expiry forward by the inactivity period when the caller signed in with a
 * timeout session and the login control settings turn on automatic logout. The request is then
 * passed on in every case.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Renews a session with a timeout on each request, so it expires only after the configured
    /// inactivity period.
    /// </summary>
    public class AuthCookiesManagerMiddleware
    {
        private readonly RequestDelegate _next;

        public AuthCookiesManagerMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            var authentication = context.Authentication;
            if (authentication.GetAuthenticationType() == AuthenticationType.SessionWithTimeout)
            {
                // A missing security service or null settings leaves the expiry unchanged, and the
                // request is not failed.
                var loginControl = IoC.Instance().Get<ISystemSecurityService>()?.GetLoginControlSettings();
                if (loginControl != null && loginControl.AutomaticAccountLogout)
                {
                    authentication.ExtendExpiration(loginControl.InactivityPeriod);
                }
            }

            await _next(context);
        }
    }
}
