/*
 * Hands out TftpServerAgent.Instance typed as ITftpServerAgent and logs every request; the static
 * constructor logs once, when the class is first used.
 */
using System;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.TftpServer
{
    public class TftpServerAgentFactory
    {
        private static readonly Lazy<ILogger<TftpServerAgentFactory>> lazyLogger = IoC.Instance().GetLazy<ILogger<TftpServerAgentFactory>>();

        public static ILogger<TftpServerAgentFactory> log
        {
            get { return lazyLogger.Value; }
        }

        static TftpServerAgentFactory()
        {
            log.LogInformation("Init TFTP Server Agent factory.");
        }

        public static ITftpServerAgent GetTftpServerAgent()
        {
            log.LogInformation("Try to get TFTP server agent.");
            return TftpServerAgent.Instance;
        }
    }
}
