/*
 * Reverse-proxies a request to another process when its first path segment names a service that no
 * local controller route starts with. The registry client supplies that service's endpoint.
 * Method, body and headers are copied into an outbound request, and the status, headers and body
 * of the answer are streamed back. When there is no segment, no registry client, a local route, or
 * no endpoint from the registry, the request goes to the next middleware. A proxied request never
 * reaches it.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using OBROVIK.Utility.Communication.Clients.Abstract;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Routes a request whose first path segment is the base route (uri name) of a service that
    /// this process does not host to the process the service registry names for it, and copies
    /// that process's answer back.
    /// </summary>
    public class RequestRouteMiddleware
    {
        /// <summary>
        /// A single static client serves every request, so connections are pooled rather than
        /// opened per request.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient();
        private readonly RequestDelegate _next;
        private readonly IActionDescriptorCollectionProvider _actions;

        public RequestRouteMiddleware(RequestDelegate next, IActionDescriptorCollectionProvider actions)
        {
            _next = next;
            _actions = actions;
        }

        public async Task Invoke(HttpContext context)
        {
            // For example, the path /view-service/folders/3 gives view-service, while the path /
            // gives null.
            var uriName = context.Request.Path.Value?.Split('/', StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
            var registryClient = context.RequestServices.GetService(typeof(IRegistryClient)) as IRegistryClient;
            if (uriName == null || registryClient == null || IsLocalRoute(uriName))
            {
                await _next(context);
                return;
            }

            var service = await registryClient.GetService(uriName);
            if (service?.ServiceEndpoint == null)
            {
                await _next(context);
                return;
            }

            // GetLeftPart(Authority) keeps only the endpoint's scheme, host and port, so any path
            // in the endpoint is dropped. The incoming path and query are then appended unchanged.
            var target = new Uri(service.ServiceEndpoint.GetLeftPart(UriPartial.Authority) + context.Request.Path + context.Request.QueryString);
            using (var request = new HttpRequestMessage(new HttpMethod(context.Request.Method), target))
            {
                // A body is attached only when a positive length is given or a transfer encoding
                // is declared, so a GET goes out without content.
                if (context.Request.ContentLength > 0 || context.Request.Headers.ContainsKey("Transfer-Encoding"))
                {
                    request.Content = new StreamContent(context.Request.Body);
                }

                foreach (var header in context.Request.Headers.Where(h => !string.Equals(h.Key, "Host", StringComparison.OrdinalIgnoreCase)))
                {
                    // The request header collection refuses content headers such as Content-Type,
                    // so those go on the content instead. When there is no body, they are dropped.
                    if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value.ToArray()))
                    {
                        request.Content?.Headers.TryAddWithoutValidation(header.Key, header.Value.ToArray());
                    }
                }

                // ResponseHeadersRead returns as soon as the headers arrive, so the body is
                // streamed to the caller rather than buffered first.
                using (var response = await Client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead))
                {
                    context.Response.StatusCode = (int)response.StatusCode;
                    // Transfer-Encoding is skipped because the local server frames the copied body
                    // itself.
                    foreach (var header in response.Headers.Concat(response.Content.Headers).Where(h => !string.Equals(h.Key, "Transfer-Encoding", StringComparison.OrdinalIgnoreCase)))
                    {
                        context.Response.Headers[header.Key] = header.Value.ToArray();
                    }

                    await response.Content.CopyToAsync(context.Response.Body);
                }
            }
        }

        /// <summary>
        /// True when a controller of this process has a route that starts with the segment.
        /// </summary>
        private bool IsLocalRoute(string uriName)
        {
            return _actions.ActionDescriptors.Items.Any(a => a.AttributeRouteInfo?.Template != null
                && a.AttributeRouteInfo.Template.TrimStart('/').Split('/')[0].Equals(uriName, StringComparison.OrdinalIgnoreCase));
        }
    }

    public static class RequestRouteMiddlewareExtensions
    {
        public static IApplicationBuilder UseRequestRoute(this IApplicationBuilder app)
        {
            return app.UseMiddleware<RequestRouteMiddleware>();
        }
    }
}
