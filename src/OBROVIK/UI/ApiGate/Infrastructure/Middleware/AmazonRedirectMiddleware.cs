/*
 * Sends requests whose path mentions an Amazon or discover-device redirect to a client-side route
 * on the same host, keeping the query string. Invoke picks the route by path and GetRedirectUrl
 * builds the absolute URL; when no URL is built, the request continues down the pipeline.
 */
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.Ioc;
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using OBROVIK.Utility.DomainModel.Application;
using static System.String;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    public class AmazonRedirectMiddleware
    {
        private readonly RequestDelegate _next;

        public AmazonRedirectMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            // Checked first, so a path containing both markers goes to the sign-in route.
            if (context.Request.Path.Value.IndexOf("amazon_redirect", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                var opt = IoC.Instance().Get<IOptions<AppSettings>>() ; 
                var redirectUrl = GetRedirectUrl(context, opt.Value, "/#/signin-amazon");
                if (!IsNullOrEmpty(redirectUrl))
                {
                    // The true flag makes this a permanent (301) redirect; returning skips later
                    // middleware.
                    context.Response.Redirect(redirectUrl, true);
                    return;
                }
            }

            else if (context.Request.Path.Value.IndexOf("discover_device_redirect", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                var opt = IoC.Instance().Get<IOptions<AppSettings>>();
                var redirectUrl = GetRedirectUrl(context, opt.Value, "/#/discover-device?amazonredirect=true");
                if (!IsNullOrEmpty(redirectUrl))
                {
                    context.Response.Redirect(redirectUrl, true);
                    return; 
                }
            }

            await _next(context);
        }

        internal static string GetRedirectUrl(HttpContext context, AppSettings opt, string redirectUri)
        {
            var isSslEnabled = context.Request.IsHttps;
            // Only a host whose text contains a configured port gets a URL; otherwise null lets
            // Invoke pass the request on.
            if (context.Request.Host.ToString().Contains(opt.HttpPort) || context.Request.Host.ToString().Contains(opt.HttpsPort))
            {
                var currentPort = isSslEnabled ? opt.HttpsPort : opt.HttpPort;
                var curScheme = isSslEnabled ? "https" : "http";
                return string.Format("{0}://{1}:{2}{3}{4}", curScheme, context.Request.Host.Host, currentPort, redirectUri, context.Request.QueryString.Value);
            } 

            return null; 
        }
    }
}
