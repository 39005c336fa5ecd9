using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.System;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.Common;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Refuses API requests until the end user licence agreement is accepted; only the routes needed
    /// to accept it and the services' own registration pass before that.
    /// </summary>
    public class EulaAccessMiddleware : MiddlewareBase
    {
        /// <summary>
        /// Set while the agreement is pending; SystemService deletes it on acceptance.
        /// </summary>
        private const string UserEulaCookie = "eula_redirect_call";

        private static readonly ILogger<EulaAccessMiddleware> Logger = OBROVIK.Utility.Common.Log.Logger.Create<EulaAccessMiddleware>();

        private static readonly string EulaFilePath = Path.Combine("conf", "NDMEULA.json");

        private static readonly List<PathString> _allowedRoutes = new List<PathString>
        {
            new PathString("/" + ServiceRegistryRoutes.Type),
            new PathString("/" + SystemConfigurationRoutes.MainRout + "/" + SystemConfigurationRoutes.Eula),
            new PathString("/" + SystemConfigurationRoutes.MainRout + "/" + SystemConfigurationRoutes.SystemVersion)
        };

        private readonly RequestDelegate _next;

        public EulaAccessMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            if (!_allowedRoutes.Any(route => context.Request.Path.StartsWithSegments(route)) && !IsEulaAccepted())
            {
                context.Response.Cookies.Append(UserEulaCookie, context.Request.Path.Value ?? string.Empty);
                await ReturnErrorResult(context, HttpStatusCode.Forbidden, ApiErrorCode.EulaNotAccepted,
                    "The end user licence agreement is not accepted");
                return;
            }

            await _next(context);
        }

        /// <summary>
        /// Reads the flag from the database; when the database cannot answer, from the file that
        /// SystemService writes in its place. Anything unreadable counts as not accepted.
        /// </summary>
        private static bool IsEulaAccepted()
        {
            try
            {
                // A process that hosts no system configuration service (the replica) reads the same database.
                var systemDataAccess = IoC.Instance().Get<ISystemDataAccess>() ?? new SystemDataAccess();
                return systemDataAccess.GetSystemInformation().EulaAccepted;
            }
            catch (Exception ex)
            {
                Logger.LogWarning($"EULA state could not be read from the database: {ex.Message}");
            }

            try
            {
                var filePath = Path.Combine(Directory.GetCurrentDirectory(), EulaFilePath);
                if (File.Exists(filePath))
                {
                    var settings = JsonConvert.DeserializeObject<EULASettings>(File.ReadAllText(filePath));
                    return settings != null && settings.isEndUserAgreed;
                }
            }
            catch (Exception ex)
            {
                Logger.LogWarning($"EULA state could not be read from {EulaFilePath}: {ex.Message}");
            }

            return false;
        }
    }
}
