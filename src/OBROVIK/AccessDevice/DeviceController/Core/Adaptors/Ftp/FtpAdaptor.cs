using System;
using System.IO;
using System.Net;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using OBROVIK.Utility.Common.Log;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Ftp
{
    /// <summary>
    /// Uploads files to the device's FTP server. Put returns 0 on success, the FTP status code
    /// when the server refused, and -1 when the server could not be reached.
    /// </summary>
    public class FtpAdaptor : Adaptor, IFtpAdaptor
    {
        private static readonly ILogger<FtpAdaptor> logger = Logger.Create<FtpAdaptor>();

        public FtpAdaptor()
        {
            AdaptorName = "Ftp";
        }

        /// <summary>
        /// Returns true only when the server answers the PWD request under the given login. Any
        /// exception, such as a refused login, a timeout or an unknown host, is logged and gives
        /// false.
        /// </summary>
        public bool TryConnect(FtpParams parameters)
        {
            try
            {
                var request = CreateRequest(parameters, string.Empty, WebRequestMethods.Ftp.PrintWorkingDirectory);
                using (request.GetResponse())
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                logger.LogError($"FTP connect to {parameters.Address}:{parameters.Port}: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// The whole file is read into memory before the upload. An error while reading it is not
        /// caught here; it reaches the caller.
        /// </summary>
        public int Put(FtpParams parameters, string fileName, string path)
        {
            return Put(parameters, File.ReadAllBytes(fileName), path);
        }

        public int Put(FtpParams parameters, byte[] bytes, string path)
        {
            try
            {
                var request = CreateRequest(parameters, path, WebRequestMethods.Ftp.UploadFile);
                request.ContentLength = bytes.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
                // The upload is confirmed only once GetResponse returns. A refusal by the server
                // arrives there as a WebException that carries an FtpWebResponse.
                using (request.GetResponse())
                {
                    return 0;
                }
            }
            catch (WebException ex) when (ex.Response is FtpWebResponse)
            {
                // The exception filter guarantees this cast. For example, a 550 file-unavailable
                // refusal returns 550 to the caller.
                var status = ((FtpWebResponse)ex.Response).StatusCode;
                logger.LogError($"FTP put {path} to {parameters.Address}: {status}");
                return (int)status;
            }
            catch (Exception ex)
            {
                // Anything without an FTP reply, such as a name-resolution failure or no answer at
                // all, is reported as -1, a value no FTP status code takes.
                logger.LogError($"FTP put {path} to {parameters.Address}: {ex.Message}");
                return -1;
            }
        }

        private static FtpWebRequest CreateRequest(FtpParams parameters, string path, string method)
        {
            string host = parameters.Address.Contains(":") ? "[" + parameters.Address + "]" : parameters.Address;
            var request = (FtpWebRequest)WebRequest.Create(new Uri($"ftp://{host}:{parameters.Port}/{(path ?? string.Empty).TrimStart('/')}"));
            request.Method = method;
            request.Credentials = new NetworkCredential(parameters.User, parameters.Pass);
            request.Timeout = parameters.Timeout;
            request.UseBinary = true;
            return request;
        }
    }
}
