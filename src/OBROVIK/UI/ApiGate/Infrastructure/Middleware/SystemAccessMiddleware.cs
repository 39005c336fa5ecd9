/*
 * Lets a request through when the auth service reports the caller as local. Any other caller
 * passes only if the login control settings allow remote access or cannot be read. A refused
 * request gets a 403 whose ApiError body is written by the base class, and the pipeline stops
 * there.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.DomainModel.Common;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Refuses requests from other machines while the login control settings do not allow remote
    /// access.
    /// </summary>
    public class SystemAccessMiddleware : MiddlewareBase
    {
        private static readonly ILogger<SystemAccessMiddleware> Logger = OBROVIK.Utility.Common.Log.Logger.Create<SystemAccessMiddleware>();

        private readonly RequestDelegate _next;

        public SystemAccessMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            var authService = IoC.Instance().Get<IAuthService>();
            // Without an auth service, every caller counts as remote, so the decision then rests
            // on the settings alone.
            bool isLocalCaller = authService != null && authService.CheckIfLocalCaller(context);

            if (!isLocalCaller && !IsRemoteAccessAllowed())
            {
                await ReturnErrorResult(context, HttpStatusCode.Forbidden, ApiErrorCode.RemoteAccessNotAllowed,
                    "Remote access is not allowed");
                return;
            }

            await _next(context);
        }

        /// <summary>
        /// Settings that cannot be read (e.g. no database yet) do not block the request.
        /// </summary>
        private static bool IsRemoteAccessAllowed()
        {
            try
            {
                // A missing security service or null settings count as allowed, the same as a
                // failed read.
                var loginControl = IoC.Instance().Get<ISystemSecurityService>()?.GetLoginControlSettings();
                return loginControl == null || loginControl.AllowRemoteAccess;
            }
            catch (Exception ex)
            {
                Logger.LogWarning($"Login control settings could not be read: {ex.Message}");
                return true;
            }
        }
    }
}
