using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Ends a session whose token was issued before the server last started.
    /// </summary>
    public class LogOutAfterRestartMiddleware
    {
        private readonly RequestDelegate _next;

        public LogOutAfterRestartMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            var authentication = context.Authentication;
            if (authentication.IsAuthenticated())
            {
                var settings = IoC.Instance().Get<IOptions<AppSettings>>();
                if (settings != null && !authentication.IsTokenCreateTimeValid(settings.Value.ObrovikStartTime))
                {
                    // The cookie is dropped and the request goes on as anonymous.
                    authentication.LogOut();
                    context.User = new ClaimsPrincipal(new ClaimsIdentity());
                }
            }

            await _next(context);
        }
    }
}
