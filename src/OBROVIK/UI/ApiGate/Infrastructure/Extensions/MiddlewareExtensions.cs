using Microsoft.AspNetCore.Builder;
using OBROVIK.UI.ApiGate.Infrastructure.Middleware;

namespace OBROVIK.UI.ApiGate.Infrastructure.Extensions
{
    /// <summary>
    /// Class for middleware extensions.
    /// </summary>
    public static class MiddlewareExtensions
    {        
        /// <summary>
        /// Uses the security headers middleware.
        /// </summary>
        /// <param name="app">The application.</param>
        /// <param name="builder">The security headers builder.</param>
        /// <returns></returns>
        public static IApplicationBuilder UseSecurityHeadersMiddleware(this IApplicationBuilder app, SecurityHeadersBuilder builder)
        {
            // The policy is built once at startup and the same instance serves every request, so
            // later changes to the builder have no effect.
            var options = builder.Build();
            return app.UseMiddleware<SecurityHeadersMiddleware>(options);
        }
    }
}
