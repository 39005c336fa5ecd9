/*
 * Writes the policy's headers onto each response before later middleware runs, then strips the
 * listed names. This way the headers are in place before anything starts the response.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Applies a security headers policy to every response.
    /// </summary>
    public class SecurityHeadersMiddleware
    {
        private readonly RequestDelegate _next;
        private readonly SecurityHeadersPolicy _policy;

        public SecurityHeadersMiddleware(RequestDelegate next, SecurityHeadersPolicy policy)
        {
            _next = next;
            _policy = policy ?? throw new ArgumentNullException(nameof(policy));
        }

        public async Task Invoke(HttpContext context)
        {
            var headers = context.Response.Headers;

            // Headers are set first and removed second, so a name that appears in both lists ends
            // up absent.
            foreach (var header in _policy.SetHeaders)
            {
                headers[header.Key] = header.Value;
            }

            foreach (var header in _policy.RemoveHeaders)
            {
                headers.Remove(header);
            }

            await _next(context);
        }
    }
}
