using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Startup puts it in the pipeline, but no file of the program shows what it does to a
    /// request, so it hands every request on unchanged.
    /// </summary>
    public class ReadmeModelsMiddleware
    {
        private readonly RequestDelegate _next;

        public ReadmeModelsMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public Task Invoke(HttpContext context)
        {
            return _next(context);
        }
    }
}
