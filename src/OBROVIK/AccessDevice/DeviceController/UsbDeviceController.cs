/*
 * Talks to a device through a local agent web service on port 9000 of the given host, creating a
 * fresh client for each call and aborting it afterwards. The constructor checks the host and
 * serial number, builds the service URL, and loads an XML map from property id to parser class.
 * The parsers turn reply strings into RequestResult objects. GetProperty answers the manufacturer
 * and serial-number ids locally, rejects ids absent from the map or marked "na" for the model, and
 * otherwise asks the service. Every set operation is refused or does nothing, and the protected
 * createErrorResult overloads build the error results.
 */
namespace OBROVIK.AccessDevice.DeviceController
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Threading.Tasks;
    using System.Xml.Linq;

    using OBROVIK.AccessDevice.DeviceController.UsbResultParsers;
    using OBROVIK.Utility.DomainModel.Device.Enums;
    using OBROVIK.Utility.Common.Log;
    using Microsoft.Extensions.Logging;

    using OBROVIK.Utility.DomainModel.Device;

    public class UsbDeviceController : IMultiSetStatefulDeviceController
    {
        /// <summary>
        /// Resolved against the directory of this class's assembly, not the working directory.
        /// </summary>
        private static readonly string USB_PROPERTY_MAP_FILE_PATH = Path.Combine("Conf", "usbproperty-map.xml");
        /// <summary>
        /// GetServiceUrl replaces the literal text "ipAddress" in this template with the host.
        /// </summary>
        private const string SERVICE_URL = @"http://ipAddress:9000/Jalrovik/LDA/";
        private static readonly ILogger<UsbDeviceController> logger = Logger.Create<UsbDeviceController>();

        /// <summary>
        /// Filled once by LoadUsbPropertyMap in the constructor; membership here decides which ids
        /// GetProperty supports. A value is null when its parser class was not found, and a request
        /// for that id then ends in the unexpected-response result.
        /// </summary>
        private readonly Dictionary<int, IUsbResultParser> _properties = new Dictionary<int, IUsbResultParser>();

        /// <summary>
        /// When null, GetProperty fetches it once from the service. An empty string marks a failed
        /// lookup and is never retried.
        /// </summary>
        public string BaseModelName { get; private set; }
        public string IpAddress { get; }
        public string SerialNumber { get; }
        private string ServiceUrl { get; }

        /// <summary>
        /// modelName may be null, in which case it is fetched lazily. A blank host or serial number
        /// throws ArgumentNullException, and an unreadable property map throws
        /// DeviceControllerException, so no instance exists without a loaded map.
        /// </summary>
        public UsbDeviceController(string modelName, string ipAddress, string serialNumber)
        {
            if (string.IsNullOrWhiteSpace(ipAddress))
            {
                throw new ArgumentNullException(nameof(ipAddress));
            }

            if (string.IsNullOrWhiteSpace(serialNumber))
            {
                throw new ArgumentNullException(nameof(serialNumber));
            }

            BaseModelName = modelName;
            IpAddress = ipAddress;
            SerialNumber = serialNumber;
            ServiceUrl = GetServiceUrl(ipAddress);
            LoadUsbPropertyMap();
        }

        /// <summary>
        /// Uses a one-off client that is aborted whether or not the call succeeds; exceptions from
        /// the call reach the caller.
        /// </summary>
        public static async Task<string[]> GetDevicesSerialNumbers(string ipAddress)
        {
            logger.LogDebug("GetDevicesSerialNumbers() ipAddress = " + ipAddress);
            var serviceUrl = GetServiceUrl(ipAddress);
            var service = new LocalDeviceAgent.LDAServiceClient(
                LocalDeviceAgent.LDAServiceClient.EndpointConfiguration.BasicHttpBinding_ILDAService, 
                serviceUrl);
            try
            {
                var response = await service.EnumeratePrintersAsync(new LocalDeviceAgent.EnumeratePrintersRequest())
                    .ConfigureAwait(false);
                var result = response.EnumeratePrintersResult;
                logger.LogDebug("GetDevicesSerialNumbers() ipAddress={0}, serialNumbers={1}",
                    ipAddress, string.Join(",", result));
                return result;
            }
            finally
            {
                service.Abort();
            }
        }

        #region IDeviceController named API Property

        /// <summary>
        /// additionalParams is not read. Ids 5041 and 5012 bypass both the map check and the model
        /// check.
        /// </summary>
        public object GetProperty(int propId, Hashtable additionalParams)
        {
            logger.LogDebug(string.Format("GetProperty({0})", propId));

            // Get the manufacturer
            if (propId == 5041)
            {
                return new RequestResult("Jalrovik");
            }

            // Get the serial number
            if (propId == 5012)
            {
                return new RequestResult(SerialNumber);
            }

            #region Check whether the prop is supported.

            if (!_properties.ContainsKey(propId))
            {
                logger.LogDebug(string.Format("GetProperty({0}): Not supported (not in _properties)", propId));
                return createErrorResult(
                    Operator_Fields.OP_NOT_SUPPORTED, "Not supported");
            }

            // The device may or may not be able to provide the value of a certain
            // property even if the property is defined in usbproperty-map.xml.
            // The model name is obtained first so that the model specific
            // restrictions can be checked.
            if (this.BaseModelName == null)
            {
                // Id 5004 goes straight to the service without the map check; if it is absent from
                // the map, the lookup throws inside GetPropertyFromService and an error result
                // comes back. A reply that is not a RequestResult, or one with a null StringValue,
                // leaves the name empty, which skips the model check from then on.
                var modelname = this.GetPropertyFromService(5004) as RequestResult;
                this.BaseModelName = modelname?.StringValue ?? "";
            }

            // Check whether the property is marked as not available for the model.
            if (!string.IsNullOrEmpty(this.BaseModelName))
            {
                var modelHandler = ModelHandler.getModelHandler();
                if (modelHandler != null)
                {
                    var logicproperty = modelHandler.getLogicAttribute(propId, this.BaseModelName);
                    // The model handler's value "na" marks the property as unavailable on this
                    // model.
                    if ((logicproperty != null) && (logicproperty == "na"))
                    {
                        logger.LogDebug(string.Format("GetProperty({0}): Not supported (in Object Properties)", propId));
                        return createErrorResult(
                            Operator_Fields.OP_NOT_SUPPORTED, "Not supported");
                    }
                }
            }
            #endregion

            return GetPropertyFromService(propId);
        }

        /// <summary>
        /// Blocks on the async call with .Result. A reply starting "ERROR: " goes to the parser's
        /// not-supported result, which is an error in the base class but a list of -1 entries for
        /// InputMaxCapacityParser. Any exception is logged and becomes OP_UNEXPECTED_RESPONSE,
        /// including a missing map entry, a null parser, or a transport failure wrapped in
        /// AggregateException.
        /// </summary>
        private object GetPropertyFromService(int propId)
        {
            LocalDeviceAgent.LDAServiceClient service = null;
            try
            {
                service = new LocalDeviceAgent.LDAServiceClient(
                    LocalDeviceAgent.LDAServiceClient.EndpointConfiguration.BasicHttpBinding_ILDAService, 
                    this.ServiceUrl);
                var responce = service.GetPropertyAsync(new LocalDeviceAgent.GetPropertyRequest(this.SerialNumber, propId, null)).Result;
                var result = responce.GetPropertyResult;
                logger.LogDebug(string.Format("GetPropertyFromService({0}) result={1}", propId, result));
                if (result != null && result.StartsWith("ERROR: "))
                {
                    return _properties[propId].GenerateNotSupportedResult();
                }
                return _properties[propId].Parse(result);
            }
            catch (Exception e)
            {
                logger.LogError(string.Format("GetProperty({0}): Exception caught:", propId) + e);
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            finally
            {
                // Abort ends the channel immediately whether or not the call succeeded; service is
                // null only when creating the client itself threw.
                service?.Abort();
            }
        }

        #endregion

        #region IDeviceController propID API

        public object GetProperty(int propID)
        {
            return GetProperty(propID, null);
        }

        /// <summary>
        /// Neither SetProperty overload contacts the service; both always return an
        /// OP_NOT_SUPPORTED error.
        /// </summary>
        public object SetProperty(int propID, object val)
        {
            return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
        }
        #endregion
		
        public object SetProperty(int propID, object val, Hashtable additionalParams)
        {
            return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
        } 

        public List<object> SetProperties(Dictionary<int, object> props)
        {
            return SetProperties(props, null);
        }

        /// <summary>
        /// Nothing is written; the list is empty whatever props holds, so callers get no
        /// per-property results.
        /// </summary>
        public List<object> SetProperties(Dictionary<int, object> props, Dictionary<int, Hashtable> additionalParams)
        {
            return new List<object>();
        }

        /// <summary>
        /// No cache is kept, so there is nothing to clear.
        /// </summary>
        public void ClearCache()
        {
        }

       /// <summary>
       /// Status 5001 goes through the normal GetProperty checks. A blank value or a
       /// non-RequestResult reply gives DeviceStatus.NotConnected.
       /// </summary>
       public DeviceStatus GetDeviceStatus()
       {
            var responce = GetProperty(5001) as RequestResult;
            var result = responce != null && !string.IsNullOrWhiteSpace(responce.StringValue)
                ? DeviceStatuses.Map(responce.StringValue) : DeviceStatus.NotConnected;
                
            logger.LogDebug("GetDeviceStatus() result = " + result);
            return result;
        }

        /// <summary>
        /// Nothing in this class reads this flag.
        /// </summary>
        public bool MultiSetMode { get; set; }
        
        /// <summary>
        /// Does nothing; no call is made to the agent.
        /// </summary>
        public void WakeUp()
        {
        }

        /// <summary>
        /// Form specific get service URL from IP address.
        /// </summary>
        /// <param name="ipAddress">Ip address.</param>
        private static string GetServiceUrl(string ipAddress)
        {
            // The input is parsed only to detect IPv6. A scoped IPv6 literal ending in a zone
            // suffix such as %3 loses the suffix and gains square brackets before :9000 is
            // appended. IPv4 literals and host names that do not parse are inserted unchanged.
            IPAddress parsedAddress;
            if (IPAddress.TryParse(ipAddress, out parsedAddress)
                && parsedAddress.AddressFamily == AddressFamily.InterNetworkV6)
            {
                int index = ipAddress.IndexOf("%");
                if (index >= 0)
                {
                    // LDA cannot understand string after "%"
                    ipAddress = ipAddress.Substring(0, index);
                }

                // LDA requires square brackets for IPv6 address.
                ipAddress = "[" + ipAddress + "]";
            }

            var result = SERVICE_URL.Replace("ipAddress", ipAddress);
            logger.LogDebug("GetServiceUrl(): result = " + result);
            return result;
        }
        #region Private methodss

        /// <summary>
        /// Each child of the root needs an integer id attribute and a parser attribute naming a
        /// class in the parser namespace; a repeated id overwrites the earlier entry. Any failure,
        /// such as a missing file, a missing attribute or a non-numeric id, is logged and rethrown
        /// as DeviceControllerException, which aborts the constructor.
        /// </summary>
        private void LoadUsbPropertyMap()
        {
            logger.LogDebug("LoadUsbPropertyMap(): Started");
            try
            {
                var rootElement = XDocument.Load(Path.Combine(Path.GetDirectoryName(this.ThisAssembly.Location), USB_PROPERTY_MAP_FILE_PATH)).Root;
                foreach (var item in rootElement.Elements())
                {
                    var id = int.Parse(item.Attribute("id").Value);
                    var parser = item.Attribute("parser").Value;
                    this._properties[id] = this.CreateParser(parser);
                }
            }
            catch (Exception e)
            {
                logger.LogError("Failed to load usbproperty-map.xml " + e);
                throw new DeviceControllerException("Failed to load usbproperty-map.xml", e);
            }
        }

        /// <summary>
        /// Example: parser "IntParser" resolves to
        /// OBROVIK.AccessDevice.DeviceController.UsbResultParsers.IntParser.
        /// Activator.CreateInstance needs a public parameterless constructor. An unknown name
        /// returns null after logging, and a type that does not implement IUsbResultParser also
        /// yields null.
        /// </summary>
        private IUsbResultParser CreateParser(string parserName)
        {
            var parserTypeName = string.Format("{0}.{1}", 
                typeof(IUsbResultParser).Namespace, parserName);
            var type = ThisAssembly.GetType(parserTypeName);
            if (type == null)
            {
                logger.LogError(string.Format("GetParser(): Can't find parser type '{0}'.", parserTypeName));
                return null;
            }
            return Activator.CreateInstance(type) as IUsbResultParser;
        }
        
        /// <summary>
        /// Taken from the runtime type, so for a subclass in another assembly both the parser
        /// lookup and the map file path follow that assembly.
        /// </summary>
        Assembly ThisAssembly
        {
            get
            {
                return this.GetType().GetTypeInfo().Assembly;                
            }
        }
        #endregion private methodss

    /// <summary>
    /// The ErrorObject built from errorCode decides the final code in the three-argument overload,
    /// and message then replaces the ErrorString that overload sets.
    /// </summary>
    protected virtual RequestResult createErrorResult(int errorCode, string message)
    {
        // Generate Error Object 
        ErrorResult ret = new ErrorResult();
        ErrorObject err = new ErrorObject(errorCode);

        return createErrorResult(ret, err, message);
    }

    protected virtual RequestResult createErrorResult(RequestResult res, ErrorObject errObj)
    {
        return createErrorResult(res, errObj, String.Empty);
    }

    /// <summary>
    /// Example: an ErrorObject of type 4 with message "" gives code 8003 and "Invalid parameter";
    /// with message "Bad id", the code stays 8003 but ErrorString becomes "Bad id". A null message
    /// is not equal to String.Empty either, so it sets ErrorString to null.
    /// </summary>
    protected virtual RequestResult createErrorResult(RequestResult res, ErrorObject errObj, string message)
    {
        int localErr = 0;
        // Read before the switch overwrites it, so the default branch can keep a code that res
        // already carried.
        localErr = res.getError();

        // Set Error Code to RequestResult from ErrorObject
        int errType = errObj.getType();
        switch (errType)
        {
            case 2:
                res.setError(8002);
                res.ErrorString = "Not supported";
                break;
            case 4:
                res.setError(8003);
                res.ErrorString = "Invalid parameter";
                break;
            case 8:
                res.setError(8004);
                res.ErrorString = "Authentication failed";
                break;
            // Unknown types keep a positive code already on res and store errObj as its value;
            // with no such code the result is 8001 with "UNEXPECTED_RESPONSE".
            default:
                if (localErr > 0)
                {
                    res.setError(localErr);
                    res.setValue(errObj);
                }
                else
                {
                    // Unexpected Error
                    res.setError(8001);
                    res.ErrorString = "UNEXPECTED_RESPONSE";
                }
                break;
        }

        if (!String.Empty.Equals(message)) {
            res.ErrorString = message;
        }
        return res;
    }
}

}
