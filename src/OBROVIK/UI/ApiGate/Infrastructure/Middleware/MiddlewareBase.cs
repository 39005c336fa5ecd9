using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.Common;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Base class for middleware that answers a request itself with an ApiError body.
    /// </summary>
    public abstract class MiddlewareBase
    {
        /// <summary>
        /// Writes the status code and the error as JSON; the pipeline is not continued.
        /// </summary>
        protected static Task ReturnErrorResult(HttpContext context, HttpStatusCode statusCode, ApiErrorCode errorCode, string message)
        {
            var error = new ApiError
            {
                Status = statusCode,
                ErrorCode = errorCode,
                Message = message
            };

            context.Response.StatusCode = (int)statusCode;
            context.Response.ContentType = "application/json";
            return context.Response.WriteAsync(JsonConvert.SerializeObject(error));
        }
    }
}
