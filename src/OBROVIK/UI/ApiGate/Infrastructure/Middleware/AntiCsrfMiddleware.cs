/*
 * Guards the request pipeline against cross-site request forgery. A request passes on to the next
 * middleware only when its CSRF token check succeeds or its path falls under a listed route;
 * otherwise it is answered with a 403 Forbidden error carrying the CSRF error code.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.DomainModel.Common;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    public class AntiCsrfMiddleware : MiddlewareBase
    {
        private readonly RequestDelegate _next;

        /// <summary>
        /// Matched by whole path segment, so "/apidocs" and "/apidocs/index" bypass the check but
        /// "/apidocsx" does not.
        /// </summary>
        private static readonly List<string> _alwaysAllowedRoutes = new List<string>
        {
            "apidocs"
        };

        public AntiCsrfMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            // The route list is consulted only when the token check fails, because ||
            // short-circuits.
            bool hasTokenMissingRole = context.Authentication.IsCsrfTokenValid() ||
                                       _alwaysAllowedRoutes.Any(route => context.Request.Path.StartsWithSegments(new PathString("/" + route)));
            if (!hasTokenMissingRole)
            {
                await ReturnErrorResult(context, HttpStatusCode.Forbidden, ApiErrorCode.CsrfTokenIncorrect,
                    "CSRF token is missing or incorrect");
                // Returning here ends the pipeline, so no later middleware sees a rejected
                // request.
                return;
            }

            await _next.Invoke(context);
        }
    }
}
