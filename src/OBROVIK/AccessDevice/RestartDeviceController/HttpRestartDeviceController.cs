/*
 * Sends a restart command to a device as a form POST over HTTP or HTTPS, after first reading a
 * setting over SNMP to choose which login pair to send. RestartDevice and RestartNetwork differ
 * only in the form body they pass to SendHttpToDevice. SendHttpToDevice builds the /basic/set.cgi
 * address from the SOAP adaptor's address and SSL flag, attaches the credentials returned by
 * GetCredential, and posts. GetCredential calls SendGetIntMessage against the SNMP adaptor before
 * any HTTP traffic starts. Only selected WebException statuses become
 * DeviceControllerTimeoutException; other failures end the call quietly, and the reply body is
 * never read.
 */
using System;
using System.Net;
using System.Text;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;

namespace OBROVIK.AccessDevice.RestartDeviceController
{
    internal class HttpRestartDeviceController : IRestartDeviceController
    {
        private string modelName;
        /// <summary>
        /// Supplies the address, the SSL flag and both credential pairs, and is read again on every
        /// send.
        /// </summary>
        private AdaptorParams adaptorParams;

        private const string SECURITY_AUTHENTICATION_OID = ".1.3.6.1.4.1.1347.42.23.1.8.0";
        /// <summary>
        /// GetCredential compares the SNMP reading of SECURITY_AUTHENTICATION_OID for equality with
        /// this value to pick the FTP credentials.
        /// </summary>
        private const int SECURITY_AUTHENTICATION_OFF_MASK = 0x4;

        /// <summary>
        /// Stands in for the private constructor, and each call creates a new instance.
        /// </summary>
        internal static IRestartDeviceController GetController(string modelName, AdaptorParams adaptorParams)
        {
            return new HttpRestartDeviceController(modelName,adaptorParams);
        }

        private HttpRestartDeviceController(string modelName, AdaptorParams adaptorParams)
        {
            this.modelName = modelName;
            this.adaptorParams = adaptorParams;
        }

        public void RestartDevice()
        {
            // Only the func value differs from the body RestartNetwork sends.
            string postData = @"okhtmfile=//basic//BasicRestart.htm&failhtmfile=//basic//BasicError.htm&func=restartEntireDevice";

            SendHttpToDevice(postData);
        }

        public void RestartNetwork()
        {
            string postData = @"okhtmfile=//basic//BasicNWRestart.htm&failhtmfile=//basic//BasicError.htm&func=restartNetworkInterface";

            SendHttpToDevice(postData);
        }

        /// <summary>
        /// Accepts a server certificate only when the TLS layer reported no policy errors; the
        /// signature matches RemoteCertificateValidationCallback.
        /// </summary>
        private bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }

        private void SendHttpToDevice(string postData)
        {
            HttpWebRequest req;
            HttpWebResponse response = null;

            try
            {
                string loginCgi = "/start/login.cgi";

                try
                {
                    // IsUseSSL sets both scheme and port: true gives https with :443, false gives
                    // http with :80.
                    bool httpsEnabled = adaptorParams.AdaptorSoapParams.IsUseSSL;
                    string httpVersion = httpsEnabled ? "https://" : "http://";
                    string defaultPostPort = httpsEnabled ? ":443" : ":80";

                    var encoding = new UTF8Encoding();

                    IPAddress ip = null;

                    if (IPAddress.TryParse(adaptorParams.AdaptorSoapParams.Address, out ip) && ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                    {
                        // This branch, like the other, posts straight to the settings handler.
                        req = (HttpWebRequest)HttpWebRequest.Create
                            (new Uri(httpVersion + "[" + adaptorParams.AdaptorSoapParams.Address.Replace("%" + ip.ScopeId, "") + "]" + defaultPostPort + "/basic/set.cgi"));
                    }
                    else
                    {
                        // Uri (server address)
                        req = (HttpWebRequest)HttpWebRequest.Create
                            (new Uri(httpVersion + adaptorParams.AdaptorSoapParams.Address + defaultPostPort + "/basic/set.cgi"));
                    }

                    // Proxy and Credentials
                    req.Proxy = null;
                    // Credentials are resolved here, so an SNMP read runs on every restart request
                    // before the POST is sent.
                    req.Credentials = GetCredential();

                    // POST params
                    req.Method = "POST";

                    // content type
                    req.ContentType = "application/x-www-form-urlencoded";
                    // convert POST data to byte array

                    var bytes = encoding.GetBytes(postData);

                    // stream from byte array
                    var requestWriter = req.GetRequestStreamAsync().Result;
                    requestWriter.Write(bytes, 0, bytes.Length);

                    // GET response
                    response = (HttpWebResponse)req.GetResponseAsync().Result;

                    response.Dispose();
                }
                catch (Exception e)
                {
                    // Only a WebException whose status is Timeout, ConnectFailure or
                    // ProxyNameResolutionFailure is reported, as DeviceControllerTimeoutException;
                    // anything else ends the send silently through the return below.
                    if (e is WebException)
                    {
                        if (((WebException)e).Status == WebExceptionStatus.Timeout
                            || ((WebException)e).Status == WebExceptionStatus.ConnectFailure
                            || ((WebException)e).Status == WebExceptionStatus.ProxyNameResolutionFailure)
                        {
                            throw new DeviceController.DeviceControllerTimeoutException("Timeout was expired.");
                        }
                    }
                    return;
                }
                finally
                {
                    // Releases the response whenever the request got far enough to receive one.
                    if (response != null)
                    {
                        response.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                // The outer handler lets the timeout exception thrown by the inner handler escape
                // and drops every other error.
                if (e is DeviceController.DeviceControllerTimeoutException)
                {
                    throw e;
                }
            }
        }


        /// <summary>
        /// Picks the HTTP login pair from an SNMP reading. A value equal to
        /// SECURITY_AUTHENTICATION_OFF_MASK, or -1 when SendGetIntMessage got no usable value,
        /// selects the FTP user and password; any other value selects the user access login and
        /// password.
        /// </summary>
        private NetworkCredential GetCredential()
        {
            SnmpTarget snmpTarget = new SnmpTarget(adaptorParams.AdaptorSnmpParams.ToHashtable());

            int value = SendGetIntMessage(snmpTarget, SECURITY_AUTHENTICATION_OID);

            if (value == SECURITY_AUTHENTICATION_OFF_MASK || value == -1)
            {
                return new NetworkCredential(adaptorParams.AdaptorFtpParams.User, adaptorParams.AdaptorFtpParams.Pass);
            }
            else
            {
                return new NetworkCredential(adaptorParams.AdaptorLoginParams.UserAccessLogin, adaptorParams.AdaptorLoginParams.UserAccessPassword);
            }
        }

        /// <summary>
        /// Returns the value at index 0 cast to int, or -1 when the agent reports a nonzero error
        /// status or no value. A ConnectionProblem status throws DeviceControllerTimeoutException
        /// instead, so -1 never stands for an unreachable device.
        /// </summary>
        private int SendGetIntMessage(SnmpTarget target, string oid)
        {
            int result = -1;
            SnmpData snmpData = AdaptorFactory.Instance.GetSnmpAdaptor().SendGet(target, oid);
            if (snmpData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new DeviceController.DeviceControllerTimeoutException("Timeout was expired.");
            }
            else if (snmpData.ErrorStatus == 0)
            {
                SnmpValue val = snmpData.ToValue(0);
                if (val != null)
                {
                    result = (int)val.Num;
                }
            }

            return result;
        }
    }

    
}
