/*
 * Sets up cookie authentication whose cookie payload is read and written by JwtDataFormat, and
 * adds the matching request-pipeline steps. ConfigureAuthentication must be called on the service
 * collection before UseAuthenticationMiddleware runs on the app. Unauthenticated requests are not
 * sent to a login page: paths containing "apidocs" get a 302 to the sign-in route, and all others
 * get 401.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Authentication;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Middleware class for JWT Authentication.
    /// </summary>
    public static class AuthenticationMiddleware
    {
        /// <summary>
        /// Configures the authentication.
        /// </summary>
        /// <param name="services">The services.</param>
        public static void ConfigureAuthentication(this IServiceCollection services)
        {
            services.AddAuthentication(CookieAuthenticationDefaults.AuthenticationScheme)
                .AddCookie(options =>
                {
                    options.LoginPath = new PathString("/");
                    // The ticket is stored in the format produced by JwtDataFormat rather than the
                    // default cookie format.
                    options.TicketDataFormat = new JwtDataFormat();
                    options.Cookie.Name = AuthenticationSettings.AccessTokenCookieName;
                    options.Events = new CookieAuthenticationEvents
                    {
                        OnRedirectToLogin = context =>
                        {                            
                            // Runs before the path check, so it applies to both the 302 and 401
                            // outcomes.
                            context.HttpContext.Authentication.LogOut();
                            if (context.Request.Path.Value.Contains("apidocs"))
                            {
                                // AJAX request for SwaggerDocs failed. 
                                // Need to reauthenticate by redirecting to the SignIn page
                                context.Response.Headers["Location"] = "/#/signIn";
                                // A request for /apidocs/index.html gets Location /#/signIn plus a
                                // requested_uri cookie holding /apidocs/index.html.
                                context.Response.Cookies.Append("requested_uri", context.Request.Path.Value);
                            }
                            // The status is 302 only in the apidocs case, where the Location
                            // header above was set.
                            context.Response.StatusCode = context.Request.Path.Value.Contains("apidocs") ? 302 : 401;
                            return Task.FromResult(0);
                        }
                    };
                });
        }

        /// <summary>
        /// Uses the authentication middleware.
        /// </summary>
        /// <param name="app">The application.</param>
        public static void UseAuthenticationMiddleware(this IApplicationBuilder app)
        {
            app.UseAuthentication();
            // These run after UseAuthentication, so HttpContext.User is already populated when
            // they execute.
            app.UseMiddleware<LogOutAfterRestartMiddleware>();
            app.UseMiddleware<UserExistenceMiddleware>();
            app.UseMiddleware<AuthCookiesManagerMiddleware>();
        }
    }
}
