/*
 * Serves GET /apidocs as a Razor view that maps each of the four API versions to its Swagger JSON
 * URL. The action itself is hidden from the generated documentation.
 */
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;

namespace OBROVIK.Main.Launcher.SwaggerUi
{
    [Route("/apidocs")]
    public class SwaggerUiController : Controller
    {
        const string MainRoute = "/apidocs";
        const string UrlFormat = "/apidocs/{0}/ndmapi.json";

        public const string RouteTemplate = "apidocs/{apiVersion}/ndmapi.json";

        [HttpGet]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult Index()
        {
            return View("~/wwwroot/OBROVIK.UI.Web/swagger.cshtml", GetDiscoveryUrls());
        }

        private IDictionary<string, string> GetDiscoveryUrls()
        {
            var urls = new Dictionary<string, string>();

            // For example, v1.0 maps to /apidocs/v1.0/ndmapi.json, which is the path UseSwagger
            // serves for apiVersion v1.0.
            urls.Add("v0.8", string.Format(UrlFormat, "v0.8"));
            urls.Add("v0.9", string.Format(UrlFormat, "v0.9"));
            urls.Add("v1.0", string.Format(UrlFormat, "v1.0"));
            urls.Add("v1.1", string.Format(UrlFormat, "v1.1"));

            return urls;
        }
    }
}
