/*
 * For a signed-in caller, looks up the token's login through the user service. When that user no
 * longer exists, it logs the session out and replaces the principal with an empty one. Later
 * middleware and controllers then see an anonymous request instead of a refused one.
 */
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using OBROVIK.Service.Users.Service;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Ends the session of a user that has been deleted since signing in.
    /// </summary>
    public class UserExistenceMiddleware
    {
        private readonly RequestDelegate _next;

        public UserExistenceMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            var authentication = context.Authentication;
            if (authentication.IsAuthenticated())
            {
                var login = authentication.GetUserLogin();
                var userService = IoC.Instance().Get<IUserService>();
                // An empty login or a missing user service skips the check and keeps the session.
                if (!string.IsNullOrEmpty(login) && userService != null && !userService.IsUserExist(login))
                {
                    authentication.LogOut();
                    context.User = new ClaimsPrincipal(new ClaimsIdentity());
                }
            }

            await _next(context);
        }
    }
}
