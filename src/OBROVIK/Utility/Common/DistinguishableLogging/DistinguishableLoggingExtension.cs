using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security.Logger;
using System;

namespace OBROVIK.Utility.Common.DistinguishableLogging
{
    /// <summary>
    /// Provides methods for providing distinguishable log messages with standardized possible important error fragments that is convenient to filter.
    /// </summary>
    public static class DistinguishableLoggingExtension
    {
        /// <summary>
        /// Logs the message with the standardized fragment that matches the old log messages.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="deviceId">The device identifier.</param>
        /// <param name="ip">The ip.</param>
        /// <param name="message">The message.</param>
        /// <param name="troubleshooting">The troubleshooting.</param>
        public static void DistinguishableLogging(this ILogger logger, string deviceId, string ip, string message, string troubleshooting)
        {
            // Uses the secure logger so the device id is hashed and the IP goes through the secure
            // handler instead of being written as given.
            logger.SecureLogError(new FormattableString[]
            {
$"[Possible important error]",
$"[Category: Device communication issue]",
$"[Device id: {deviceId:hash}]",
$"[IP: {ip:secure}] ",
$"[Description: {message}]",
$"[Troubleshooting: {troubleshooting}]"
            });
        }

        /// <summary>
        /// Logs the message with the standardized fragment that matches the old log messages.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="message">The message.</param>
        /// <param name="troubleshooting">The troubleshooting.</param>
        public static void DistinguishableDordalixLogging(this ILogger logger, string message, string troubleshooting)
        {
            // Plain LogError is used because this message carries no device id or address to mask.
            logger.LogError(
$"\r\n[Possible important error]" +
$"\r\n[Category: DORDALIX communication issue]" +
$"\r\n[Description: {message}]" +
$"\r\n[Troubleshooting: {troubleshooting}]");
        }

        /// <summary>
        /// Logs the message with the standardized fragment that matches the old log messages.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="message">The message.</param>
        /// <param name="troubleshooting">The troubleshooting.</param>
        public static void DistinguishableLogging(this ILogger logger, string message, string troubleshooting)
        {
            // Same fixed bracket layout as the other methods so all possible important errors can
            // be filtered by one text pattern.
            logger.LogError(
$"\r\n[Possible important error]" +
$"\r\n[Category: General communication issue]" +
$"\r\n[Description: {message}]" +
$"\r\n[Troubleshooting: {troubleshooting}]");
        }

        /// <summary>
        /// Log the counter message with the standardized fragment.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="deviceId"></param>
        /// <param name="counterName"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <param name="message"></param>
        /// <param name="parameters"></param>
        public static void DistinguishableCounterLogging(this ILogger logger, string deviceId, string counterName, long? oldValue, long? newValue, string message, params object[] parameters)
        {
            // The message text is passed as a format string with parameters, so braces in it are
            // read as placeholders; null counter values print as empty.
            logger.LogError(
$"\r\n[Possible important error]" +
$"\r\n[Category: Counters issue]" +
$"\r\n[Device id: {Security.LogProtector.Hash(deviceId)}]" + // the device id is hashed because will be better both for tracking the device and for privacy.
$"\r\n[Counter name: {counterName}]" +
$"\r\n[Old value: {oldValue}]" +
$"\r\n[New value: {newValue}]" +
$"\r\n[Description: {message}]",
parameters);
        }
    }
}
