using Microsoft.AspNetCore.Builder;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Adds the API gate's access checks to the pipeline.
    /// </summary>
    public static class AccessMiddlewareExtensions
    {
        public static IApplicationBuilder UseSystemAccess(this IApplicationBuilder app)
        {
            return app.UseMiddleware<SystemAccessMiddleware>();
        }

        public static IApplicationBuilder UseEulaAccess(this IApplicationBuilder app)
        {
            return app.UseMiddleware<EulaAccessMiddleware>();
        }
    }
}
