/*
 * Exception type for failures of the firmware HTTP server, built from a message alone or from a
 * message with its underlying cause.
 */
using System;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer
{
    /// <summary>
    /// Failure of the firmware HTTP server.
    /// </summary>
    public class HttpServerException : Exception
    {
        public HttpServerException(string message) : base(message)
        {
        }

        public HttpServerException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
