/*
 * Exposes HTTP endpoints that restart or shut down this service-registry host, plus a liveness
 * check. Restart and Shutdown both return 200 at once and do their work on a background task. That
 * task kills all processes through the IProcessController resolved from the IoC container, then
 * stops the application. Restart can also forward the restart to the other master registries, and
 * asks the host restarter to start a new host before stopping this one.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Main.ServiceRegistry.Services.Abstract;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using MainLogger = OBROVIK.Utility.Common.Log.Logger;

namespace OBROVIK.Main.ProcessController.Controllers
{
    public class ProcessController : ControllerBase
    {
        private static readonly ILogger<ProcessController> Logger = MainLogger.Create<ProcessController>();
        private readonly IHostRestarter hostRestarter;
        private readonly IRegistryClient registryClient;
        private readonly IServiceRegistry serviceRegistry;
        private readonly IApplicationLifetime applicationLifetime;

        public ProcessController(
            IApplicationLifetime applicationLifetime,
            IHostRestarter hostRestart,
            IRegistryClient registryClient,
            IServiceRegistry serviceRegistry)
        {
            this.applicationLifetime = applicationLifetime;
            this.hostRestarter = hostRestart;
            this.registryClient = registryClient;
            this.serviceRegistry = serviceRegistry;
        }


        [HttpPost]
        [Route("service-registry/restart")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult Restart(bool restartOtherMasters)
        {
            Logger.LogDebug($"Restart... restartOtherMasters: {restartOtherMasters}");
            // The discarded task lets the response return before the work runs, so any exception
            // inside it never reaches the caller.
            _ = Task.Run(async () =>
            {
                // The delay gives the 200 response time to be sent before processes are killed and
                // the host stops.
                await Task.Delay(500); // wait some time to react to HTTP Post call

                if (restartOtherMasters)
                {
                    List<Uri> mastersUri = this.serviceRegistry.GetMastersUris();
                    Uri masterRegistryHostUri = new Uri(this.registryClient.RegistryHostURL);

                    foreach (var uri in mastersUri)
                    {
                        // Uri equality skips the master that matches this host's registry URL, so
                        // that master is not sent its own restart.
                        if (uri != masterRegistryHostUri)
                        {
                            Logger.LogInformation($"Sending RESTART to {uri.ToString().TrimEnd('/')}/service-registry/restart ...");
                            // The forwarded URL has no restartOtherMasters query, so peers bind it
                            // as false and do not forward it again. The post is not awaited.
                            _ = PostHelper.PostRequest($"{uri.ToString().TrimEnd('/')}/service-registry/restart");
                        }
                    }
                }

                // Managed processes are killed before the host restart is requested and the
                // application stops.
                IoC.Instance().GetRequiredService<IProcessController>().KillAll();

                this.hostRestarter.Restart();

                Logger.LogDebug("Restart: StopApplication...");
                this.applicationLifetime.StopApplication();

            });

            return base.Ok();
        }


        [HttpPost]
        [Route("service-registry/shutdown")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult Shutdown()
        {
            Logger.LogDebug("Shutdown...");
            _ = Task.Run(async () =>
            {
                await Task.Delay(500); // wait some time to react to HTTP Post call

                // Same sequence as Restart, but with no peer forwarding and no host restart.
                IoC.Instance().GetRequiredService<IProcessController>().KillAll();

                Logger.LogDebug("Shutdown: StopApplication...");
                this.applicationLifetime.StopApplication();

            });

            return Ok();
        }


        [HttpGet]
        [Route("service-registry/check-alive")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult CheckAlive()
        {
            // Does no work; a 200 only shows the host is serving requests.
            return Ok();
        }
    }
}
