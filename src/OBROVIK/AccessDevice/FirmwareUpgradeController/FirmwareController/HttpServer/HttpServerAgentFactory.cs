/*
 * Hands callers the firmware HTTP server agent through a static accessor that logs each request
 * and returns HttpServerAgent.Instance. The static constructor logs once, when the type is first
 * used, which also resolves the lazily created IoC logger.
 */
using System;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer
{
    public class HttpServerAgentFactory
    {
        private static readonly Lazy<Microsoft.Extensions.Logging.ILogger<HttpServerAgentFactory>> lazyLogger = IoC.Instance().GetLazy<Microsoft.Extensions.Logging.ILogger<HttpServerAgentFactory>>();

        public static Microsoft.Extensions.Logging.ILogger<HttpServerAgentFactory> log {
            get {
                return lazyLogger.Value;
            }
        }

        /// <summary>
        /// Runs once, before the first access to any static member.
        /// </summary>
        static HttpServerAgentFactory()
        {
            log.LogInformation("Init Agent factory.");
        }

        /// <summary>
        /// Get HttpServer agent
        /// </summary>
        /// <returns>agent</returns>
        public static IHttpServerAgent GetHttpServerAgent()
        {
            log.LogInformation("Try  to get server agent.");

            return HttpServerAgent.Instance;
        }
    }
}
