/*
 * Sends a SOAP request as one synchronous HTTP POST to Url and turns the reply into an object of
 * the requested type. A 307 reply that points to the same host and path, with the port moved by
 * one and the scheme switched between http and https, makes the client adopt the new Url, raise
 * SSL_MODE_HAS_CHANGED and send the request again. A reply is cut into parts by
 * SoapResponseParser, XOP include elements are replaced with base64 text of their attachments, and
 * XmlSerializer builds the result. A WebException becomes a SoapClientException, which reads fault
 * fields from the response XML, and a failed deserialization becomes a
 * BravaliaDeserializationException that carries the raw XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Security.Protection;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Messaging;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Common.Security;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap
{
    public class SoapClientService
    {
        private static readonly ILogger<SoapClientService> logger = Logger.Create<SoapClientService>();

        /// <summary>
        /// Only the difference between these two ports (1) is used: a redirect counts as an SSL
        /// mode switch when its port differs from the request port by exactly this amount.
        /// </summary>
        private const int HTTP_PORT = 9090;
        private const int HTTPS_PORT = 9091;

        private const string mediaType = "application/soap+xml";

        /// <summary>
        /// Used both as the event name passed to FireEvent and as the argument of the
        /// GlobalEventArgs that goes with it.
        /// </summary>
        public const string SSL_MODE_HAS_CHANGED = "SSL_MODE_HAS_CHANGED";

        #region Find XOP

        /// <summary>
        /// Start and end byte markers of an XOP include element, passed to GetXOPElement to cut
        /// that element out of the serialized response.
        /// </summary>
        private byte[] XOPStag = System.Text.Encoding.ASCII.GetBytes("<xop:Include");
        private byte[] XOPEtag = Encoding.ASCII.GetBytes(">");

        /// <summary>
        /// One HttpClient is shared by every instance and every call; the static constructor
        /// creates it once with its handler and a default User-Agent header.
        /// </summary>
        private static readonly HttpClient client;

        static SoapClientService()
        {
            client = new HttpClient(new HttpClientHandler()
            {
                ServerCertificateCustomValidationCallback = (HttpRequestMessage a, X509Certificate2 b, X509Chain c, SslPolicyErrors d) => { return true; }
            });
            client.DefaultRequestHeaders.Add("User-Agent", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; ..NET CLR 1.1.4322; InfoPath.1; .NET CLR 2.0.50727)");
        }

        #endregion Find XOP

        /// <summary>
        /// Parts of the most recently parsed response, keyed by part id, with the envelope stored
        /// under "soap-xml". It is replaced on each Invoke that has a return type.
        /// </summary>
        private Dictionary<string, byte[]> messageParts = new Dictionary<string, byte[]>();

        #region Properties

        /// <summary>
        /// Gets/sets URL for web service.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Gets/sets timeout for web service request.
        /// </summary>
        public int Timeout { get; set; }

        /// <summary>
        /// Returns the live dictionary, so callers see it change after the next Invoke.
        /// </summary>
        public Dictionary<string, byte[]> MessageParts
        {
            get { return messageParts; }
        }

        #endregion Properties

        #region Constructors

        public SoapClientService(string service)
        {
            Url = service;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Same as the three-argument overload with a null rootName.
        /// </summary>
        public object Invoke(SoapRequest request, Type retType)
        {
            return Invoke(request, retType, null);
        }

        /// <summary>
        /// Blocks on Result, so the caller's thread waits for the whole POST to finish.
        /// </summary>
        private HttpResponseMessage SendRequest(string url, SoapRequest request)
        {
            StringContent content = new StringContent(request.GetRequest(), Encoding.UTF8, mediaType);
            content.Headers.Add("Acccept-Language", "*/*");

            return client.PostAsync(url, content).Result;
        }

        /// <summary>
        /// Returns null when retType is null. Otherwise it returns the object deserialized from the
        /// reply, possibly after one or more SSL-mode retries.
        /// </summary>
        public object Invoke(SoapRequest request, Type retType, string rootName)
        {
            object retObj = null;
            logger.LogDebug("Invoke Url={0}:", Url);
            var message = SendRequest(Url, request);

            Stream messageContent = null;
            Stream output = null;

            try
            {
                // Check HTTP and HTTPS connection here
                try
                {
                    if (message.StatusCode == HttpStatusCode.RedirectKeepVerb)
                    {
                        var locationUrl = message.Headers.Location;
                        var requestUrl = message.RequestMessage.RequestUri;
                        if (locationUrl.LocalPath == requestUrl.LocalPath && locationUrl.Host == requestUrl.Host && Math.Abs(locationUrl.Port - requestUrl.Port) == HTTPS_PORT - HTTP_PORT)
                        {
                            if (locationUrl.Scheme == "http" && requestUrl.Scheme == "https" || locationUrl.Scheme == "https" && requestUrl.Scheme == "http")
                            {
                                Url = locationUrl.ToString();
                                var eventArgs = new GlobalEventArgs(SSL_MODE_HAS_CHANGED);
                                eventArgs["ip-address"] = locationUrl.Host;
                                EventManagerFactory.GetEventManager().FireEvent(SSL_MODE_HAS_CHANGED, this, eventArgs);
                                // The recursive call's result is returned directly. The finally
                                // block then has nothing to dispose, because neither stream has
                                // been opened yet.
                                return Invoke(request, retType, rootName);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any error while checking the redirect, for example a 307 with no Location
                    // header, is only logged, and the original response is processed as usual.
                    logger.LogError("Invoke: Exception occured during check SSL connection: " + ex.Message);
                }

                messageContent = message.Content.ReadAsStreamAsync().Result;

                // With a null retType the body stream is opened but not parsed, and the method
                // returns null.
                if (retType != null)
                {
                    SoapResponseParser responceParser = new SoapResponseParser(messageContent, retType, rootName, false);
                    messageParts = responceParser.MessageParts;
                    output = responceParser.OutputStream();

                    #region Find XOP

                    try
                    {
                        bool replaceXop = false;
                        byte[] messageBytes = null;
                        // XOP handling runs only when the reply holds more than the envelope, that
                        // is when it has attachment parts besides "soap-xml".
                        if (messageParts.Count > 1)
                        {
                            using (MemoryStream ms = new MemoryStream())
                            {
                                output.CopyTo(ms);
                                messageBytes = ms.ToArray();
                            }
                            // elementBin is looked up again in the current messageBytes on every
                            // pass, so each attachment is matched against the include element that
                            // remains after earlier replacements.
                            foreach (var p in messageParts.Where(p => !p.Key.Equals("soap-xml")))
                            {
                                byte[] elementBin = responceParser.GetXOPElement(messageBytes, XOPStag, XOPEtag);
                                if (responceParser.IndexOf(elementBin, Encoding.ASCII.GetBytes(p.Key), 0) != -1)
                                {
                                    string s = Convert.ToBase64String(p.Value);
                                    // Base64 text is pure ASCII, so the bytes it gives are the
                                    // same under any ASCII-compatible default encoding.
                                    messageBytes = responceParser.Replace(messageBytes, elementBin, Encoding.GetEncoding(0).GetBytes(s));
                                    replaceXop = true;
                                }
                            }
                        }

                        var xmlReadSettings = new XmlReaderSettings();
                        xmlReadSettings.IgnoreWhitespace = false;

                        // The rewritten bytes are parsed only when a substitution took place;
                        // otherwise the parser's output stream is read.
                        var xmlReader = replaceXop && messageBytes != null ? XmlReader.Create(new StreamReader(new MemoryStream(messageBytes)), xmlReadSettings) : XmlReader.Create(new StreamReader(output), xmlReadSettings);
                        XmlSerializer serializer = new XmlSerializer(retType);
                        retObj = serializer.Deserialize(xmlReader);
                    }
                    catch (InvalidOperationException ex)
                    {
                        // Logging here is best effort; an empty catch keeps a failure while
                        // logging from hiding the deserialization error.
                        try
                        {
                            logger.LogError("Invoke() ex.Message: " + ex.Message);
                            logger.LogError("Invoke() ex.InnerException.Message: " + ex.InnerException.Message);
                            logger.LogError("Invoke() ex.InnerException.StackTrace: " + ex.InnerException.StackTrace);
                            // The raw response text passes through LogProtector.Protect before it
                            // reaches the log.
                            var resultString = LogProtector.Protect(responceParser.ResultString);
                            logger.LogError("Invoke() responceParser.ResultString: " + resultString);
                        }
                        catch { }
                        // The envelope bytes, decoded as ASCII, are preferred as the exception
                        // payload, then ResultString. When neither exists, the original exception
                        // is rethrown.
                        if (responceParser.MessageParts.ContainsKey("soap-xml"))
                            throw new BravaliaDeserializationException(Encoding.ASCII.GetString(responceParser.MessageParts["soap-xml"]), ex);
                        if (responceParser.ResultString != null)
                            throw new BravaliaDeserializationException(responceParser.ResultString, ex);
                        throw;
                    }

                    #endregion Find XOP
                }
            }
            catch (WebException e)
            {
                try
                {
                    logger.LogError("Invoke() e.Message: " + e.Message);
                    logger.LogError("Invoke() e.StackTrace: " + e.StackTrace);
                    if (e.InnerException != null)
                    {
                        logger.LogError("Invoke() e.InnerException.Message: " + e.InnerException.Message);
                        logger.LogError("Invoke() e.InnerException.StackTrace: " + e.InnerException.StackTrace);
                    }
                }
                catch { }

                // The fault details are read from the WebException's response body by the
                // SoapClientException constructor.
                throw new SoapClientException(e.Response, e);
            }
            finally
            {
                // Runs on every exit path, including exceptions, and disposes the parser output
                // and the response content stream.
                if (output != null)
                    output.Dispose();
                if (messageContent != null)
                    messageContent.Dispose();
            }

            return retObj;
        }

        #endregion Methods
    }

    /// <summary>
    /// Holds a SOAP method name, which can't be changed after construction, and a list of parameter
    /// values.
    /// </summary>
    public class SoapInvokeParams
    {
        #region Attributes
        private string methodName;
        private List<SoapValue> parameters;

        #endregion

        #region Constructors


        public SoapInvokeParams(string methodName)
        {
            // Null and empty names are rejected, but a name made only of whitespace is accepted.
            if (methodName == null || methodName.Equals(string.Empty))
                throw new ArgumentException("Argument cannot be null or empty", "methodName");
            this.methodName = methodName;
            this.parameters = new List<SoapValue>();
        }

        public SoapInvokeParams(string methodName, List<SoapValue> parameters)
            : this(methodName)
        {
            // The given list is stored by reference, so AddParameter and ClearParameters change
            // the caller's list.
            this.parameters = parameters;
        }
        #endregion
        #region Properties

        public string MethodName
        {
            get { return methodName; }
        }

        public List<SoapValue> Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        #endregion
        #region Methods
        public void AddParameter(SoapValue parameter)
        {
            parameters.Add(parameter);
        }

        public void ClearParameters()
        {
            parameters.Clear();
        }

        #endregion
    }

    /// <summary>
    /// Exposes fault code, fault string, error code and error message read from a SOAP fault
    /// document. Each one is empty or 0 when it is not found.
    /// </summary>
    public class SoapClientException : Exception
    {
        #region Attributes

        private string faultCode;
        private string faultString;
        private int errorCode;
        private string errorMsg;

        #endregion Attributes

        #region Constructors

        /// <summary>
        /// The base message and inner exception come from innerExeption. Any failure while reading
        /// or parsing the response, such as a null response or a body that isn't XML, resets all
        /// four fields to their defaults.
        /// </summary>
        public SoapClientException(WebResponse wr, Exception innerExeption): base(innerExeption.Message, innerExeption)
        {
            try
            {
                StreamReader rdr = new StreamReader(wr.GetResponseStream());
                string str = null;
                string strSource = "";
                // Lines are joined with no separator, so line breaks inside text values are lost.
                while ((str = rdr.ReadLine()) != null)
                    strSource += str;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(strSource);
                Initialize(doc);
            }
            catch
            {
                errorCode = 0;
                errorMsg = "";
                faultCode = "";
                faultString = "";
            }

        }

        /// <summary>
        /// Unlike the WebResponse constructor, exceptions thrown by Initialize here reach the
        /// caller.
        /// </summary>
        public SoapClientException(XmlDocument doc)
        {
            Initialize(doc);
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Walks root → Body → Fault → faultcode/faultstring, then detail → mfp →
        /// errorcode/errormsg, and stops at the first level that is missing. Element names for the
        /// Fault level and below come from the virtual getters.
        /// </summary>
        private void Initialize(XmlDocument doc)
        {
            XmlNode rootElem = doc.DocumentElement;
            SoapLogger.LogXml("SoapClientException", rootElem.OuterXml, System.Xml.Linq.SaveOptions.None);

            XmlNode bodyNode = FindNodeByLocalName(rootElem, "Body");

            // Get faultcode and faultstring from document
            errorCode = 0;
            errorMsg = "";
            faultCode = "";
            faultString = "";

            if (bodyNode != null)
            {
                // Body and Fault are matched by local name in any namespace. The lookups below use
                // the XmlNode indexer, which matches the full qualified name, so a prefixed
                // faultcode would not be found.
                bodyNode = FindNodeByLocalName(bodyNode, GetClassName());

                if (bodyNode != null)
                {
                    // Faultcode
                    XmlNode node;
                    node = bodyNode[GetFaultCodeName()];
                    if (node != null)
                        faultCode = node.InnerText;

                    // Faultstring
                    node = bodyNode[GetFaultStringName()];
                    if (node != null)
                        faultString = node.InnerText;

                    // Error code, error message
                    bodyNode = bodyNode["detail"];
                    if (bodyNode != null && bodyNode["mfp"] != null)
                    {
                        bodyNode = bodyNode["mfp"];

                        node = bodyNode[GetErrorCodeName()];
                        if (node != null)
                            errorCode = Convert.ToInt32(node.InnerText);

                        node = bodyNode[GetErrorMessageName()];
                        if (node != null)
                            errorMsg = node.InnerText;
                    }
                }
            }

        }

        /// <summary>
        /// Searches only the direct children of parent and returns the first whose local name
        /// matches, or null if none does.
        /// </summary>
        private XmlNode FindNodeByLocalName(XmlNode parent, string localName)
        {
            XmlNode result = null;
            foreach (XmlNode child in parent)
            {
                if (child.LocalName == localName)
                {
                    result = child;
                    break;
                }
            }

            return result;
        }

        #endregion Methods

        #region Properties

        public string FaultCode
        {
            get { return faultCode; }
        }

        public string FaulString
        {
            get { return faultString; }
        }

        public int ErrorCode
        {
            get { return errorCode; }
        }

        public string ErrorMessage
        {
            get { return errorMsg; }
        }

        #endregion Properties

        #region Overrides

        /// <summary>
        /// Puts the four fault fields on separate lines with CRLF endings.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("FaultCode: {0}\r\nFaultString: {1}\r\nErrorCode: {2}\r\nErrorMessage: {3}", faultCode, faultString, errorCode, errorMsg);
            return sb.ToString();
        }
        #endregion

        #region Virtual

        /// <summary>
        /// Subclasses override these getters to read fault documents that use other element names.
        /// </summary>
        protected virtual string GetClassName()
        {
            return "Fault";
        }

        protected virtual string GetFaultCodeName()
        {
            return "faultcode";
        }

        protected virtual string GetFaultStringName()
        {
            return "faultstring";
        }

        protected virtual string GetErrorCodeName()
        {
            return "errorcode";
        }

        protected virtual string GetErrorMessageName()
        {
            return "errormsg";
        }

        #endregion Virtual
    }

    /// <summary>
    /// Carries the raw reply XML with a deserialization failure; its message and inner exception
    /// are copied from the original exception.
    /// </summary>
    public class BravaliaDeserializationException : InvalidOperationException
    {
        #region Attributes

        private readonly string xml;

        #endregion Attributes

        #region Constructor

        public BravaliaDeserializationException(string xml, Exception originalException) : base(originalException.Message, originalException)
        {
            this.xml = xml;
        }

        #endregion Constructor

        #region Properties

        public string Xml
        {
            get { return xml; }
        }

        #endregion Properties
    }

    public class HTTPSSoapClientException : SoapClientException
    {
        public string URL { get; set; }
        /// <summary>
        /// Builds the fault details from the WebException's response in the same way as the base
        /// class, and records the URL that was called.
        /// </summary>
        public HTTPSSoapClientException(WebException webException, string url) : base(webException.Response, webException)
        {
            URL = url;
        }
    }

}
