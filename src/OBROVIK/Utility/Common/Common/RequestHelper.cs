/*
 * Returns the first comma-separated entry of the Accept-Language header, weight suffix included,
 * or an empty string when absent.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Http;

namespace OBROVIK.Utility.Common.Common
{
    public static class RequestHelper
    {
        public static string GetLanguage(this HttpRequest request)
        {
            return request.Headers["Accept-Language"].ToString().Split(',').FirstOrDefault();
        }
    }
}
