using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Xml;
using BRAVALIA.PasswordEncrypt;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Convertors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Security.Protection;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Messaging;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.AccessDevice.DeviceController.KmwsValueObjectValidators;
using OBROVIK.AccessDevice.DeviceController.Session;
using OBROVIK.AccessDevice.DeviceController.SOAP.SoapAdapters;
using OBROVIK.AccessDevice.DeviceController.SupportedParametersValidators;
using OBROVIK.AccessDevice.DeviceController.TorlelinValueObjectValidators;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Common.Security;
using AuthResultCode = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE;
using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;

namespace OBROVIK.AccessDevice.DeviceController
{
    /// <summary>
    ///     Allows managing settings of device wia KMWS protocol.
    /// </summary>
    public class KmwsDeviceController : IMultiSetStatefulDeviceController
    {
        /// <summary>
        /// This is a single mapping entry from the property map: an ID, the service method and
        /// section, and the reflection paths used to read and write its value.
        /// </summary>
        internal class KmwsProperty
        {
            /// <summary>
            /// The key under which LoadSupportedProperties stores this mapping. It is also the ID
            /// reported back in batch results and the key used to find the caller's value in the
            /// dictionary given to SetProperties.
            /// </summary>
            private readonly int _id;
            /// <summary>
            /// Name of the enum member that FillGetParameter and FillSetParameter copy into the
            /// request's "type" property. GetToCache builds a temporary copy with "ALL" here to
            /// read a whole method at once.
            /// </summary>
            private readonly string _section;
            /// <summary>
            /// Dot-separated path that ExtractGetValue walks on a response. For "a.b.c" it reads
            /// response.a, then .b, then .c.
            /// </summary>
            private readonly string _getPath;
            /// <summary>
            /// Path that FillSetParameter walks on the request object. The loader uses the get path
            /// here when the map gives no setPath.
            /// </summary>
            private readonly string _setPath;
            /// <summary>
            /// Method stem. With "get_" or "set_" in front it names the proxy method found by
            /// reflection, and NeedToExtract compares it with response type names.
            /// </summary>
            private readonly string _method;
            /// <summary>
            /// Not readonly because InitPropertyType fills it after the constructor has run.
            /// </summary>
            private string _propertyTypeName;
            /// <summary>
            /// Raw text from the map's default-value attribute. ExtractGetValue returns it without
            /// conversion when the value is absent, unspecified or converts to null.
            /// </summary>
            private readonly string _defaultValue;
            /// <summary>
            /// Proxy type that GetService creates for each call and that is searched for the get_
            /// and set_ methods.
            /// </summary>
            private readonly Type _serviceType;
            /// <summary>
            /// Decides in Login whether the call logs in, may skip login when authentication is off
            /// on the device, or goes out with an empty token.
            /// </summary>
            private readonly MethodLoginLevels _methodLoginLevel;
            /// <summary>
            /// When true, a null met while walking the get path yields null, passed through the
            /// convertor if there is one, instead of error -1. A default value still takes
            /// precedence.
            /// </summary>
            private readonly bool _allowNull;

            public int ID
            {
                get
                {
                    return _id;
                }
            }

            public string Section
            {
                get
                {
                    return _section;
                }
            }

            public string GetPath
            {
                get
                {
                    return _getPath;
                }
            }

            public string SetPath
            {
                get
                {
                    return _setPath;
                }
            }

            public string Method
            {
                get
                {
                    return _method;
                }
            }

            public string DefaultValue
            {
                get
                {
                    return _defaultValue;
                }
            }

            public string PropertyTypeName
            {
                get { return _propertyTypeName; }
            }

            /// <summary>
            /// Assigned after construction by GetConvertor. Ui2Vo turns the caller's value into the
            /// device form when setting, and Vo2Ui turns the device form back when reading. With
            /// none, ConvertSetValue applies its own simple conversions.
            /// </summary>
            public IPropertyConvertor Convertor { get; set; }

            /// <summary>
            /// Text of the check-order attribute. SetSection compares lists of lists without regard
            /// to row order when this is the lower-case "false".
            /// </summary>
            public string CheckOrder { get; set; }

            public Type ServiceType
            {
                get
                {
                    return _serviceType;
                }
            }

            public MethodLoginLevels MethodLoginLevel
            {
                get
                {
                    return _methodLoginLevel;
                }
            }

            public bool AllowNull
            {
                get
                {
                    return _allowNull;
                }
            }

            /// <summary>
            /// Zero means no link. A nonzero value names another property whose value SetSection
            /// copies into this one when both are in the same section batch.
            /// </summary>
            public int SyncId { get; set; }

            /// <summary>
            /// Filled from supported-parameters-id elements before the validator's Initialize is
            /// called, so the validator can read them from the property.
            /// </summary>
            public List<int> SupportedParametersIds { get; set; }

            /// <summary>
            /// Consulted by ValidateProperties before a set. A value it rejects is kept out of the
            /// request and reported as an invalid parameter.
            /// </summary>
            public ISupportedParameteValidator SupportedParametersValidator { get; set; }

            /// <summary>
            /// Gets or sets soap namespace.
            /// </summary>
            public string SoapNameSpace { get; private set; }

            /// <summary>
            /// The shorter constructors chain down to the full one, passing false for allowNull and
            /// null for the supported IDs, check order or namespace they do not take. GetToCache
            /// uses this overload for its temporary "ALL" copy.
            /// </summary>
            public KmwsProperty
            (
                int id,
                string section,
                string getPath,
                string setPath,
                string method,
                Type serviceType,
                MethodLoginLevels methodLoginLevel,
                string defaultValue,
                List<int> supportedParametersIds,
                string checkOrder)
                : this(
                    id,
                    section,
                    getPath,
                    setPath,
                    method,
                    serviceType,
                    methodLoginLevel,
                    defaultValue,
                    false,
                    supportedParametersIds,
                    checkOrder)
            {

            }

            public KmwsProperty
            (
                int id,
                string section,
                string getPath,
                string setPath,
                string method,
                Type serviceType,
                MethodLoginLevels methodLoginLevel,
                string defaultValue,
                List<int> supportedParametersIds)
                : this(
                    id,
                    section,
                    getPath,
                    setPath,
                    method,
                    serviceType,
                    methodLoginLevel,
                    defaultValue,
                    false,
                    supportedParametersIds,
                    null)
            {

            }

            public KmwsProperty
            (
                int id,
                string section,
                string getPath,
                string setPath,
                string method,
                Type serviceType,
                MethodLoginLevels methodLoginLevel,
                string defaultValue,
                bool allowNull,
                string checkOrder)
                : this(
                    id,
                    section,
                    getPath,
                    setPath,
                    method,
                    serviceType,
                    methodLoginLevel,
                    defaultValue,
                    allowNull,
                    null,
                    checkOrder)
            {

            }

            public KmwsProperty
            (
                int id,
                string section,
                string getPath,
                string setPath,
                string method,
                Type serviceType,
                MethodLoginLevels methodLoginLevel,
                string defaultValue,
                bool allowNull)
                : this(
                    id,
                    section,
                    getPath,
                    setPath,
                    method,
                    serviceType,
                    methodLoginLevel,
                    defaultValue,
                    allowNull,
                    null)
            {

            }

            public KmwsProperty
            (
                int id,
                string section,
                string getPath,
                string setPath,
                string method,
                Type serviceType,
                MethodLoginLevels methodLoginLevel,
                string defaultValue)
                : this(
                    id,
                    section,
                    getPath,
                    setPath,
                    method,
                    serviceType,
                    methodLoginLevel,
                    defaultValue,
                    false,
                    null)
            {

            }

            /// <summary>
            /// Without a namespace argument SoapNameSpace stays null. LoadSupportedProperties calls
            /// the full overload, so loaded properties carry the namespace of their service.
            /// </summary>
            public KmwsProperty
            (
                int id,
                string section,
                string getPath,
                string setPath,
                string method,
                Type serviceType,
                MethodLoginLevels methodLoginLevel,
                string defaultValue,
                bool allowNull,
                List<int> supportedParametersIds,
                string checkOrder)
                : this(
                    id,
                    section,
                    getPath,
                    setPath,
                    method,
                    serviceType,
                    methodLoginLevel,
                    defaultValue,
                    allowNull,
                    supportedParametersIds,
                    checkOrder,
                    null)
            {
            }

            /// <summary>
            /// Convertor, SyncId, SupportedParametersValidator and the property type name are not
            /// set here. LoadSupportedProperties assigns them right after creating the property.
            /// </summary>
            public KmwsProperty
            (
                int id,
                string section,
                string getPath,
                string setPath,
                string method,
                Type serviceType,
                MethodLoginLevels methodLoginLevel,
                string defaultValue,
                bool allowNull,
                List<int> supportedParametersIds,
                string checkOrder,
                string soapNameSpace)
            {
                _id = id;
                _method = method;
                _setPath = setPath;
                _getPath = getPath;
                _section = section;
                _defaultValue = defaultValue;
                _serviceType = serviceType;
                _methodLoginLevel = methodLoginLevel;
                CheckOrder = checkOrder;
                _allowNull = allowNull;
                SupportedParametersIds = supportedParametersIds;
                SoapNameSpace = soapNameSpace;
            }

            /// <summary>
            /// Properties are passed straight to log messages in SetSection and elsewhere, so those
            /// messages show only the ID.
            /// </summary>
            public override string ToString()
            {
                return string.Format("KmwsProperty[ID={0}]", ID);
            }

            /// <summary>
            /// Without a loader the type name stays null.
            /// </summary>
            public void InitPropertyType(CoreServiceLoader coreServiceLoader)
            {
                if (coreServiceLoader == null)
                {
                    return;
                }

                // The loader resolves the name from the get path, the method stem and the
                // namespace stored on this property.
                _propertyTypeName = coreServiceLoader.GetPropertyTypeName(
                    _getPath,
                    _method,
                    SoapNameSpace);
            }
        }

        /// <summary>
        /// One cached read result with its creation time and a countdown that ClearCacheLoop lowers
        /// on each sweep.
        /// </summary>
        private class CacheEntry
        {
            private readonly RequestResult _response;
            private readonly DateTime _creationTime;

            /// <summary>
            /// Serves both as the starting countdown of a new entry and as the number of seconds
            /// ClearCacheLoop sleeps before it sweeps.
            /// </summary>
            public const int DEFAULT_CACHE_TTL_VALUE = 10;
            /// <summary>
            /// This is one second shorter than the TTL, so a ClearCacheLoop that has slept the full
            /// DEFAULT_CACHE_TTL_VALUE (10 s) always finds an entry created before it started at
            /// least 9 s old and removes it.
            /// </summary>
            public static readonly TimeSpan DEFAULT_CACHE_SPAN = TimeSpan.FromSeconds(DEFAULT_CACHE_TTL_VALUE - 1);
            /// <summary>
            /// The creation time comes from the local clock, and ClearCacheLoop measures age
            /// against the same clock.
            /// </summary>
            public CacheEntry(RequestResult response)
            {
                _response = response;
                TTL = DEFAULT_CACHE_TTL_VALUE;
                _creationTime = DateTime.Now;
            }

            public RequestResult Response
            {
                get
                {
                    return _response;
                }
            }

            // Time-To-Live parameter of the cache entity
            public int TTL { get; set; }

            public DateTime CreationTime => _creationTime;
        }

        /// <summary>
        /// LoadSupportedProperties matches the map's login attribute against these member names. A
        /// renamed member stops matching, and those map entries then fall back to Optional.
        /// </summary>
        internal enum MethodLoginLevels
        {
            Yes = 0, // get/set/customize methods
            Optional = 1, // get_network_security_settings
            No = 2, // set_network_security_settings
        };

        /// <summary>
        /// Static and shared by all instances, so static helpers such as MergeValues and
        /// ExtractGetValue log through it as well.
        /// </summary>
        private static readonly ILogger<KmwsDeviceController> logger = OBROVIK.Utility.Common.Log.Logger.Create<KmwsDeviceController>();
        /// <summary>
        /// A support-property-id with this text enables the item without asking the device.
        /// </summary>
        private const string SUPPORT_PROPERTIES_ALWAYS = "SUPPORT_PROPERTIES_ALWAYS";
        /// <summary>
        /// Compared with Win32 native error codes in IsConnectionError and with HResult values of
        /// HTTP request errors in Login.
        /// </summary>
        private const int ERROR_INTERNET_CANNOT_CONNECT = 12029;

        /// <summary>
        /// Set by the owner after creation. Batch results are tagged with it, and only cancellation
        /// events whose device_id equals it stop a batch.
        /// </summary>
        public string DeviceID { get; set; }
        /// <summary>
        /// Holds the SOAP, SNMP and login parameters. The SOAP part is also kept in _target for
        /// shorter access.
        /// </summary>
        private readonly AdaptorParams _adaptorParams;
        private readonly SoapParams _target;
        /// <summary>
        /// Passed to the general controller lookup during version support checks and included in
        /// load failure messages.
        /// </summary>
        private readonly string _modelName;
        /// <summary>
        /// Read and written under lock(this). Nothing sets it back to false, so once the finalizer
        /// or TerminateClearCacheLoop has raised it, no later sweep on this instance clears the
        /// cache.
        /// </summary>
        private bool _isDisposing;
        /// <summary>
        /// Written by Login and LoginCache and copied into each proxy by GetService. All calls on
        /// one controller share this field.
        /// </summary>
        private USERTOKEN_ENTRY _userToken;
        /// <summary>
        /// Static count of controllers constructed and not yet finalized, changed only under a lock
        /// on the type.
        /// </summary>
        private static long _controllersCount;
        /// <summary>
        /// Property ID to mapping. LoadSupportedProperties fills it once during construction, and
        /// it holds only entries whose support check passed.
        /// </summary>
        private readonly Dictionary<int, KmwsProperty> _properties = new Dictionary<int, KmwsProperty>();

        /// <summary>
        /// Method stem to value-object validator. SetSection picks the validator of the method it
        /// is about to send.
        /// </summary>
        private readonly Dictionary<string, IValueObjectValidator> _methodValidators =
            new Dictionary<string, IValueObjectValidator>();

        /// <summary>
        /// Property ID to cached read result. Reads and writes happen under lock(_cache).
        /// </summary>
        private readonly Dictionary<int, CacheEntry> _cache = new Dictionary<int, CacheEntry>();
        /// <summary>
        /// A static initializer, so the file is read once per process when the type is first used.
        /// It is null when the file is missing or cannot be parsed.
        /// </summary>
        private static readonly XmlDocument _propertyMapXml = LoadPropertyMapXML();
        /// <summary>
        /// Resolves service types, namespaces and property type names while the map is loaded.
        /// </summary>
        private readonly CoreServiceLoader _coreServiceLoader = new CoreServiceLoader();

        /// <summary>
        /// SNMP controller for the same model and parameters. It supplies related values to
        /// convertors and is handed to supported-parameters validators. When it is null,
        /// LoadRelatedProperties returns null.
        /// </summary>
        private SnmpDeviceController _snmpDeviceController = null;
        /// <summary>
        /// In SetSection this is passed to services that support multi-set mode and turns on
        /// utility button validation for the panel method.
        /// </summary>
        public bool MultiSetMode { get; set; }
        /// <summary>
        /// Handed to supported-parameters and value-object validators right before they check
        /// values, so it can be changed between batches.
        /// </summary>
        public IDeviceController DeviceControllerProperty { get; set; }

        /// <summary>
        /// Taken from the SNMP parameters and null when they are absent. Error reports in this
        /// class use the SOAP target address instead.
        /// </summary>
        public string IpAddress => _adaptorParams?.AdaptorSnmpParams?.Address;


        /// <summary>
        /// Private, so GetController, which checks for null parameters first, is the way to obtain
        /// an instance.
        /// </summary>
        private KmwsDeviceController(string modelName, AdaptorParams adaptorParams)
        {
            _adaptorParams = adaptorParams;
            _target = adaptorParams.AdaptorSoapParams;
            _modelName = modelName;

            // The instance count is static, so it is guarded by a type-wide lock.
            lock (typeof(KmwsDeviceController))
            {
                _controllersCount += 1;
            }

            // Created before LoadSupportedProperties, because the supported-parameters validators
            // built during loading receive this controller in Initialize.
            _snmpDeviceController = SnmpDeviceController.GetController(modelName, adaptorParams);

            // Throws DeviceControllerException when the map is missing or an entry is malformed,
            // so construction fails instead of producing a controller without properties.
            LoadSupportedProperties();
            // A validator that cannot initialize does not prevent creating the controller.
            try
            {
                // Validators are collected by LoadSupportedProperties, so they can only be
                // initialized after it has run. The loop is inside the try, so an exception from
                // one validator also leaves the remaining ones uninitialized.
                foreach (KeyValuePair<string, IValueObjectValidator> item in _methodValidators)
                {
                    item.Value.Init(
                        _target.Version,
                        modelName,
                        adaptorParams);
                }
            }
            catch { }
        }

        // release the resources
        ~KmwsDeviceController()
        {
            // The finalizer raises the disposing flag so that sweeps still queued on the thread
            // pool exit without touching the cache.
            lock (this)
            {
                _isDisposing = true;
            }

            // Uses the same type lock as the constructor, so increments and decrements do not
            // interleave.
            lock (typeof(KmwsDeviceController))
            {
                _controllersCount -= 1;
            }
        }

        /// <summary>
        /// Raises the flag that makes later sweeps return early. Cached values then stay until
        /// ClearCache removes them or a later read of the same method replaces them.
        /// </summary>
        public void TerminateClearCacheLoop()
        {
            lock(this)
            {
                _isDisposing = true;
            }
        }

        /// <summary>
        /// Null parameters give null. Any other construction failure, such as a missing property
        /// map, surfaces as an exception.
        /// </summary>
        public static KmwsDeviceController GetController(string modelName, AdaptorParams adaptorParams)
        {
            if (adaptorParams == null)
            {
                return null;
            }

            return new KmwsDeviceController(modelName, adaptorParams);
        }

        #region IDeviceController Members

        /// <summary>
        /// Sends one value with its own request and login. Unlike SetSection there is no deep sleep
        /// retry, no read-back and no cache change, so a cached value read before this write can
        /// still be returned by GetProperty until it expires.
        /// </summary>
        public object SetProperty(int propID, object value, Hashtable additionalParams)
        {
            if (!_properties.ContainsKey(propID))
            {
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            }

            logger.LogDebug(_target.Address + " Set " + propID);

            KmwsProperty prop = _properties[propID];
            // The request method is "set_" plus the stem, so a stem "x_settings" calls
            // "set_x_settings" on the proxy type.
            string op = "set_" + prop.Method;

            try
            {
                // propID => KmwsProperty => KMWS method
                // method KMWS => reflection

                // get method for setting
                MethodInfo methodInfo = prop.ServiceType.GetTypeInfo().GetMethod(op);
                // Proxy methods take the request object as their first parameter. When no method
                // has the name, methodInfo is null and this call throws into the catch below.
                ParameterInfo[] parameters = methodInfo.GetParameters();

                if (parameters.Length == 0)
                {
                    throw new Exception("Method signature is incorrect: " + op);
                }

                // The request type is created through its parameterless constructor and then
                // filled by reflection.
                object requestObj = Activator.CreateInstance(parameters[0].ParameterType);

                // Sets the section enum and writes the converted value at the property's set path.
                FillSetParameter(requestObj, prop, value);

                // Logs in, or reuses a cached session when UseCache is set, before the proxy is
                // called.
                object sapiService = GetService(prop.ServiceType, prop.MethodLoginLevel);
                // Exceptions from the proxy arrive wrapped in TargetInvocationException and end in
                // the catch below.
                object responseObj = methodInfo.Invoke(sapiService, new[] { requestObj });

                // get result code from response
                object result = responseObj.GetType().GetTypeInfo().GetProperty("result").GetValue(responseObj, null);
                // Single sets are not retried on DEEP_SLEEP_NOW_ERROR, unlike batch sets.
                RESULT_CODE_TYPE res = ParseResultCode(result);

                // This logout is skipped when Invoke throws, and the catch below does not log out.
                TryToLogout(sapiService);

                // The numeric value of the result code becomes the error number of the returned
                // ErrorResult.
                if (res != RESULT_CODE_TYPE.SUCCESS)
                {
                    return new ErrorResult((int)res);
                }
                // An empty RequestResult signals success to the caller.
                return new RequestResult();
            }
            catch (Exception ex)
            {
                // The value goes through LogProtector before it is logged.
                logger.LogError("SetProperty: propID={0}, value={1}", propID, LogProtector.Protect(value));
                logger.LogError("SetProperty: Exception caught: {0}", ex);
                // Every failure here, login and timeout errors included, becomes
                // UNEXPECTED_RESPONSE, and the caught exception is logged but not attached as the
                // inner exception.
                throw new DeviceControllerException("UNEXPECTED_RESPONSE")
                {
                    IpAddress = _target.Address,
                    OperatorName = op,
                    Cause = "Cannot set KMWS property."
                };
            }
        }

        public object GetProperty(int propID)
        {
            return GetProperty(propID, null);
        }

        /// <summary>
        /// Same as the full overload without additional parameters.
        /// </summary>
        public List<object> SetProperties(Dictionary<int, object> props)
        {
            return SetProperties(props, null);
        }

        /// <summary>
        /// Groups the values by method and then by section, sends one request per section through
        /// SetSection, and returns one ResultEventArgs per reported property. Each result is also
        /// fired as a DEVICE_CONTROLLER_RESULT event until the batch is cancelled. Requests go out
        /// in the enumeration order of the grouping dictionaries.
        /// </summary>
        public List<object> SetProperties(Dictionary<int, object> props, Dictionary<int, Hashtable> additionalParams)
        {
            //create propertyList for setting
            Dictionary<string, Dictionary<string, List<KmwsProperty>>> setProps =
                new Dictionary<string, Dictionary<string, List<KmwsProperty>>>();

            // Each ID in the caller's dictionary is placed into the grouping. Its value is looked
            // up again by ID when the section is sent.
            foreach (int propID in props.Keys)
            {
                // An unknown ID throws here, outside the try, and aborts the whole batch.
                KmwsProperty prop = _properties[propID];
                // Only a failure inside the grouping lands here, and it leaves that property out
                // of the batch and out of the results.
                try
                {
                    Dictionary<string, List<KmwsProperty>> setSubProps;

                    // The grouping is method stem, then section name, then the list of mappings in
                    // that section.
                    if (setProps.ContainsKey(prop.Method))
                    {
                        setSubProps = setProps[prop.Method];

                        if (!setSubProps.ContainsKey(prop.Section))
                        {
                            setSubProps[prop.Section] = new List<KmwsProperty>();
                        }
                    }
                    else
                    {
                        setSubProps = new Dictionary<string, List<KmwsProperty>>();

                        setSubProps[prop.Section] = new List<KmwsProperty>();
                        setProps.Add(prop.Method, setSubProps);
                    }

                    setSubProps[prop.Section].Add(prop);
                }
                catch (Exception ex)
                {
                    logger.LogError("SetProperty: Exception caught while preparing property '{0}': {1}", propID, ex);
                }
            }

            // Written by the event handler, possibly from another thread, and read between
            // sections and between methods.
            bool isCanceled = false;
            // The same manager instance is used to add and later remove the handler.
            IEventManager eventManager = EventManagerFactory.GetEventManager();
            GlobalEventHandler handler = new GlobalEventHandler
                (delegate(Object sender, GlobalEventArgs gea)
            {
                // Cancellation applies only to events raised for this controller's DeviceID. It is
                // checked between sections and between methods, so a request already sent still
                // completes.
                if (gea["device_id"].Equals(DeviceID))
                {
                    isCanceled = true;
                }
            } );
            // The handler is removed at the end. An exception escaping the loop skips the removal.
            eventManager.AddHandler("DEVICE_CONTROLLER_CANCLE_EVENT", handler);

            // Collects results in the order sections are processed, including failure results of
            // sections that threw.
            List<object> result = new List<object>();
            //send requests
            foreach (string method in setProps.Keys)
            {
                if (isCanceled == true)
                {
                    break;
                }
                Dictionary<string, List<KmwsProperty>> subMethod = setProps[method];
                foreach (string section in subMethod.Keys)
                {
                    if (isCanceled == true)
                    {
                        break;
                    }
                    // Despite its name this list holds the mappings of one section.
                    List<KmwsProperty> sections = subMethod[section];

                    // Pairs each mapping with the caller's value. SetSection may overwrite entries
                    // here for properties linked by SyncId.
                    Dictionary<KmwsProperty, object> propWithValues = new Dictionary<KmwsProperty, object>();

                    foreach (KmwsProperty prop in sections)
                    {
                        //Extracting property = > value
                        propWithValues.Add(prop, props[prop.ID]);
                    }

                    // Replaced by SetSection's result. It stays empty only when SetSection throws,
                    // which the catch handles.
                    Dictionary<int, RequestResult> resultSubMethod = new Dictionary<int, RequestResult>();
                    try
                    {
                        // One call covers validation, login, sending, read-back and comparison for
                        // this section.
                        resultSubMethod = SetSection(method, propWithValues);
                    }
                    catch (Exception ex)
                    {
                        // Set when the exception is a timeout. A timeout then ends the remaining
                        // sections of the current method.
                        bool isTimeout = false;
                        // Handle failed results
                        foreach (KeyValuePair<KmwsProperty, object> propertyValue in propWithValues)
                        {
                            // One failure result per property of the section, all carrying the
                            // same reason derived from the exception.
                            ResultEventArgs args = new ResultEventArgs();
                            args.DeviceID = DeviceID;
                            args.ProperyID = propertyValue.Key.ID;
                            // Both the generic and the controller-specific timeout exception count
                            // as timeouts.
                            if (ex is DeviceControllerTimeoutException ||
                                ex is KmwsDeviceControllerTimeoutException)
                            {
                                args.IsTimeout = true;
                                isTimeout = true;
                            }
                            // GetErrorString turns the exception into the reason text reported to
                            // listeners.
                            args.Reason = DeviceController.GetErrorString(ex);
                            result.Add(args);

                            // Once cancelled, results are still collected in the returned list,
                            // but no more result events are fired.
                            if (isCanceled == false)
                            {
                                // A null reason marks success. Otherwise Result keeps its default.
                                if (args.Reason == null)
                                {
                                    args.Result = true;
                                }
                                // Each result is published under DEVICE_CONTROLLER_RESULT, with
                                // the args stored under the same key in the event properties.
                                GlobalEventArgs eventArgs = new GlobalEventArgs("DEVICE_CONTROLLER_RESULT");
                                eventArgs.GetProperties().Add("DEVICE_CONTROLLER_RESULT", args);
                                EventManagerFactory.GetEventManager().FireEvent
                                             ("DEVICE_CONTROLLER_RESULT",
                                                 this,
                                                 eventArgs);
                            }
                        }
                        // A timeout stops the remaining sections of the current method only. The
                        // next method is still tried.
                        if (isTimeout == true)
                        {
                            break;
                        }
                        // Other failures move on to the next section of the same method.
                        continue;
                    }

                    // SetSection returns entries for sent, skipped and rejected properties alike,
                    // so each of them gets a result and, unless cancelled, an event.
                    foreach (int j in resultSubMethod.Keys)
                    {
                        ResultEventArgs args = new ResultEventArgs();
                        args.DeviceID = DeviceID;
                        args.ProperyID = j;
                        object obj = resultSubMethod[j];
                        // A null reason from the RequestResult marks success. An ErrorResult gives
                        // an error text.
                        args.Reason = DeviceController.GetErrorString(obj);

                        result.Add(args);
                        if (isCanceled == false)
                        {
                            if (args.Reason == null)
                            {
                                args.Result = true;
                            }

                            GlobalEventArgs eventArgs = new GlobalEventArgs("DEVICE_CONTROLLER_RESULT");
                            eventArgs.GetProperties().Add("DEVICE_CONTROLLER_RESULT", args);
                            EventManagerFactory.GetEventManager().FireEvent
                                         ("DEVICE_CONTROLLER_RESULT",
                                             this,
                                             eventArgs);
                        }
                    }
                }
            }
            eventManager.RemoveHandler("DEVICE_CONTROLLER_CANCLE_EVENT", handler);

            return result;
        }

        public object SetProperty(int propID, object value)
        {
            return SetProperty(propID, value, null);
        }

        /// <summary>
        /// Serves from the cache when possible. On a miss it reads from the device, which caches
        /// every property found in the response, so later reads of the same method are answered
        /// locally.
        /// </summary>
        public object GetProperty(int propID, Hashtable additionalParams)
        {
            if (!_properties.ContainsKey(propID))
            {
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            }

            // Holding the controller lock serializes device reads, so two threads that miss the
            // cache do not both log in and query.
            lock (this)
            {
                // The cache lock is nested inside the controller lock and released before the
                // device read, so sweeps and SetSection can use the cache while a read is in
                // progress.
                lock (_cache)
                {
                    // Check cache
                    if (_cache.ContainsKey(propID))
                    {
                        // The cached RequestResult instance itself is returned, so callers share
                        // one object until the entry is removed.
                        return GetPropertyFromCache(propID);
                    }
                }

                // Get from the device
                return GetToCache(propID, additionalParams);
            }
        }

        /// <summary>
        /// Empties the cache under its lock, so the next GetProperty goes to the device. SetSection
        /// calls it before reading values back.
        /// </summary>
        public void ClearCache()
        {
            lock (_cache)
            {
                _cache.Clear();
            }
        }

        #endregion IDeviceController Members

        #region KMWS specific properties

        /// <summary>
        /// True only for IDs that were loaded from the map and whose support check passed for this
        /// device.
        /// </summary>
        public bool IsPropertySupported(int propID)
        {
            return _properties.ContainsKey(propID);
        }

        /// <summary>
        /// False when no property survived loading, for example when no support check passed.
        /// </summary>
        public bool IsKmwsMode => _properties.Count != 0;

        #endregion

        #region IStatefulDeviceController Members

        /// <summary>
        /// Nothing to do for this protocol. The device is contacted on demand.
        /// </summary>
        public void WakeUp()
        {
        }

        /// <summary>
        /// Callers that need the device status must use another controller.
        /// </summary>
        public DeviceStatus GetDeviceStatus()
        {
            throw new DeviceControllerException("KMWS controller doesn't support 'get device status' operation");
        }

        #endregion IStatefulDeviceController Members

        #region Error result routines

        /// <summary>
        /// The code is wrapped in a new ErrorObject and mapped by the last overload according to
        /// that object's type.
        /// </summary>
        protected virtual RequestResult createErrorResult(int errorCode)
        {
            ErrorResult result = new ErrorResult();
            ErrorObject errorObject = new ErrorObject(errorCode);
            return createErrorResult(result, errorObject, string.Empty);
        }

        /// <summary>
        /// A non-empty message overrides the mapped error text.
        /// </summary>
        protected virtual RequestResult createErrorResult(int errorCode, string message)
        {
            ErrorResult result = new ErrorResult();
            ErrorObject errorObject = new ErrorObject(errorCode);
            return createErrorResult(result, errorObject, message);
        }

        /// <summary>
        /// An empty message keeps the text chosen from the error object's type.
        /// </summary>
        protected virtual RequestResult createErrorResult(RequestResult res, ErrorObject errObj)
        {
            return createErrorResult(res, errObj, string.Empty);
        }

        protected virtual RequestResult createErrorResult(RequestResult res, ErrorObject errObj, string message)
        {
            // Error object types 2, 4 and 8 map to fixed codes 8002 to 8004. Any other type keeps
            // a positive existing error and attaches the object. If there is none, it becomes
            // 8001.
            int error = res.getError();
            // Example: an object of type 4 gives error 8003 with text "Invalid parameter",
            // whatever error res held before.
            switch (errObj.getType())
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
                default:
                    // Example: res already holding error 5 with an object of type 1 keeps error 5
                    // and carries the object as its value.
                    if (error > 0)
                    {
                        res.setError(error);
                        res.setValue(errObj);
                    }
                    else
                    {
                        res.setError(8001);
                        res.ErrorString = "UNEXPECTED_RESPONSE";
                    }
                    break;
            }

            // A non-empty message replaces the error text chosen above.
            if (!string.Empty.Equals(message))
            {
                res.ErrorString = message;
            }

            return res;
        }

        #endregion Error result routines

        #region Get property routines

        /// <summary>
        /// Checks the key again under the cache lock, because a sweep may have removed the entry
        /// since GetProperty looked.
        /// </summary>
        private RequestResult GetPropertyFromCache(int propID)
        {
            lock (_cache)
            {
                if (!_cache.ContainsKey(propID))
                {
                    // A missing entry reports OP_NOT_SUPPORTED, the same code as an unknown ID.
                    return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
                }

                return _cache[propID].Response;
            }
        }

        /// <summary>
        /// Starts with the "ALL" request rather than the property's own section.
        /// </summary>
        private RequestResult GetToCache(int propID, Hashtable additionalParams)
        {
            return GetToCache(propID, additionalParams, false);
        }

        /// <summary>
        /// Opens a service with the property's login level, delegates the read to the overload that
        /// takes a service, and logs out in the finally block even when the read throws. Login
        /// errors are sorted into timeout, connection and unexpected-response exceptions before any
        /// request is built.
        /// </summary>
        private RequestResult GetToCache(int propID, Hashtable additionalParams, bool onlySpecifiedSection)
        {
            KmwsProperty prop = _properties[propID];
            string op = "get_" + prop.Method;

            object sapiService;
            RequestResult propertyResult = new ErrorResult(1);

            try
            {
                // Login happens inside GetService, so its errors are classified below before any
                // request is built.
                sapiService = GetService(prop.ServiceType, prop.MethodLoginLevel);
            }
            catch (Exception ex)
            {
                logger.LogError("GetToCache: propID={0} Exception caught: {1}", propID, ex);
                // Exceptions already raised as DeviceControllerException, such as the connection
                // errors that Login throws, pass through unchanged.
                if (ex is DeviceControllerException)
                {
                    throw ex;
                }

                if (ex is WebException)
                {
                    // Here timeouts and refused connections become
                    // DeviceControllerTimeoutException, while the read steps in the other overload
                    // raise KmwsDeviceControllerTimeoutException.
                    if (((WebException) ex).Status == WebExceptionStatus.Timeout ||
                        ((WebException) ex).Status == WebExceptionStatus.ConnectFailure)
                    {
                        throw new DeviceControllerTimeoutException("timeoutError");
                    }
                }

                // A deserialization failure whose XML text contains "HTTP Error: 307" is reported
                // as a connection error.
                if (ex is BravaliaDeserializationException)
                {
                    BravaliaDeserializationException dex = ex as BravaliaDeserializationException;
                    if (dex.Xml != null && dex.Xml.Contains("HTTP Error: 307"))
                    {
                        logger.LogError("GetToCache: Exception.XML = {0}", dex.Xml);
                        throw new DeviceControllerException("Connection error", ex);
                    }
                }

                // Anything else becomes UNEXPECTED_RESPONSE with the original attached as inner
                // exception.
                throw new DeviceControllerException("UNEXPECTED_RESPONSE", ex)
                {
                    IpAddress = _target.Address,
                    OperatorName = op,
                    Message = "UNEXPECTED_RESPONSE",
                    Cause = "Cannot get KMWS property."
                };
            }

            try
            {
                // The same service, and so the same token, serves both attempts of the read.
                propertyResult = GetToCache(propID, additionalParams, onlySpecifiedSection, sapiService);
            }
            finally
            {
                // TryToLogout does nothing when session reuse is on, so the token stays valid for
                // later calls.
                TryToLogout(sapiService);
            }

            return propertyResult;
        }

        /// <summary>
        /// Maps a result code from any generated enum onto the maintenance enum by member name. For
        /// example the authentication enum's SUCCESS becomes this enum's SUCCESS. A null argument
        /// also ends in INTERNAL_ERROR, because ToString throws.
        /// </summary>
        private RESULT_CODE_TYPE ParseResultCode(object untypedResultCodeEnumValue)
        {
            try
            {
                // Codes from a different enum are matched by name. Any name unknown here becomes
                // INTERNAL_ERROR.
                return (RESULT_CODE_TYPE)Enum.Parse(typeof(RESULT_CODE_TYPE), untypedResultCodeEnumValue.ToString());
            }
            catch
            {
                return RESULT_CODE_TYPE.INTERNAL_ERROR;
            }
        }

        /// <summary>
        /// Performs the read with a service supplied by the caller and neither logs in nor out.
        /// SetSection uses it to read values back in the session that made the change. Up to two
        /// requests are sent: "ALL" first unless onlySpecifiedSection is set, then the property's
        /// own section. The result is the requested value as cached, an error result, or an
        /// exception describing a timeout, a connection error or an unexpected response.
        /// </summary>
        private RequestResult GetToCache(
            int propID, 
            Hashtable additionalParams, 
            bool onlySpecifiedSection, 
            object service)
        {
            KmwsProperty prop = _properties[propID];
            string op = "get_" + prop.Method;

            object requestObj;
            object responseObj;
            RESULT_CODE_TYPE res;

            MethodInfo methodInfo;
            ParameterInfo[] parameters;

            try
            {
                // An unknown method name makes methodInfo null, and the next call throws into the
                // catch, which reports UNEXPECTED_RESPONSE.
                methodInfo = prop.ServiceType.GetTypeInfo().GetMethod(op);
                parameters = methodInfo.GetParameters();

                if (parameters.Length == 0)
                {
                    throw new Exception("Method signature is incorrect: " + op);
                }
            }
            catch (Exception ex)
            {
                logger.LogError("GetToCache: propID={0} Exception caught2: {1}", propID, ex);
                throw new DeviceControllerException("UNEXPECTED_RESPONSE", ex)
                {
                    IpAddress = _target.Address,
                    OperatorName = op,
                    Message = "UNEXPECTED_RESPONSE",
                    Cause = "Cannot get KMWS property."
                };
            }

            // Set when the "ALL" attempt fails with a connection error, so the section attempt can
            // tell whether both failed to connect.
            bool isConnectError = false;

            try
            {
                // The first attempt asks for the whole "ALL" section, so one response can fill the
                // cache for every property of this method. When it fails or returns a non-success
                // code, the request below is repeated for only the property's own section.
                if (!onlySpecifiedSection)
                {
                    // A fresh request for the "ALL" attempt. The section attempt below builds its
                    // own request.
                    requestObj = Activator.CreateInstance(parameters[0].ParameterType);

                    // Sends "get ALL" request
                    KmwsProperty propAll = new KmwsProperty(prop.ID, "ALL", prop.GetPath, prop.SetPath,
                        prop.Method, prop.ServiceType, prop.MethodLoginLevel, prop.DefaultValue,
                        prop.SupportedParametersIds, prop.CheckOrder);
                    propAll.SupportedParametersValidator = prop.SupportedParametersValidator;
                    // Only the section is filled for reads, so the request names the "ALL" member
                    // when the service's section enum has one.
                    FillGetParameter(requestObj, propAll);

                    // Transport failures throw from the proxy call. A failure reported by the
                    // device arrives as a result code instead.
                    responseObj = methodInfo.Invoke(service, new[] { requestObj });
                    // get result code from response
                    object result1 = responseObj.GetType().GetTypeInfo().GetProperty("result").GetValue(responseObj, null);
                    // The code is read by reflection because each generated response has its own
                    // type with a "result" property.
                    res = ParseResultCode(result1);

                    // A device in deep sleep is polled up to 10 more times, 5 s apart, so the call
                    // can block for about 50 s before the last code is used.
                    for (int i = 10; res == RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR && i > 0; i--)
                    {
                        Thread.Sleep(TimeSpan.FromSeconds(5));
                        responseObj = methodInfo.Invoke(service, new[] {requestObj});
                        result1 = responseObj.GetType().GetTypeInfo().GetProperty("result").GetValue(responseObj, null);
                        res = ParseResultCode(result1);
                    }

                    // On success the whole response is cached and the requested value returned. On
                    // any other code, execution falls through to the section attempt.
                    if (res == RESULT_CODE_TYPE.SUCCESS)
                    {
                        return ExtractValuesToCache(propID, responseObj);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures of the "ALL" attempt are logged. Only timeouts and refused connections
                // stop the read here.
                logger.LogError("GetToCache: Exception caught3: {0}", ex);
                if (ex is WebException)
                {
                    if (((WebException) ex).Status == WebExceptionStatus.Timeout ||
                        ((WebException) ex).Status == WebExceptionStatus.ConnectFailure)
                    {
                        // A timeout or refused connection ends the read at once, without trying
                        // the section request.
                        throw new KmwsDeviceControllerTimeoutException("timeoutError");
                    }
                }

                // Calls made through reflection wrap the real error, so the inner exception is
                // checked for the same statuses.
                WebException innerException = ex.InnerException as WebException;
                if (innerException != null)
                {
                    if (innerException.Status == WebExceptionStatus.Timeout ||
                        innerException.Status == WebExceptionStatus.ConnectFailure)
                    {
                        throw new KmwsDeviceControllerTimeoutException("timeoutError");
                    }
                }
                // This remembers a connection failure of the "ALL" attempt. The section attempt
                // below is still made, and "Connection error" is only raised when both attempts
                // fail to connect.
                isConnectError = IsConnectionError(ex);
            }

            try
            {
                // The attempt with the property's own section. It is the only attempt when
                // onlySpecifiedSection is set.
                requestObj = Activator.CreateInstance(parameters[0].ParameterType);
                FillGetParameter(requestObj, prop);
                responseObj = methodInfo.Invoke(service, new[] { requestObj });

                // get result code from response
                object result = responseObj.GetType().GetTypeInfo().GetProperty("result").GetValue(responseObj, null);
                res = ParseResultCode(result);

                // ExtractValuesToCache still scans every mapped property of the method. Those
                // missing from this narrower response come back as their default text, which is
                // cached, or as error -1, which is not.
                if (res == RESULT_CODE_TYPE.SUCCESS)
                {
                    return ExtractValuesToCache(propID, responseObj);
                }
            }
            catch (Exception ex)
            {
                // The same classification as for the first attempt, applied to this exception.
                bool isConnectError2 = IsConnectionError(ex);
                // Both the "ALL" request and the section request could not connect, so the device
                // is treated as unreachable instead of reporting an unexpected response.
                if (isConnectError && isConnectError2)
                {
                    logger.LogError("GetToCache: Exception caught4: retry after connection error,  {0}", ex.Message);
                    throw new DeviceControllerException("Connection error", ex);
                }
                logger.LogError("GetToCache: Exception caught4: {0}", ex);

                if (ex is DeviceControllerException)
                {
                    throw ex;
                }
                if (ex is WebException)
                {
                    if (((WebException) ex).Status == WebExceptionStatus.Timeout ||
                        ((WebException) ex).Status == WebExceptionStatus.ConnectFailure)
                    {
                        throw new KmwsDeviceControllerTimeoutException("timeoutError");
                    }
                }

                WebException innerException = ex.InnerException as WebException;
                if (innerException != null)
                {
                    if (innerException.Status == WebExceptionStatus.Timeout ||
                        innerException.Status == WebExceptionStatus.ConnectFailure)
                    {
                        throw new KmwsDeviceControllerTimeoutException("timeoutError");
                    }
                }

                // A connection error on this attempt alone still reports "Connection error".
                if (isConnectError2)
                {
                    throw new DeviceControllerException("Connection error", ex);
                }

                if (ex is BravaliaDeserializationException)
                {
                    BravaliaDeserializationException dex = ex as BravaliaDeserializationException;
                    if (dex.Xml != null && dex.Xml.Contains("HTTP Error: 307"))
                    {
                        logger.LogError("GetToCache: Exception.XML == {0}", dex.Xml);
                        throw new DeviceControllerException("Connection error", ex);
                    }
                }

                // Unlike the other UNEXPECTED_RESPONSE errors in this class, this one carries no
                // Cause text.
                throw new DeviceControllerException("UNEXPECTED_RESPONSE", ex)
                {
                    IpAddress = _target.Address,
                    OperatorName = op,
                    Message = "UNEXPECTED_RESPONSE"
                };
            }

            // This is reached when the section request returned a result code other than SUCCESS.
            // Nothing is cached in that case.
            return new ErrorResult(1);
        }

        /// <summary>
        /// Walks the exception and up to five inner exceptions looking for the native error
        /// ERROR_INTERNET_CANNOT_CONNECT. Deeper causes are ignored.
        /// </summary>
        private bool IsConnectionError(Exception ex, int depth = 0)
        {
            if (ex == null)
            {
                return false;
            }

            // Only Win32Exception and its subclasses carry a native error code to compare.
            Win32Exception win32Exception = ex as Win32Exception;
            if (win32Exception != null)
            {
                if (win32Exception.NativeErrorCode == ERROR_INTERNET_CANNOT_CONNECT) //Can't connect to device
                {
                    return true;
                }
            }
            Exception innerException = ex.InnerException;
            // Example: called with depth 0, the top exception and the inner exceptions at depths 1
            // to 5 are checked. An inner exception below depth 5 is not visited.
            if (innerException == null || depth >= 5)
            {
                return false;
            }
            depth += 1;
            return IsConnectionError(innerException, depth);
        }

        /// <summary>
        /// Extract response values and save it in cache
        /// </summary>
        /// <param name="propertyID"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        private RequestResult ExtractValuesToCache(int propertyID, object response)
        {
            // This stays null when the requested property is not mapped to the method of this
            // response.
            RequestResult requestedResult = null;

            // All known properties are scanned, not only the requested one. Every property that
            // belongs to the same method is extracted and cached from this single response.
            foreach (KeyValuePair<int, KmwsProperty> propPair in _properties)
            {
                int id = propPair.Key;

                KmwsProperty prop = propPair.Value;
                // A failure on one property is logged, and the scan continues with the next.
                try
                {
                    // check error result
                    if (!NeedToExtract(response, prop))
                    {
                        continue;
                    }

                    // Yields a converted value, the raw default text, null, or an ErrorResult with
                    // -1.
                    object val = ExtractGetValue(response, prop);

                    ErrorResult valAsError = val as ErrorResult;
                    // Error results are passed on as they are. Any other value, null included, is
                    // wrapped in a new RequestResult.
                    RequestResult val2 = valAsError;
                    // Error results are returned to the caller but never cached, so the next read
                    // goes to the device again.
                    if (valAsError == null)
                    {
                        // A null extracted value is still cached, wrapped in a RequestResult.
                        val2 = new RequestResult(val);

                        lock (_cache)
                        {
                            // Save to cache
                            _cache[id] = new CacheEntry(val2);
                        }
                    }

                    // When the requested property extracts to an error, that ErrorResult is
                    // returned. When its extraction throws, the result stays null.
                    if (propertyID == id)
                    {
                        // Value has been requested
                        requestedResult = val2;
                    }
                }
                catch (Exception ex)
                {
                    logger.LogError("ExtractValuesToCache: propertyId={0} response={1}", propertyID, response);
                    logger.LogError("ExtractValuesToCache: Exception caught: {0}", ex);
                }
            }

            // Spawn thread to clear cache after timeout
            ThreadPool.QueueUserWorkItem(ClearCacheLoop);

            // Null when the requested property did not match this response or its extraction
            // threw. Callers receive that null as the read result.
            return requestedResult;
        }

        /// <summary>
        /// A property belongs to a response when the response type is named "get_" or "set_" plus
        /// the property's method and "Response". A null response matches everything, and
        /// ExtractGetValue then turns it into an error.
        /// </summary>
        private static bool NeedToExtract(object response, KmwsProperty property)
        {
            bool needToExtract = true;
            if (response != null)
            {
                string responseTypeName = response.GetType().Name;
                // Example: for the stem "x", both "get_xResponse" and "set_xResponse" match.
                needToExtract = responseTypeName.Equals("get_" + property.Method + "Response") || responseTypeName.Equals("set_" + property.Method + "Response");
            }

            return needToExtract;
        }

        /// <summary>
        /// Each call creates a new proxy instance, but the token comes from the shared _userToken
        /// field.
        /// </summary>
        private object GetService(Type serviceType, MethodLoginLevels loginLevel)
        {
            // A new proxy per call means the URL and token are set freshly for each operation.
            object servInst = Activator.CreateInstance(serviceType);

            PropertyInfo prop = serviceType.GetTypeInfo().GetProperty("Url");
            // The Url property is read and written by reflection, because the proxy types are only
            // known as Type values here.
            string url = (string)prop.GetValue(servInst, null);
            // The generated proxies carry a fixed local base address. It is swapped for the target
            // device URI before every call.
            url = url.Replace("http://127.0.0.1:9090", _target.Uri);
            prop.SetValue(servInst, url, null);

            // This must run before the token is copied. LoginCache leaves the token in _userToken,
            // which is shared by all calls on this controller.
            LoginCache(loginLevel);
            // Proxy types are expected to expose a UserToken property. A type without one makes
            // prop null, and the next call throws.
            prop = serviceType.GetTypeInfo().GetProperty("UserToken");
            prop.SetValue(servInst, _userToken, null);

            // The caller owns the proxy and passes it to TryToLogout when done.
            return servInst;
        }
        
        /// <summary>
        /// Obtains a token for the given level and stores it in _userToken, or throws an
        /// authentication, timeout or connection exception. A failed attempt leaves _userToken
        /// null.
        /// </summary>
        private void Login(MethodLoginLevels loginLevel)
        {
            try
            {
                // Methods marked No are called with an empty token and the device is never
                // contacted for login.
                if (loginLevel == MethodLoginLevels.No) // set_network_settings
                {
                    _userToken = new USERTOKEN_ENTRY();
                    return;
                }

                // The authentication service gets the same base address replacement as the data
                // services.
                AuthenticationAuthorizationService service = new AuthenticationAuthorizationService();
                service.Url = service.Url.Replace("http://127.0.0.1:9090", _target.Uri);

                // get_network_settings: loginLevel = Optional
                // customize_operation_panel_settings: loginLevel = Yes

                login_systemRequest loginReq = new login_systemRequest();

                // With local authentication configured, the status query is skipped and local
                // login is always used.
                if (_adaptorParams.AdaptorLoginParams.IsLocalAuthentication)
                {
                    loginReq.authentication_method = AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
                }
                else
                {
                    get_authentication_statusRequest loginCheckReq = new get_authentication_statusRequest();
                    // Asks the device which authentication method it uses, so the login request
                    // can name the same method.
                    get_authentication_statusResponse loginCheckRes = service.get_authentication_status(loginCheckReq);

                    // A device in deep sleep is asked again up to 10 times, 5 s apart, so this
                    // step alone can block for about 50 s.
                    for (int i = 10; loginCheckRes.result == AuthResultCode.DEEP_SLEEP_NOW_ERROR && i > 0; i--)
                    {
                        Thread.Sleep(TimeSpan.FromSeconds(5));
                        loginCheckRes = service.get_authentication_status(loginCheckReq);
                    }

                    // For any other status no method is set on the request, and the login is sent
                    // with the default value.
                    switch (loginCheckRes.authentication_method)
                    {
                        // With authentication switched off on the device, Optional methods go
                        // ahead with an empty token. Yes methods still log in locally.
                        case AUTHENTICATION_STATUS_TYPE.OFF:
                            if (loginLevel == MethodLoginLevels.Optional)
                            {
                                // Generate empty token
                                _userToken = new USERTOKEN_ENTRY();
                                return;
                            }
                            if (loginLevel == MethodLoginLevels.Yes)
                            {
                                loginReq.authentication_method = AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
                            }
                            // Level No returned earlier, so only Optional and Yes reach this case,
                            // and Optional has already returned.
                            break;

                        case AUTHENTICATION_STATUS_TYPE.LOCAL_AUTHENTICATION:
                            loginReq.authentication_method = AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
                            break;

                        case AUTHENTICATION_STATUS_TYPE.NETWORK_AUTHENTICATION:
                            loginReq.authentication_method = AUTHENTICATION_TYPE.NETWORK_AUTHENTICATION;
                            break;

                        // skip default value
                    }
                }

                // The user and password come from the SOAP target parameters.
                loginReq.userid = _target.User;
                PasswordEncrypt encrypter = new PasswordEncrypt();
                // The password is sent only in the encrypted form produced from the user name and
                // password.
                loginReq.password = encrypter.getPasswordString(_target.User, _target.Password);

                login_systemResponse res = service.login_system(loginReq);

                // The same deep sleep retry as for the status query, which can add another 50 s.
                for (int i = 10; res.result == AuthResultCode.DEEP_SLEEP_NOW_ERROR && i > 0; i--)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(5));
                    res = service.login_system(loginReq);
                }

                // The password policy error is rethrown unchanged by the first catch, so callers
                // can tell it apart from a plain login failure.
                if (res.result == AuthResultCode.PASSWORD_POLICY_ERROR)
                {
                    throw new DeviceControllerAuthenticationException(OperationStatusInfo.AuthenticationPasswordPolicyError);
                }

                _userToken = res.usertoken;

                // A missing token is turned into an exception. The catch below then resets
                // _userToken to null and reports an authentication failure.
                if (_userToken == null)
                {
                    // The empty token set just before the throw is replaced by null in the catch
                    // below.
                    _userToken = new USERTOKEN_ENTRY();
                    throw new Exception("Authentication failed");
                }
            }
            catch (DeviceControllerAuthenticationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                logger.LogError(string.Format("Login: Exception caught: {0} {1}", _target.Uri, ex));
                // A failed login leaves the token null. LoginCache relies on this to count a retry
                // against the session.
                _userToken = null;

                // Only one level of AggregateException is unwrapped before the error kind is
                // classified.
                Exception actualException = ex is AggregateException ? ex.InnerException : ex;

                WebException webEx = actualException as WebException;
                if (webEx != null)
                {
                    logger.LogError(string.Format("Login: WebException is caught: {0}, {1}", webEx.Status, webEx.HResult));
                    // Timeouts and refused connections become DeviceControllerTimeoutException
                    // with the original as inner exception.
                    if (webEx.Status == WebExceptionStatus.Timeout ||
                        webEx.Status == WebExceptionStatus.ConnectFailure)
                    {
                        throw new DeviceControllerTimeoutException("timeoutError", ex);
                    }
                }

                // The same 307 check as on the read path, applied to the unwrapped exception.
                BravaliaDeserializationException dex = actualException as BravaliaDeserializationException;
                if (dex?.Xml != null && dex.Xml.Contains("HTTP Error: 307"))
                {
                    logger.LogError(string.Format("Login: Exception.XML == {0}", dex.Xml));
                    throw new DeviceControllerException("Connection error", ex);
                }

                // A protocol violation from the HTTP stack counts as a connection error.
                if (actualException is ProtocolViolationException)
                {
                    logger.LogError(string.Format("Login: ProtocolViolationException is caught: {0}", ex.Message));
                    throw new DeviceControllerException("Connection error", ex);
                }

                HttpRequestException httpRequestException = actualException as HttpRequestException;
                if (httpRequestException != null)
                {
                    logger.LogError(string.Format("Login: HttpRequestException is caught: {0}", ex.HResult));
                    // These HResult values are mapped to connection, timeout and SSL errors. Any
                    // other HttpRequestException becomes "Unknown error" rather than an
                    // authentication failure.
                    if (httpRequestException.HResult == ERROR_INTERNET_CANNOT_CONNECT ||
                        httpRequestException.HResult == 12030)
                    {
                        throw new DeviceControllerException("Connection error", ex);
                    }

                    if (httpRequestException.HResult == 12002 ||
                        httpRequestException.HResult == -2146233088)
                    {
                        throw new DeviceControllerTimeoutException("timeoutError", ex);
                    }

                    // The SSL error is reported only when the target uses SSL. Without SSL this
                    // HResult ends as "Unknown error".
                    if (httpRequestException.HResult == -2147012867 && _target.IsUseSSL)
                    {
                        throw new DeviceControllerException("sslError", ex);
                    }

                    throw new DeviceControllerException("Unknown error", ex);
                }

                // Any other failure, including the "Authentication failed" thrown above for a
                // missing token, becomes an authentication error carrying
                // OperationStatusInfo.AuthenticationError.
                throw new DeviceControllerAuthenticationException("Authentication failed", ex, OperationStatusInfo.AuthenticationError);
            }
        }

        /// <summary>
        /// Called after each operation. Errors while logging out are logged and do not reach the
        /// caller of the data operation.
        /// </summary>
        private void TryToLogout(object service)
        {
            // With session reuse enabled the token stays valid for later calls, so the service is
            // not logged out here. The session cache ends it through LogoutCallBack.
            if (_adaptorParams.AdaptorSoapParams.UseCache)
            {
                return;
            }

            try
            {
                Logout(service);
            }
            catch (Exception ex)
            {
                logger.LogError("TryToLogout: Exception caught: {0}", ex);
            }
        }

        /// <summary>
        /// Ends the device session held in the token of the given proxy.
        /// </summary>
        private void Logout(object service)
        {
            try
            {
                // A null service, as when SetSection sent nothing, ends here without contacting
                // the device.
                if (service == null)
                {
                    return;
                }

                // The token is read back from the proxy rather than from _userToken, so the
                // session that ends is the one this call used.
                PropertyInfo prop = service.GetType().GetTypeInfo().GetProperty("UserToken");
                if (prop == null)
                {
                    return;
                }

                USERTOKEN_ENTRY userToken = (USERTOKEN_ENTRY) prop.GetValue(service, null);
                // Empty tokens, such as those created for the No and Optional levels, have no
                // session on the device to end.
                if (userToken == null || userToken.token == null)
                {
                    return;
                }

                AuthenticationAuthorizationService auth_service = new AuthenticationAuthorizationService();
                // Logs out at the SOAP target address, using the same base address replacement as
                // login.
                auth_service.Url = auth_service.Url.Replace("http://127.0.0.1:9090", _adaptorParams.AdaptorSoapParams.Uri);

                logout_systemRequest req = new logout_systemRequest();
                req.usertoken = userToken;

                // No timeout is assigned here, unlike in LogoutCallBack, so the proxy's own
                // timeout setting applies.
                auth_service.logout_system(req);
            }
            catch (Exception ex)
            {
                logger.LogError("Logout: Exception caught: {0}", ex);
            }
        }

        private void ClearCacheLoop(object arg)
        {
            // The sleep happens before the lock, so a flag set during the wait still stops the
            // sweep.
            Thread.Sleep(TimeSpan.FromSeconds(CacheEntry.DEFAULT_CACHE_TTL_VALUE));

            lock (this)
            {
                // When the finalizer or TerminateClearCacheLoop has set this flag, pending sweeps
                // leave the cache untouched.
                if (_isDisposing)
                {
                    return;
                }
            }

            // The cache lock is taken after the disposing check has released the controller lock,
            // so this method never holds both at once.
            lock (_cache)
            {
                // Keys are collected first because the dictionary cannot change while it is
                // enumerated.
                List<int> propertiesToRemove = new List<int>();

                // Example: an entry created at 0 s meets the sweep queued with it at about 10 s.
                // Its TTL drops to 9, and its age of 10 s passes the 9 s span, so it is removed.
                foreach (KeyValuePair<int, CacheEntry> entry in _cache)
                {
                    CacheEntry ce = entry.Value;
                    // Every ExtractValuesToCache queues its own loop, so several loops can
                    // decrement the same entry. An entry starts at 10 and is dropped by count on
                    // the ninth decrement (10 → 1), and by age as soon as it is 9 s old.
                    if (--ce.TTL <= 1)
                    {
                        propertiesToRemove.Add(entry.Key);
                    }
                    else if (DateTime.Now - entry.Value.CreationTime >= CacheEntry.DEFAULT_CACHE_SPAN)
                    {
                        // In case thread.sleep helps, but doesn't on all devices
                        // ex. 64/80pph => in some cases 10+ sec is not enough
                        propertiesToRemove.Add(entry.Key);
                    }
                }

                foreach (int i in propertiesToRemove)
                {
                    _cache.Remove(i);
                }
            }
        }

        #endregion Get property routines

        #region SystemSupport Routines

        /// <summary>
        /// Loads property file
        /// </summary>
        /// <returns></returns>
        private static XmlDocument LoadPropertyMapXML()
        {
            try
            {
                // The map is found beside the assembly file, not in the working directory.
                System.Reflection.Assembly assembly = typeof(KmwsDeviceController).GetTypeInfo().Assembly;

                // For an assembly in folder D the file looked for is D/Conf/property-map.xml.
                FileInfo fileInfo =
                    new FileInfo(Path.Combine(
                        Path.GetDirectoryName(assembly.Location),
                        "Conf",
                        "property-map.xml"));
                
                // A missing file is logged and yields null, which makes each controller
                // constructor throw.
                if (!fileInfo.Exists)
                {
                    logger.LogError("LoadPropertyMapXML: Can't load property-map.xml from {0}", fileInfo.FullName);
                    return null;
                }

                XmlDocument xml = new XmlDocument();
                // The file is parsed once per process because the field is static. A missing or
                // bad file makes every constructor throw in LoadSupportedProperties.
                xml.Load(File.OpenRead(fileInfo.FullName));
                return xml;
            }
            catch (Exception ex)
            {
                // Parse and file errors are logged and also yield null.
                logger.LogError("LoadPropertyMapXML: Exception caught: {0}", ex);
            }

            return null;
        }

        /// <summary>
        /// Loads property map file
        /// </summary>
        private void LoadSupportedProperties()
        {
            // With no map, construction of every controller fails here.
            if (_propertyMapXml == null)
            {
                const string message = "LoadSupportedProperties: property-map.xml was not loaded";
                logger.LogError(message);
                throw new DeviceControllerException(message);
            }

            try
            {
                // Elements are found by tag name at any depth of the document.
                XmlNodeList propertyMapNodeList = _propertyMapXml.GetElementsByTagName("property-map");

                if (propertyMapNodeList == null)
                {
                    return;
                }

                // Only the first property-map element is read. Each of its child elements names a
                // service method.
                XmlNodeList methodList = propertyMapNodeList[0].ChildNodes;

                if (methodList == null)
                {
                    return;
                }

                // Reading "method" element and go through its list
                for (int i = 0; i < methodList.Count; i++)
                {
                    // Support defaults to false. A property is kept only when a
                    // support-property-id at the method, section or property level grants it, and
                    // the closest level wins.
                    bool methodSupported = false;

                    // The flag starts false, so a method element without support-property-id
                    // contributes properties only where a lower level grants support.
                    if (methodList[i].Attributes?.GetNamedItem("support-property-id") != null)
                    {
                        try
                        {
                            string supportPropIDName = methodList[i].Attributes.GetNamedItem("support-property-id").Value;
                            methodSupported = CheckSystemSupportByPropID(supportPropIDName);
                        }
                        catch
                        {
                        }
                    }

                    // The optional namespace attribute chooses which generated service namespace
                    // the method belongs to.
                    string nameSpace = null;
                    if (methodList[i].Attributes != null)
                    {
                        XmlNode nameSpaceNode = methodList[i].Attributes.GetNamedItem("namespace");
                        if (nameSpaceNode != null)
                        {
                            nameSpace = nameSpaceNode.Value;
                        }
                    }

                    string serviceNameSpace = _coreServiceLoader.GetServiceNameSpace(nameSpace);
                    // Searches service by method name for getting service type
                    Type serviceType = _coreServiceLoader.GetServiceType(methodList[i].Name, serviceNameSpace);

                    // Element names that match no service type are skipped with everything below
                    // them.
                    if (serviceType == null)
                    {
                        continue;
                    }

                    // Each child here carries a method stem in its name attribute, plus optional
                    // validator, login and support-property-id attributes.
                    XmlNodeList sectionList = methodList[i].ChildNodes;

                    if (sectionList == null)
                    {
                        continue;
                    }

                    // Reading "section" element and go through its list
                    for (int j = 0; j < sectionList.Count; j++)
                    {
                        // A support-property-id on a method, section or property replaces the flag
                        // inherited from the level above. When the lookup throws, the inherited
                        // flag is kept.
                        bool methodSupported2 = methodSupported;

                        // The name attribute is required. Without it the load throws, and the
                        // constructor fails.
                        string method = sectionList[j].Attributes.GetNamedItem("name").Value;

                        XmlNode valueObjectValidatorAttribute = sectionList[j].Attributes.GetNamedItem("validator");

                        // Searches value object validator if method has
                        if (valueObjectValidatorAttribute != null)
                        {
                            string voValidatorName = valueObjectValidatorAttribute.Value;
                            // Only the first validator declared for a method name is kept.
                            if (!_methodValidators.ContainsKey(method))
                            {
                                // An unknown validator name is logged by GetValidator and
                                // otherwise ignored.
                                IValueObjectValidator valueObjectValidator = GetValidator(voValidatorName);

                                if (valueObjectValidator != null)
                                {
                                    _methodValidators[method] = valueObjectValidator;
                                }
                            }
                        }

                        // Without a login attribute, or with an unknown name, the level is
                        // Optional. Names are matched to MethodLoginLevels members exactly and
                        // with case.
                        MethodLoginLevels methodLoginLevel = MethodLoginLevels.Optional;
                        XmlNode loginAttribute = sectionList[j].Attributes.GetNamedItem("login");

                        // Extracts login level
                        if (loginAttribute != null)
                        {
                            string loginMethod = loginAttribute.Value;
                            // Enum members are public static fields, so reflection lists them by
                            // name.
                            FieldInfo[] loginLevels = typeof(MethodLoginLevels).GetTypeInfo().GetFields(BindingFlags.Public | BindingFlags.Static);
                            foreach (FieldInfo fieldInfo in loginLevels)
                            {
                                if (fieldInfo.Name.Equals(loginMethod))
                                {
                                    methodLoginLevel = (MethodLoginLevels) fieldInfo.GetRawConstantValue();
                                    break;
                                }
                            }
                        }

                        // Returns the value if this property is supported by current system
                        if (sectionList[j].Attributes.GetNamedItem("support-property-id") != null)
                        {
                            try
                            {
                                string supportPropIDName = sectionList[j].Attributes.GetNamedItem("support-property-id").Value;
                                methodSupported2 = CheckSystemSupportByPropID(supportPropIDName);
                            }
                            catch {
                            }
                        }

                        // Section elements are direct children of the method element.
                        List<XmlNode> propertySections = sectionList[j].SelectNodes("section").Cast<XmlNode>().ToList();

                        if (propertySections == null)
                        {
                            continue;
                        }

                        // Go through property properties (parameter sections)
                        for (int k = 0; k < propertySections.Count; k++)
                        {
                            bool sectionSupported = methodSupported2;

                            // The section name is required, and it takes effect in requests only
                            // when it matches a member of the request's section enum.
                            string section = propertySections[k].Attributes.GetNamedItem("name").Value;

                            if (propertySections[k].Attributes.GetNamedItem("support-property-id") != null)
                            {
                                try
                                {
                                    string supportPropIDName = propertySections[k].Attributes.GetNamedItem("support-property-id").Value;
                                    sectionSupported = CheckSystemSupportByPropID(supportPropIDName);
                                }
                                catch
                                {
                                }
                            }

                            // Property elements are direct children of the section element.
                            List<XmlNode> properties = propertySections[k].SelectNodes("property").Cast<XmlNode>().ToList();

                            if (properties == null)
                            {
                                continue;
                            }

                            for (int t = 0; t < properties.Count; t++)
                            {
                                bool isSupported = sectionSupported;

                                if (properties[t].Attributes.GetNamedItem("support-property-id") != null)
                                {
                                    try
                                    {
                                        string supportPropIDName = properties[t].Attributes.GetNamedItem("support-property-id").Value;
                                        isSupported = CheckSystemSupportByPropID(supportPropIDName);
                                    }
                                    catch
                                    {
                                    }
                                }

                                // Unsupported properties are dropped without a log entry, and
                                // IsPropertySupported then reports false for them.
                                if (!isSupported)
                                {
                                    continue;
                                }

                                // The id, path and name attributes are required. A missing one
                                // makes the whole load throw. A later entry with the same id
                                // replaces the earlier one.
                                int id = int.Parse(properties[t].Attributes.GetNamedItem("id").Value);
                                string path = properties[t].Attributes.GetNamedItem("path").Value;
                                XmlNode pathNode = properties[t].Attributes.GetNamedItem("setPath");
                                // When no setPath is given, writes use the read path.
                                string setPath = pathNode != null ? pathNode.Value : path;
                                // Optional attributes give null when they are absent.
                                XmlNode defaultValueNode = properties[t].Attributes.GetNamedItem("default-value");
                                string defaultValue = defaultValueNode != null ? defaultValueNode.Value : null;
                                XmlNode checkOrderNode = properties[t].Attributes.GetNamedItem("check-order");
                                string checkOrder = checkOrderNode != null ? checkOrderNode.Value : null;
                                XmlNode allowNullNode = properties[t].Attributes.GetNamedItem("allow-null");
                                string allowNullValue = allowNullNode != null ? allowNullNode.Value : null;
                                // allow-null must be "true" or "false" when present. Any other
                                // text makes bool.Parse throw.
                                bool allowNull = allowNullValue != null ? bool.Parse(allowNullValue) : false;
                                XmlNode syncIdNode = properties[t].Attributes.GetNamedItem("sync-id");
                                // sync-id must be an integer when present. Otherwise int.Parse
                                // throws, and the load fails.
                                int syncId = syncIdNode != null ? int.Parse(syncIdNode.Value) : 0;

                                // Supported parameter IDs start as null and are filled by
                                // LoadSupportedParametersValidator below.
                                _properties[id] = new KmwsProperty(id, section, path, setPath,
                                    method, serviceType, methodLoginLevel, defaultValue, allowNull, null, checkOrder, serviceNameSpace);
                                // Uses the namespace passed to the constructor.
                                _properties[id].InitPropertyType(_coreServiceLoader);

                                // The convertor receives the property itself, so it can only be
                                // created after the property exists.
                                _properties[id].Convertor = GetConvertor(properties[t], _properties[id]);
                                _properties[id].SyncId = syncId;

                                // The returned object is the same property whenever the node is
                                // not null, so the entry normally stays the one just built.
                                _properties[id] = LoadSupportedParametersValidator(properties[t], _properties[id]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string message = string.Format("LoadSupportedProperties: Failed for '{0}'", _modelName);
                logger.LogError(message, ex);
                // The original exception goes along as the inner exception, and the constructor
                // fails with it.
                throw new DeviceControllerException(message, ex);
            }
        }

        /// <summary>
        /// Related values are read over SNMP. A failed read is recorded as an unexpected-response
        /// error instead of aborting the conversion.
        /// </summary>
        private Dictionary<int, RequestResult> LoadRelatedProperties(IEnumerable<int> relatedPropIds)
        {
            if (_snmpDeviceController == null)
            {
                return null;
            }

            Dictionary<int, RequestResult> related = new Dictionary<int, RequestResult>();

            foreach (int id in relatedPropIds)
            {
                try
                {
                    // The cast gives null for a result of another type, and that null is stored.
                    related.Add(id, _snmpDeviceController.GetProperty(id) as RequestResult);
                }
                catch
                {
                    // One failing related read does not stop the others.
                    related.Add(id, createErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE));
                }
            }

            return related;
        }

        /// <summary>
        /// Loads supported paramters validator according to xml
        /// </summary>
        /// <param name="node"></param>
        /// <param name="kmwsProperty"></param>
        /// <returns></returns>
        private KmwsProperty LoadSupportedParametersValidator(XmlNode node, KmwsProperty kmwsProperty)
        {
            if (node == null)
            {
                // This returns null for a null node. The caller then stores null in the property
                // table.
                return null;
            }

            // Only the first supported-parameters-validator child is used.
            List<XmlNode> parameterValidatorNode = node.SelectNodes("supported-parameters-validator").Cast<XmlNode>().ToList();

            if (parameterValidatorNode != null && parameterValidatorNode.Count > 0)
            {
                XmlNode validatorValueNode = parameterValidatorNode[0].Attributes.GetNamedItem("value");

                // A validator element without a value leaves the property unchanged.
                if (validatorValueNode == null || string.IsNullOrEmpty(validatorValueNode.Value))
                {
                    return kmwsProperty;
                }

                // Validator names in the map are relative to this namespace. An unknown name
                // leaves the property without a supported-parameters validator.
                string parameterValidator = @"OBROVIK.AccessDevice.DeviceController.SupportedParametersValidators." + validatorValueNode.Value;

                logger.LogTrace("LoadSupportedParametersValidator: Load validator for the property [{0}] = '{1}'", kmwsProperty.ID, parameterValidator);

                // Types are looked up in this assembly only.
                Type type = typeof(KmwsDeviceController).GetTypeInfo().Assembly.GetType(parameterValidator);

                if (type == null)
                {
                    logger.LogError("LoadSupportedParametersValidator: Can't find validator type '{0}'", parameterValidator);
                    return kmwsProperty;
                }

                // A type that does not implement the interface also leaves the property without a
                // validator.
                ISupportedParameteValidator validator = Activator.CreateInstance(type) as ISupportedParameteValidator;

                if (validator == null)
                {
                    return kmwsProperty;
                }


                List<int> supportedParametersIds = new List<int>();

                List<XmlNode> supportedParameters = parameterValidatorNode[0].SelectNodes("supported-parameters-id").Cast<XmlNode>().ToList();

                for (int i = 0; i < supportedParameters.Count; i++)
                {
                    // Entries without a value attribute are skipped.
                    XmlNode parametersIdNode = supportedParameters[i].Attributes.GetNamedItem("value");

                    if (parametersIdNode == null)
                    {
                        continue;
                    }

                    int paramID;
                    // Non-numeric values are skipped rather than failing the load. Example: the
                    // values "12", "x" and "15" give the list 12, 15.
                    if (int.TryParse(parametersIdNode.Value, out paramID))
                    {
                        supportedParametersIds.Add(paramID);
                    }
                }

                // The IDs are stored before Initialize so the validator sees them.
                kmwsProperty.SupportedParametersIds = supportedParametersIds;
                validator.Initialize(kmwsProperty, _snmpDeviceController, this);

                // The validator is attached only after Initialize returns. An exception from
                // Initialize fails the whole load.
                kmwsProperty.SupportedParametersValidator = validator;
            }

            return kmwsProperty;
        }

        /// <summary>
        /// Check current system supported by property id
        /// </summary>
        /// <param name="supportPropIDName"></param>
        /// <returns></returns>
        private bool CheckSystemSupportByPropID(string supportPropIDName)
        {
            try
            {
                // This marker always enables the item without asking the device.
                if (supportPropIDName == SUPPORT_PROPERTIES_ALWAYS)
                {
                    return true;
                }

                bool supportProperty = false;
                // The support check reads the first version string of the named property through
                // the model's general controller. Any failure or an empty list means unsupported.
                IMultiSetStatefulDeviceController controller =  DeviceController.GetController(_modelName);
                // The name is turned into a numeric property ID by DeviceProperty.
                int supportPropID = DeviceProperty.GetPropertyId(supportPropIDName);//Get property id from ini file
                // Reads through another controller for the same model. A null result or a failed
                // cast ends in the catch below, and the item counts as unsupported.
                RequestResult supportVersions = (RequestResult) controller.GetProperty(supportPropID);//get property value

                //check system version
                if (supportVersions.VectorValue != null && supportVersions.VectorValue.Count > 0)
                {
                    // Support means the device system version passes the check against the first
                    // entry of the list.
                    supportProperty = _target.CheckSystemVersion((String)supportVersions.VectorValue[0]);
                }

                return supportProperty;
            }
            catch
            {
                // Any exception, including a failed device read, means unsupported.
                return false;
            }
        }

        #region Bulk operations hepler methods

        /// <summary>
        /// Validates properties
        /// </summary>
        /// <param name="properties"></param>
        /// <param name="unsupportedProperties">Not supported properties</param>
        /// <returns></returns>
        private Dictionary<KmwsProperty, object> ValidateProperties(Dictionary<KmwsProperty, object> properties, out List<KmwsProperty> unsupportedProperties)
        {
            // Each input entry ends up either in the returned dictionary or in
            // unsupportedProperties.
            unsupportedProperties = new List<KmwsProperty>();
            Dictionary<KmwsProperty, object> result = new Dictionary<KmwsProperty, object>();

            foreach (KeyValuePair<KmwsProperty, object> item in properties)
            {
                ISupportedParameteValidator supportedParametersValidator = item.Key.SupportedParametersValidator;

                // Properties without a validator pass unchecked.
                if (supportedParametersValidator != null)
                {
                    // The validator gets the current DeviceControllerProperty just before each
                    // check, because it can change between calls.
                    supportedParametersValidator.DeviceController = DeviceControllerProperty;
                    if (!supportedParametersValidator.IsValid(item.Value))
                    {
                        unsupportedProperties.Add(item.Key);
                        logger.LogTrace("ValidateProperties: Supported parameters property validation: Value = '{0}' is not supported for the Property = '{1}'", LogProtector.Protect(item.Value), item.Key.ID);
                        continue;
                    }
                }

                result.Add(item.Key, item.Value);
            }

            return result;
        }

        /// <summary>
        /// Sends one set request for the properties of one method section and returns a result per
        /// property ID. Values skipped by a method validator get -1 "Skipped by constrain". Values
        /// rejected by supported-parameters validation get an invalid-parameter error. When the
        /// device rejects the request, sent values get its error code. Otherwise each value is read
        /// back and compared, giving success or -1.
        /// </summary>
        private Dictionary<int, RequestResult> SetSection(string method, Dictionary<KmwsProperty, object> props)
        {
            logger.LogTrace("SetSection: Started");

            // Synchronize props with matching sync IDs

            IEnumerable<KmwsProperty> keysToSync = props.Keys.Where(k => k.SyncId != 0).ToList();
            // Example: property 7 with SyncId 5, in a batch that also sets 5 to "x", is sent with
            // "x" whatever value was given for 7. When 5 is absent, 7 keeps its own value.
            foreach (KmwsProperty keyToSync in keysToSync)
            {
                IEnumerable<KeyValuePair<KmwsProperty, object>> valuesToSync = props.Where(pe => pe.Key.ID == keyToSync.SyncId).ToList();
                if (valuesToSync.Any())
                {
                    // This writes into the dictionary passed in by SetProperties.
                    props[keyToSync] = valuesToSync.First().Value;
                }
            }

            int counter = 0;
            foreach (object obj in props.Values)
            {
                // Only hash codes are logged here, not values.
                logger.LogTrace("SetSection: Props[{0}] hashCode = '{1}'", counter++, obj?.GetHashCode());
            }

            string op = "set_" + method;

            // Gets first property for getting service type
            KmwsProperty sample = null;
            // Only the first entry is looked at. All entries in a section share the same method
            // and service type.
            foreach (KeyValuePair<KmwsProperty, object> prop in props)
            {
                // The sample supplies the service type and login level for the whole request.
                if (_properties.ContainsKey(prop.Key.ID))
                {
                    sample = _properties[prop.Key.ID];
                    break;
                }
                logger.LogError("SetSection: Unknown property: '{0}'", prop.Key);
                // An unknown first entry also ends the search, so the method throws just below.
                break;
            }

            if (sample == null)
            {
                // An empty batch also ends here.
                throw new Exception("Method signature is incorrect: " + op);
            }

            logger.LogTrace("SetSection: Validate properties according to the supported parameters");

            List<KmwsProperty> unsupportedProperties;
            // Validate properties according to the supported parameters
            Dictionary<KmwsProperty, object> supportedProperties = ValidateProperties(props, out unsupportedProperties);

            // Utility button rules are checked only for the panel method in multi-set mode.
            if (MultiSetMode && method.Equals("customize_operation_panel_settings"))
            {
                // This call sits before the try below, so an exception from it reaches
                // SetProperties without the conversions of the catch.
                UtilityButtonHelper.Validate(supportedProperties);
            }

            logger.LogTrace("SetSection: Validation Result totalCount = {0}, unsupportedCount = {1}", 
                props.Count, (unsupportedProperties != null ? unsupportedProperties.Count : 0));

            MethodInfo methodInfo = sample.ServiceType.GetTypeInfo().GetMethod(op);
            ParameterInfo[] parameters = methodInfo.GetParameters();

            if (parameters.Length == 0)
            {
                throw new Exception("Method signature is incorrect: " + op);
            }

            // Stays null when nothing is sent, and Logout then returns without contacting the
            // device.
            object service = null;
            bool hasProperty;
            try
            {
                object requestObj = Activator.CreateInstance(parameters[0].ParameterType);

                // Only values that passed validation are written into the request.
                foreach (KeyValuePair<KmwsProperty, object> propertyValuePair in supportedProperties)
                {
                    if (_properties.ContainsKey(propertyValuePair.Key.ID))
                    {
                        // Values that share one composite field are merged into it here.
                        FillSetParameter(requestObj, _properties[propertyValuePair.Key.ID], propertyValuePair.Value);
                    }
                    else
                    {
                        logger.LogTrace("SetSection: Unknown property: {0}", propertyValuePair.Key.ID);
                    }
                }

                hasProperty = true;
                // Validators inspect the filled request and return the property IDs to leave out.
                List<int> skippedProperties = new List<int>();

                if (_methodValidators.ContainsKey(method))
                {
                    if (_methodValidators[method] is NetworkSettingsValidator)
                    {
                        var networkSettingsValidator = (NetworkSettingsValidator) _methodValidators[method];
                        // The validator is given the current controller before it checks the
                        // request.
                        networkSettingsValidator.InitParameters(DeviceControllerProperty);
                        skippedProperties = networkSettingsValidator.Validate(requestObj);

                        // When the value at 10230 cannot be read or is null, the
                        // ThinPrint-dependent values are skipped. hasProperty is cleared, and
                        // later comparisons use it to ignore the THINPRINT flag of filters.
                        RequestResult thinprint = null;
                        try
                        {
                            // This read goes through GetProperty, so it may come from the cache or
                            // log in with a service of its own.
                            thinprint = GetProperty(10230) as RequestResult;
                        }
                        catch (Exception ex)
                        {
                            logger.LogError("SetSection: GetProperty(DeviceProperty.KMWS_THINPRINT) exception caught: {0}", ex);
                        }
                        if (thinprint is null || thinprint.getValue() is null)
                        {
                            Dictionary<int, object> propIdsValues = new Dictionary<int, object>();
                            foreach (KeyValuePair<KmwsProperty, object> kvPair in supportedProperties)
                            {
                                propIdsValues.Add(kvPair.Key.ID, kvPair.Value);
                            }
                            skippedProperties.AddRange(
                                networkSettingsValidator.ValidateSkipThinPrint(
                                    propIdsValues,
                                    requestObj));

                            hasProperty = false;
                        }
                        // If reading 10200 throws, the value read at 10230 is checked instead.
                        RequestResult sslEnabled = thinprint;
                        try
                        {
                            sslEnabled = GetProperty(10200) as RequestResult;
                        }
                        catch (Exception ex)
                        {
                            logger.LogError("SetSection: GetProperty(DeviceProperty.KMWS_SSL_ENABLED) exception caught: {0}", ex);

                        }
                        // When both reads failed, sslEnabled is null, and FTP values are not
                        // skipped.
                        if (sslEnabled != null)
                        {
                        
                            // Example: "ON" or "On" keeps the FTP values, "off" skips them, and a
                            // null value keeps them.
                            object val1 = sslEnabled.getValue();
                            // When the value read is anything other than "on", compared
                            // case-insensitively, the FTP encrypted-transfer values are skipped
                            // too.
                            if (val1 != null && ! val1.ToString().ToLower().Equals("on"))
                            {
                                skippedProperties.AddRange(networkSettingsValidator.ValidateFtpEncryptedTX(requestObj));
                            }
                        }
                    }
                    else if (_methodValidators[method] is PanelConfigurationValidator)
                    {
                        var panelConfigValidator = (PanelConfigurationValidator)_methodValidators[method];
                        panelConfigValidator.InitParameters(DeviceControllerProperty);
                        List<int> skippedProps = panelConfigValidator.Validate(requestObj);
                        skippedProperties.AddRange(skippedProps);
                    }
                    else if (_methodValidators[method] is JobSettingValidator)
                    {
                        var jobSettingValidator = (JobSettingValidator)_methodValidators[method];
                        jobSettingValidator.InitParameters(DeviceControllerProperty);
                        List<int> skippedProps = jobSettingValidator.Validate(requestObj);
                        skippedProperties.AddRange(skippedProps);
                    }
                    else if (_methodValidators[method] is SystemSettingValidator)
                    {
                        var systemSettingValidator = (SystemSettingValidator)_methodValidators[method];
                        systemSettingValidator.InitParameters(DeviceControllerProperty);
                        List<int> skippedProps = systemSettingValidator.Validate(requestObj);
                        skippedProperties.AddRange(skippedProps);
                    }
                    else
                    {
                        // This plain validator replaces the list instead of appending to it. That
                        // is the same in effect, because the list is still empty here.
                        skippedProperties = _methodValidators[method].Validate(requestObj);
                    }
                }

                logger.LogTrace("SetSection: befeore skipByConstraint filter = {0}", 
                    supportedProperties != null? supportedProperties.Count : 0);

                // A skipped ID can match several keys that share it, so all of them are removed
                // before sending.
                HashSet<KmwsProperty> propertiesToRemove = new HashSet<KmwsProperty>();
                foreach (int id in skippedProperties)
                {
                    foreach (KmwsProperty prop in supportedProperties.Keys)
                    {
                        if (prop.ID == id)
                        {
                            propertiesToRemove.Add(prop);
                        }
                    }
                }

                foreach (KmwsProperty prop in propertiesToRemove)
                {
                    supportedProperties.Remove(prop);
                }

                logger.LogTrace("SetSection: after skipByConstraint filter = {0}",
                    supportedProperties != null ? supportedProperties.Count : 0);
                // If all used properties was see as skip by constrain, don't need to go to device
                if (supportedProperties != null && supportedProperties.Count > 0)
                {
                    // Login happens only when at least one value remains to send.
                    service = GetService(sample.ServiceType, sample.MethodLoginLevel);
                    // Must run before the call, so the service sees the current mode.
                    SpecifyMultisetModeForService(service);
                    object responseObj = methodInfo.Invoke(service, new[] {requestObj});

                    // get result code from response
                    object result = responseObj.GetType().GetTypeInfo().GetProperty("result").GetValue(responseObj, null);
                    RESULT_CODE_TYPE res = ParseResultCode(result);

                    // A batch set is sent again up to 10 times, 5 s apart, while the device
                    // reports deep sleep, so this step can block for about 50 s.
                    for (int i = 10; res == RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR && i > 0; i--)
                    {
                        Thread.Sleep(TimeSpan.FromSeconds(5));
                        responseObj = methodInfo.Invoke(service, new[] { requestObj });
                        result = responseObj.GetType().GetTypeInfo().GetProperty("result").GetValue(responseObj, null);
                        res = ParseResultCode(result);
                    }

                    if (res != RESULT_CODE_TYPE.SUCCESS)
                    {
                        logger.LogError("SetSection: SET request returned error: {0}", res);

                        // When this returns false (a NOT_INSTALLED result for a batch containing
                        // 31204), the error is not reported per property. The read-back and
                        // comparison below decide each result instead.
                        if (UseStandardErrorCodeHandling(res, supportedProperties.Keys.Select(property => property.ID).ToArray()))
                        {
                            // When any of single properties fails all single properties in the batch operation
                            // return invalid data type error. Need to configure failed properties.
                            Dictionary<int, RequestResult> results = new Dictionary<int, RequestResult>();
                            // The loop covers the caller's full batch, not only the values that
                            // were sent.
                            foreach (KmwsProperty prop in props.Keys)
                            {
                                if (skippedProperties.Contains(prop.ID))
                                {
                                    logger.LogTrace(
                                        "SetSection: Set result is not succeeded: Property {0} skipped because it was not set (by constraint)",
                                        prop);
                                    // Skipped values report -1 with "Skipped by constrain". Values
                                    // the supported-parameters validator rejected report 33701893
                                    // with "Invalid parameter".
                                    results[prop.ID] = new ErrorResult(-1);
                                    results[prop.ID].ErrorString = "Skipped by constrain";
                                    continue;
                                }

                                if (unsupportedProperties != null && unsupportedProperties.Contains(prop))
                                {
                                    logger.LogTrace(
                                        "SetSection: Set result is not succeeded: Property {0} skipped due to invalid parameter",
                                        prop);
                                    results[prop.ID] = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                                    results[prop.ID].ErrorString = "Invalid parameter";
                                    continue;
                                }

                                // Only values actually sent share the device's error code. A
                                // property removed for any other reason gets no entry at all.
                                if (supportedProperties.Keys.Any(setProp => setProp.ID == prop.ID))
                                {
                                    // The numeric value of the device's result becomes the error
                                    // number for each sent value.
                                    RequestResult errorResult = new ErrorResult((int) res);
                                    // Example: INVALID_DATA_TYPE_ERROR gives "Invalid parameter",
                                    // NOT_SUPPORTED_ERROR gives "Not supported", and an unlisted
                                    // code gives "UNEXPECTED_RESPONSE".
                                    switch (res)
                                    {
                                        case RESULT_CODE_TYPE.INVALID_DATA_TYPE_ERROR:
                                            errorResult.ErrorString = "Invalid parameter";
                                            break;
                                        case RESULT_CODE_TYPE.CAPABILITY_ERROR:
                                            errorResult.ErrorString = "CAPABILITY_ERROR";
                                            break;
                                        case RESULT_CODE_TYPE.NOT_INSTALLED_ERROR:
                                        case RESULT_CODE_TYPE.NOT_SUPPORTED_ERROR:
                                        case RESULT_CODE_TYPE.INVALID_VALUE_ERROR:
                                            errorResult.ErrorString = "Not supported";
                                            break;
                                        default:
                                            errorResult.ErrorString = "UNEXPECTED_RESPONSE";
                                            break;
                                    }
                                    results[prop.ID] = errorResult;
                                }
                            }
                            // Returns before any read-back. The finally block still logs out.
                            return results;
                        }
                    }
                    else
                    {
                        logger.LogTrace("SetSection: SET request returned result: {0}", res);
                    }

                    // The whole cache is cleared so every comparison below uses values read back
                    // after the write, never values read before it.
                    ClearCache();

                    // put to cache all props for this section
                    foreach (KmwsProperty setProp in supportedProperties.Keys)
                    {
                        // The cache lock is held across the device read, so GetProperty on other
                        // threads waits for it. An exception from a read-back ends the whole
                        // section in the outer catch.
                        lock (_cache)
                        {
                            // One "ALL" read usually fills the cache for the other properties of
                            // the section too, so later iterations skip the device call.
                            if (!_cache.ContainsKey(setProp.ID))
                            {
                                // The same service instance and token are reused for the
                                // read-back, so it runs in the session that made the change.
                                GetToCache(setProp.ID, null, false, service);
                            }
                        }
                    }
                }

                // Filled for each property of the caller's batch, whether it was sent or not.
                Dictionary<int, RequestResult> validationResult = new Dictionary<int, RequestResult>();

                // Now comparing set value with value from the device
                foreach (KmwsProperty prop in props.Keys)
                {
                    try
                    {
                        logger.LogTrace("SetSection: Start compare prop '{0}'", prop);

                        if (skippedProperties.Contains(prop.ID))
                        {
                            logger.LogTrace("SetSection: Comparing value to device: Property '{0}' skipped because it was not set (by constraint)", prop);
                            validationResult[prop.ID] = new ErrorResult(-1);
                            validationResult[prop.ID].ErrorString = "Skipped by constrain";
                            continue;
                        }
                        if (unsupportedProperties != null && unsupportedProperties.Contains(prop))
                        {
                            logger.LogTrace("SetSection: Set result is not succeeded: Property '{0}' skipped due to invalid parameter", prop);
                            validationResult[prop.ID] = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                            validationResult[prop.ID].ErrorString = "Invalid parameter";
                            continue;
                        }

                        // This extracts the value from the request just sent. It is only logged,
                        // and the comparison uses the caller's value.
                        object setValue = ExtractGetValue(requestObj, _properties[prop.ID]);
                        logger.LogTrace("SetSection: setValue Extracted: '{0}'", LogProtector.Protect(setValue ?? "<null>"));

                        lock (_cache)
                        {
                            // A property missing from the cache, because its read-back returned an
                            // error or was not in the response, throws KeyNotFoundException here
                            // and is marked -1 by the catch below.
                            if (_cache[prop.ID].Response != null)
                            {
                                // The device value has already passed through Vo2Ui, since cached
                                // values come from ExtractGetValue.
                                object deviceValue = _cache[prop.ID].Response.getValue();
                                logger.LogTrace("SetSection(): deviceValue was gotten");

                                // Null on both sides counts as success. Null on only one side
                                // counts as a mismatch, handled below.
                                if (deviceValue == null && props[prop] == null)
                                {
                                    logger.LogTrace("SetSection: Comparing value from device: " + LogProtector.Protect("both values are null"));
                                    // Success here carries a null value.
                                    validationResult[prop.ID] = new RequestResult((object)null);
                                    continue;
                                }

                                if (deviceValue != null && props[prop] != null)
                                {
                                    logger.LogTrace("SetSection: start actual compare");
                                    // Starts true so the list branches can combine items with &=.
                                    bool equals = true;

                                    object propValue;
                                    // For these convertors the caller's value is converted to the
                                    // device form and back, so it has the same shape as the value
                                    // read from the device.
                                    if (_properties.ContainsKey(prop.ID) &&
                                        _properties[prop.ID].Convertor != null &&
                                        (_properties[prop.ID].Convertor is IPAddressValueStringConvertor ||
                                        _properties[prop.ID].Convertor is ExtAddressBookConvertor ||
                                        _properties[prop.ID].Convertor is BaseStatusJobConverter))

                                    {
                                        object setConvertedValue = _properties[prop.ID].Convertor.Ui2Vo(props[prop]);
                                        // Differences that the convertor normalizes away therefore
                                        // do not count as mismatches.
                                        propValue = _properties[prop.ID].Convertor.Vo2Ui(setConvertedValue);
                                    }
                                    else
                                    {
                                        propValue = props[prop];
                                    }

                                    // Enums are compared by name without regard to case, so the
                                    // enum member On and the string "on" are equal.
                                    if (deviceValue.GetType().GetTypeInfo().IsEnum || propValue.GetType().GetTypeInfo().IsEnum)
                                    {
                                        equals = deviceValue.ToString().Equals(propValue.ToString(),
                                            StringComparison.OrdinalIgnoreCase);
                                    }
                                    else if (deviceValue is IList || propValue is IList)
                                    {
                                        // When only one side is a list, the cast of the other
                                        // throws, and the catch below marks the property -1.
                                        IList dv = (IList)deviceValue;
                                        IList pv = (IList)propValue;

                                        if (dv is FunctionalityItemCollection)
                                        {
                                            if (pv is FunctionalityItemCollection)
                                            {
                                                equals = FunctionalityItemCollection.Compare(dv as FunctionalityItemCollection, pv as FunctionalityItemCollection);
                                            }
                                            else
                                            {
                                                //in case of partial result changed from IList to ArrayList
                                                equals = FunctionalityItemCollection.Compare(dv as FunctionalityItemCollection, (FunctionalityItemCollection)(pv as ArrayList));
                                            }
                                        }
                                        else if (_properties[prop.ID].Convertor is EnergySavingTimerConvertor)
                                        {
                                            // because Esp - timer settings may be set as an array with any number of items
                                            // so compared objects may have different types
                                            equals = EnergySavingTimerComparison.Compare(dv, pv);
                                        }
                                        else if (_properties[prop.ID].Convertor is PaperConfirmationConvertor)
                                        {
                                            equals = InputPaperConfirmationComparison.Compare(dv, pv);
                                            logger.LogTrace("Paper Confirmation Comparison: " + "==" + equals);
                                            foreach (InputPaperConfirmation v in dv)
                                            {
                                                logger.LogTrace(
                                                    "Paper Confirmation Comparison: " + "DV: Cassette: " + v.Cassette +
                                                    ", PaperConf: " + v.Paperconfirmation);
                                            }
                                            foreach (InputPaperConfirmation v in pv)
                                            {
                                                logger.LogTrace(
                                                    "Paper Confirmation Comparison: " + "PV: Cassette: " + v.Cassette +
                                                    ", PaperConf: " + v.Paperconfirmation);
                                            }
                                        }
                                        else if (dv.Count != pv.Count)
                                        {
                                            logger.LogError(
                                                "SetSection: Generic comparing arrays are of different length: "
                                                                  + "dv = {0}, pv = {1}", dv.Count, pv.Count);
                                            equals = false;
                                        }
                                        else if (_properties[prop.ID].Convertor is Pop3UsersConvertor)
                                        {
                                            logger.LogTrace("SetSection: Comparing value from device for Pop3UsersConvertor");
                                            equals = POP3FunctionalityComparison.Compare(dv, pv);
                                            logger.LogTrace(
                                                "SetSection: Comparing value from device for Pop3UsersConvertor: " +
                                                equals);
                                        }
                                        else if (_properties[prop.ID].Convertor is IPSecRulesConvertor)
                                        {
                                            equals = IPSecRuleComparison.Compare(dv, pv);
                                        }
                                        else if (_properties[prop.ID].Convertor is LogicalPrinterConvertor)
                                        {
                                            equals = LogicalPrinterComparison.Compare(dv, pv);
                                        }
                                        else if (_properties[prop.ID].Convertor is IPv4FilterConvertor)
                                        {
                                            // hasProperty tells the filter comparison whether the
                                            // THINPRINT flag takes part.
                                            equals = IPSv4FilterComparison.Compare(dv, pv, hasProperty);
                                        }
                                        else if (dv is IList<MessageBoard> && (pv is IList<MessageBoard> || pv is ArrayList))
                                        {
                                            // device returns oldest messages first and need to fix that
                                            equals = MessageBoardComparison.Compare(dv, pv);
                                        }
                                        else if (_properties[prop.ID].Convertor is ReportEmailSettingConverter)
                                        {
                                            equals = ReportEmailSettingComparison.Compare(dv, pv);
                                        }
                                        else if (_properties[prop.ID].Convertor is TrapRecipientConvertor)
                                        {
                                            equals = TrapRecipientComparison.Compare(dv, pv);
                                        }
                                        else if (_properties[prop.ID].Convertor is HomeMenuUtilityButtonTypeArrayConvertor)
                                        {
                                            equals = HomeMenuUtilityButtonComparison.Compare(dv, pv);
                                        }
                                        else
                                        {
                                            // Lists of lists use the row comparison below. Flat
                                            // lists are compared item by item.
                                            if (dv.Count > 0 && dv[0] is IList)
                                            {
                                                try
                                                {
                                                    // disable fix the order for LDAPRegistrationCode (SMB-162)
                                                    if ((!string.IsNullOrEmpty(prop.CheckOrder) && bool.FalseString.ToLower().Equals(prop.CheckOrder)) || prop.ID == 20202)
                                                    {
                                                        logger.LogTrace("SetSection: Skip check order");

                                                        // Example: device [[1,2],[3]] and set [[3],[2,1]]
                                                        // are equal here, because each device row has a set
                                                        // row containing all its items. A set row with extra
                                                        // items still matches.
                                                        bool check = dv.Count == pv.Count;
                                                        for (int device = 0; device < dv.Count; device++)
                                                        {
                                                            IList dvDetailList = dv[device] as IList;
                                                            bool bOkEqual = false;
                                                            for (int set = 0; set < pv.Count; set++)
                                                            {
                                                                IList pvDetailList = pv[set] as IList;
                                                                bool bSubOkEqual = true;
                                                                for (int m = 0; m < dvDetailList.Count; m++)
                                                                {
                                                                    bSubOkEqual &= pvDetailList.Contains(dvDetailList[m]);
                                                                }
                                                                if (bSubOkEqual)
                                                                {
                                                                    bOkEqual = true;
                                                                    break;
                                                                }
                                                            }
                                                            check &= bOkEqual;
                                                        }
                                                        equals = check;
                                                        logger.LogTrace("SetSection: bEquals = {0}", equals);
                                                    }
                                                    else
                                                    {
                                                        logger.LogTrace("SetSection: Check Order");

                                                        // Here rows and their items must match position by
                                                        // position. For example, [[1,2],[3]] differs from
                                                        // [[3],[1,2]].
                                                        for (int u = 0; u < dv.Count; u++)
                                                        {
                                                            // For_Array_AdjustInfo
                                                            IList dvDetailList = dv[u] as IList;
                                                            IList pvDetailList = pv[u] as IList;

                                                            // A length difference marks the result unequal, but
                                                            // the item loop still runs. When the set row is
                                                            // shorter it throws, and the catch also gives
                                                            // unequal.
                                                            if (dvDetailList.Count != pvDetailList.Count)
                                                            {
                                                                equals = false;
                                                            }

                                                            for (int m = 0; m < dvDetailList.Count; m++)
                                                            {
                                                                equals &= dvDetailList[m].Equals(pvDetailList[m]);
                                                            }
                                                        }
                                                    }

                                                }
                                                catch (Exception ex)
                                                {
                                                    equals = false;
                                                    logger.LogError("SetSection: Array of Array not equals. Exception caught: {0}", ex);
                                                }
                                            }
                                            else
                                            {
                                                // Earlier branches have already handled lists of
                                                // different lengths, so pv[i] exists for each i
                                                // here.
                                                for (int i = 0; i < dv.Count; i++)
                                                {
                                                    // Without the value read at 10230, the device is
                                                    // taken to report THINPRINT off, so the flag is
                                                    // cleared on the set side before comparing.
                                                    if (pv[i] is IPv4Filter && !hasProperty)
                                                    {
                                                        ((IPv4Filter)pv[i]).THINPRINT = false;
                                                    }

                                                    if (pv[i] is IPv6Filter && !hasProperty)
                                                    {
                                                        ((IPv6Filter)pv[i]).THINPRINT = false;
                                                    }

                                                    // Positions where either side is null are not
                                                    // compared, and they do not make the result unequal.
                                                    if (dv[i] != null && pv[i] != null)
                                                    {
                                                        logger.LogTrace("SetSection: Comparing array values: dv({0}) == pv({1})", dv[i], pv[i]);
                                                        logger.LogTrace("SetSection: Comparing array types: dv({0}) == pv({1})", dv[i].GetType(), pv[i].GetType());
                                                        equals &= dv[i].Equals(pv[i]);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (_properties[prop.ID].Convertor is HashConvertor)
                                    {
                                        HashConvertor.Compare(deviceValue, propValue);
                                    }
                                    else if (_properties[prop.ID].Convertor is OnOffTypeConvertor)
                                    {
                                        // Example: a device value "On" and a set value "on" are
                                        // equal.
                                        equals = Convert.ToString(deviceValue).Equals(propValue.ToString(), StringComparison.OrdinalIgnoreCase);
                                    }
                                    else if (deviceValue.GetType() == propValue.GetType())
                                    {
                                        equals = deviceValue.Equals(propValue);
                                    }
                                    else
                                    {
                                        // Types differ, so the caller's value is parsed as the
                                        // device type. A device value of 5 equals "5". Any other
                                        // type pair is a mismatch.
                                        switch (Type.GetTypeCode(deviceValue.GetType()))
                                        {
                                            // Example: device 5 and set text "5" are equal. Set
                                            // text "5.0" fails int parsing and is a mismatch.
                                            case TypeCode.Int32:
                                                int iValue;
                                                equals = int.TryParse(propValue.ToString(), out iValue)
                                                    && deviceValue.Equals(iValue);
                                                break;
                                            // The text is parsed with the current culture's number
                                            // format.
                                            case TypeCode.Decimal:
                                                decimal decValue;
                                                equals = decimal.TryParse(propValue.ToString(), out decValue)
                                                    && deviceValue.Equals(decValue);
                                                break;
                                            default:
                                                equals = false;
                                                break;
                                        }
                                    }

                                    if (equals)
                                    {
                                        logger.LogTrace("SetSection: Comparing value from device for {0}: values equal: {1}", prop, LogProtector.Protect(propValue));
                                        // On success the caller's value, not the device's, is
                                        // reported back.
                                        validationResult[prop.ID] = new RequestResult(props[prop]);
                                    }
                                    else
                                    {
                                        logger.LogTrace("SetSection: Comparing value from device: values ARE NOT equal for {0}: SET: {1} DEVICE: {2}", prop, LogProtector.Protect(props[prop]), LogProtector.Protect(deviceValue));
                                        // A mismatch is reported as error -1, even though the
                                        // device accepted the write.
                                        validationResult[prop.ID] = new ErrorResult(-1);
                                    }
                                }
                                else
                                {
                                    logger.LogTrace("SetSection: Comparing value from device: values ARE NOT equal for {0}: SET: {1} DEVICE: {2}", prop, LogProtector.Protect(props[prop]), LogProtector.Protect(deviceValue));
                                    validationResult[prop.ID] = new ErrorResult(-1);
                                }
                            }
                            else
                            {
                                logger.LogTrace("SetSection: Comparing value from device for {0}: cache[prop].Response == null", prop);
                                // A cache entry holding a null response counts as a mismatch.
                                validationResult[prop.ID] = new ErrorResult(-1);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure while comparing one property, such as a missing cache entry,
                        // marks only that property as -1.
                        logger.LogError("SetSection: Exception: {0} prop id: {1} ", ex.Message, prop);
                        validationResult[prop.ID] = new ErrorResult(-1);
                    }
                }

                return validationResult;
            }
            catch (Exception ex)
            {
                logger.LogError("SetSection: Exception caught: {0}", ex);

                // Exceptions already wrapped by this controller, including login failures, pass
                // through unchanged.
                if (ex is DeviceControllerException)
                {
                    throw;
                }

                // Convert web exception to DeviceControllerTimeoutException
                if (ex is WebException)
                {
                    if (((WebException) ex).Status == WebExceptionStatus.Timeout ||
                        ((WebException) ex).Status == WebExceptionStatus.ConnectFailure)
                    {
                        throw new KmwsDeviceControllerTimeoutException("timeoutError");
                    }
                }

                WebException innerException = ex.InnerException as WebException;
                if (innerException != null)
                {
                    if (innerException.Status == WebExceptionStatus.Timeout ||
                        innerException.Status == WebExceptionStatus.ConnectFailure)
                    {
                        throw new KmwsDeviceControllerTimeoutException("timeoutError");
                    }
                }

                if (ex is BravaliaDeserializationException)
                {
                    BravaliaDeserializationException dex = ex as BravaliaDeserializationException;
                    if (dex.Xml != null && dex.Xml.Contains("HTTP Error: 307"))
                    {
                        logger.LogError("SetSection: Exception.XML == {0}", dex.Xml);
                        throw new DeviceControllerException("Connection error", ex);
                    }
                }

                throw new DeviceControllerException("UNEXPECTED_RESPONSE", ex)
                {
                    IpAddress = _target.Address,
                    Message = "UNEXPECTED_RESPONSE",
                    OperatorName = op,
                    Cause = "Cannot set KMWS section."
                };
            }
            finally
            {
                // Runs on success, on early return and on failure alike.
                TryToLogout(service);
            }
        }

        /// <summary>
        /// Example: NOT_INSTALLED_ERROR with IDs {31204, 40} returns false. The same code without
        /// 31204, or any other code, returns true.
        /// </summary>
        private static bool UseStandardErrorCodeHandling(
            RESULT_CODE_TYPE resultCode, 
            ICollection<int> identifiers)
        {
            // A NOT_INSTALLED result for a batch containing 31204 takes the comparison path
            // instead of the per-property error path.
            if (resultCode == RESULT_CODE_TYPE.NOT_INSTALLED_ERROR)
            {
                if (identifiers.Contains(31204))
                {
                    return false;
                }
            }

            return true;
        }

        private void SpecifyMultisetModeForService(object service)
        {
            // Only services that support it are told about multi-set mode. Other services are
            // called unchanged.
            IMultisetAdjustable multisetAdjustableService = service as IMultisetAdjustable;
            if (multisetAdjustableService != null)
            {
                multisetAdjustableService.IsMultiset = MultiSetMode;
            }
        }

        #endregion //Bulk operations hepler methods

        #endregion System Support Routines

        #region Cache routines

        /// <summary>
        /// Builds the convertor named by the property's convertor attribute, or returns null when
        /// there is none or it cannot be created.
        /// </summary>
        private static IPropertyConvertor GetConvertor(XmlNode node, KmwsProperty kmwsProperty)
        {
            if (node == null)
            {
                return null;
            }

            XmlNode convAttr = node.Attributes.GetNamedItem("convertor");
            if (convAttr == null)
            {
                return null;
            }

            // Names are relative to the Convertors namespace, so the value "X" is looked up as
            // that namespace plus ".X".
            string convertor = @"OBROVIK.AccessDevice.DeviceController.Convertors." + convAttr.Value;
            Type type = typeof(KmwsDeviceController).GetTypeInfo().Assembly.GetType(convertor);
            if (type == null)
            {
                logger.LogError("GetConvertor: Can't find convertor type {0}.", convertor);
                return null;
            }

            IPropertyConvertor conv = System.Activator.CreateInstance(type) as IPropertyConvertor;
            if (conv == null)
            {
                return null;
            }

            // The convertor-data child elements are handed over as its configuration.
            conv.Initialize(node.SelectNodes("convertor-data").Cast<XmlNode>().ToList(), kmwsProperty);
            return conv;
        }

        /// <summary>
        /// Creates a value-object validator by short name. Its Init is called later by the
        /// constructor.
        /// </summary>
        private static IValueObjectValidator GetValidator(string validator)
        {
            if (validator == null)
            {
                return null;
            }

            string voValidator = @"OBROVIK.AccessDevice.DeviceController.KmwsValueObjectValidators." +
                                 validator;
            Type type =
                typeof(KmwsDeviceController).GetTypeInfo().Assembly.GetType(voValidator);

            if (type == null)
            {
                logger.LogError("GetValidator: Can't find validator type {0}.", voValidator);
                return null;
            }

            // A type that does not implement the interface yields null, which the loader ignores.
            return Activator.CreateInstance(type) as IValueObjectValidator;
        }

        /// <summary>
        /// This sets only the section enum of a get request. A section name that no enum member
        /// matches leaves the default value.
        /// </summary>
        private static void FillGetParameter(object parameter, KmwsProperty property)
        {
            // Fills parameter type
            PropertyInfo parameterTypeProperty =
            parameter.GetType().
            GetTypeInfo().GetProperty("type", BindingFlags.Instance | BindingFlags.Public);

            if (parameterTypeProperty != null)
            {
                // A "type" property that is not an enum cannot take a section, so the request is
                // rejected.
                if (!parameterTypeProperty.PropertyType.GetTypeInfo().IsEnum)
                {
                    throw new Exception("Method signature is incorrect.");
                }

                FieldInfo[] parameterTypes = parameterTypeProperty.PropertyType.GetTypeInfo().
                    GetFields(BindingFlags.Public | BindingFlags.Static);

                foreach (FieldInfo parameterTypeValue in parameterTypes)
                {
                    // Enum member names must match the section exactly, including case.
                    if (parameterTypeValue.Name.Equals(property.Section))
                    {
                        parameterTypeProperty.SetValue(parameter, parameterTypeValue.GetRawConstantValue(), null);
                    }
                }
            }
        }

        private void FillSetParameter(object parameter, KmwsProperty property, object value)
        {
            // fill parameter type
            PropertyInfo parameterTypeProperty =
                parameter.GetType().
                GetTypeInfo().GetProperty("type", BindingFlags.Instance | BindingFlags.Public);

            // Same section handling as FillGetParameter.
            if (parameterTypeProperty != null)
            {
                if (!parameterTypeProperty.PropertyType.GetTypeInfo().IsEnum)
                {
                    throw new Exception("Method signature is incorrect.");
                }

                FieldInfo[] parameterTypes = parameterTypeProperty.PropertyType.GetTypeInfo().
                    GetFields(BindingFlags.Public | BindingFlags.Static);

                foreach (FieldInfo parameterTypeValue in parameterTypes)
                {
                    if (parameterTypeValue.Name.Equals(property.Section))
                    {
                        parameterTypeProperty.SetValue(parameter, parameterTypeValue.GetRawConstantValue(), null);
                    }
                }
            }

            // fill path
            string[] parts = property.SetPath.Split(new char[] { '.' });

            // The cursor starts at the request and moves down one level per path part.
            object cursor = parameter;
            int counter = 0;
            foreach (string part in parts)
            {
                // Every part except the last is walked, and missing intermediate objects are
                // created. For "a.b.c", a and a.b are ensured and c is set on a.b.
                if (counter++ >= parts.Length - 1)
                {
                    break;
                }

                // A path part that the type lacks makes prop null, and the access below throws.
                PropertyInfo prop = cursor.GetType().GetTypeInfo().GetProperty(part);

                if (prop.GetValue(cursor, null) == null)
                {
                    // Intermediate objects come from their parameterless constructors.
                    var obj = Activator.CreateInstance(prop.PropertyType);
                    prop.SetValue(cursor, obj, null);
                    cursor = obj; // move down
                }
                else
                {
                    cursor = prop.GetValue(cursor, null); // move down
                }
            }

            // The last part names the value property on the object reached.
            PropertyInfo valuePropInfo = cursor.GetType().GetTypeInfo().GetProperty(parts[parts.Length - 1]);

            logger.LogTrace("FillSetParameter: Start fill property '{0}' with id '{1}'", valuePropInfo.Name, LogProtector.Protect(property.ID));

            // Conversion targets the declared type of that property.
            value = ConvertSetValue(value, valuePropInfo.PropertyType, property);
            // A value already present means an earlier property of the batch has filled this
            // field.
            object currObject = valuePropInfo.GetValue(cursor, null);

            // Prevent exception for null-object MergeValues
            if (currObject == null)
            {
                logger.LogTrace("FillSetParameter: Set value '{0}' to property '{1}' with type '{2}'", LogProtector.Protect(value), valuePropInfo.Name, valuePropInfo.PropertyType);
                valuePropInfo.SetValue(cursor, value, null);

                // XmlSerializer proxies pair optional value fields with a boolean "Specified"
                // flag, which must be true for the value to be sent.
                PropertyInfo specifiedProperty =
                    cursor.GetType().GetTypeInfo().GetProperty(valuePropInfo.Name + "Specified");
                if (specifiedProperty != null && specifiedProperty.PropertyType == typeof(bool))
                {
                    specifiedProperty.SetValue(cursor, true, null);
                }
            }
            else // Should decide when set "val" or "valSpecified" and when just merge values, expired HACK
            {
                // check specified
                string specPropName = valuePropInfo.Name + "Specified";
                PropertyInfo specifiedProperty =
                    cursor.GetType().GetTypeInfo().GetProperty(specPropName);

                // With a flag present, the new value replaces the old one.
                if (specifiedProperty != null)
                {
                    logger.LogTrace("FillSetParameter: Set value '{0}' to property '{1}' with type '{2}'", LogProtector.Protect(value), valuePropInfo.Name, valuePropInfo.PropertyType);

                    valuePropInfo.SetValue(cursor, value, null);
                    if (specifiedProperty.PropertyType.Equals(typeof(bool)))
                    {
                        specifiedProperty.SetValue(cursor, true, null);
                    }
                }
                else
                {
                    // When there is no "Specified" flag, the new value is merged into the one
                    // already filled in. This lets several properties share one composite field in
                    // a batch.
                    MergeValues(ref currObject, value, valuePropInfo, cursor);
                }
            }

            logger.LogTrace("FillSetParameter: End fill property '{0}' with id '{1}'", valuePropInfo.Name, LogProtector.Protect(property.ID));
        }

        /// <summary>
        /// Turns the caller's value into the type of the request property.
        /// </summary>
        private object ConvertSetValue(object value, Type targetType, KmwsProperty property)
        {
            if (property.Convertor != null)
            {
                ISubjection subjection = property.Convertor as ISubjection;
                if (subjection != null)
                {
                    // Convertors that depend on other settings get those values freshly before
                    // every conversion.
                    subjection.RelatedProps = LoadRelatedProperties(subjection.RelatedPropIDs);
                }

                // A convertor replaces the built-in conversions below.
                return property.Convertor.Ui2Vo(value);
            }

            // A null value with no convertor throws here at value.GetType().
            if (targetType == value.GetType())
            {
                return value;
            }

            if (targetType.GetTypeInfo().IsEnum)
            {
                if (value is int)
                {
                    // Integer values from the caller are one-based and enum members are
                    // zero-based, so 1 maps to the member with underlying value 0 and 3 maps to
                    // the member with value 2.
                    return Enum.ToObject(targetType, (int) value - 1);
                }

                if (value is string)
                {
                    // Strings are matched to enum member names without regard to case.
                    return Enum.Parse(targetType, value as string, true);
                }
            }

            if (targetType == typeof(int))
            {
                if (value.GetType().GetTypeInfo().IsEnum)
                {
                    // Unboxing to int succeeds for enums whose underlying type is int.
                    return (int) value;
                }

                if (value is string)
                {
                    int val;
                    if (Int32.TryParse(value.ToString(), out val))
                    {
                        return val;
                    }
                    logger.LogTrace("ConvertSetValue: Can't convert string value ({0}) to int", value);
                    // An unparsable string is sent as 0 rather than rejected.
                    return 0;
                }
            }

            if (targetType == typeof(string))
            {
                // Any other type becomes its string form.
                return value.ToString();
            }

            // Values for other target types pass through unchanged.
            return value;
        }

        /// <summary>
        /// Merges values for composite properties
        /// </summary>
        /// <param name="currObject"></param>
        /// <param name="toAddObject"></param>
        /// <param name="valuePropInfo"></param>
        /// <param name="cursor"></param>
        private static void MergeValues(
            ref object currObject, 
            object toAddObject, 
            PropertyInfo valuePropInfo, 
            object cursor)
        {
            logger.LogTrace("MergeValues: Started");

            // Either side being null leaves the current value as it is.
            if (currObject == null || toAddObject == null)
            {
                return;
            }

            // Values of different types are not merged, and the current value stays.
            if (currObject.GetType() != toAddObject.GetType())
            {
                return;
            }

            if (currObject is IList)
            {
                try
                {
                    int i = 0;
                    // Items are merged pairwise. The ref copy of each item is not written back
                    // into the list, so only changes made inside reference-type items persist.
                    for (; i < ((IList)currObject).Count; i++)
                    {
                        // A shorter new list keeps the current items at the extra positions.
                        if (((IList)toAddObject).Count <= i)
                        {
                            // uses default
                            break;
                        }

                        object currObj = ((IList)currObject)[i];
                        object newObj = ((IList)toAddObject)[i];

                        MergeValues(ref currObj, newObj, valuePropInfo, cursor);
                    }

                    // Special case for string arrays
                    if (currObject is string[] && toAddObject is string[])
                    {
                        string[] currStrings = currObject as string[];
                        string[] newStrings = toAddObject as string[];

                        // Check the new array len
                        if (currStrings.Length < newStrings.Length)
                        {
                            // The new strings are copied first and the current ones overwrite the
                            // start, so existing entries win. For example, [x,y] merged with
                            // [p,q,r] gives [x,y,r].
                            string[] temp = new string[newStrings.Length];

                            newStrings.CopyTo(temp, 0);
                            currStrings.CopyTo(temp, 0);
                            // The resized array is stored back on the request, because the array
                            // object itself was replaced.
                            currObject = temp; // assign the new container with new size

                            // save value
                            valuePropInfo.SetValue(cursor, currObject, null);
                        }
                    }

                    // copy values
                    while (i < ((IList)toAddObject).Count)
                    {
                        ((IList)currObject).Add(((IList) toAddObject)[i]);
                        // For arrays Add throws NotSupportedException, which the empty catch
                        // absorbs, so arrays grow only through the resize above.
                        i++;
                    }
                }
                catch
                {
                }
            }
            else
            {
                // For objects, each public property except the Specified flags is merged.
                PropertyInfo[] props = currObject.GetType().GetTypeInfo().GetProperties();

                foreach (PropertyInfo prop in props)
                {
                    if (prop.Name.EndsWith("Specified"))
                    {
                        continue;
                    }

                    try
                    {
                        object newObj = prop.GetValue(toAddObject, null);
                        // A null new value keeps the current one.
                        if (newObj == null) // It is allowed to change to default value
                        {
                            continue;
                        }
                        object currObj = prop.GetValue(currObject, null);
                        if (currObj == null)
                        {
                            logger.LogTrace("MergeValues: Set value '{0}' to property '{1}' with type '{2}'", LogProtector.Protect(newObj), prop.Name, prop.PropertyType);
                            // Empty fields of the current object take the new value.
                            prop.SetValue(currObject, newObj, null);
                        }
                        else
                        {
                            // Strings and dates already filled in keep their current value.
                            if (currObj is string || currObj is DateTime)
                            {   // don't need to merge them
                                continue;
                            }

                            // Simple values are overwritten rather than merged.
                            if (currObj is bool || currObj is int || currObj.GetType().GetTypeInfo().IsEnum)
                            {
                                string specName = prop.Name + "Specified";
                                PropertyInfo specProp = currObject.GetType().GetTypeInfo().GetProperty(specName);
                                bool bSpec = true;

                                if (specProp != null)
                                {
                                    // A simple value is copied only when the incoming object marks
                                    // it as specified, or has no such flag.
                                    object oSpecObj = specProp.GetValue(toAddObject, null);
                                    if (oSpecObj is bool)
                                    {
                                        bSpec = (bool)oSpecObj;
                                    }
                                }

                                if (bSpec)
                                {
                                    logger.LogTrace("MergeValues: Set value '{0}' to property '{1}' with type '{2}'", LogProtector.Protect(newObj), prop.Name, prop.PropertyType);
                                    prop.SetValue(currObject, newObj, null);
                                    if (specProp != null)
                                    {
                                        specProp.SetValue(currObject, true, null);
                                    }
                                }
                                continue;
                            }

                            // Nested objects are merged recursively under the same rules.
                            MergeValues(ref currObj, newObj, valuePropInfo, cursor);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Walks the get path on a response and returns the converted value, the raw default text,
        /// null when allowed, or ErrorResult -1. A null response gives -1 at once.
        /// </summary>
        private static object ExtractGetValue(object response, KmwsProperty property)
        {
            logger.LogTrace("ExtractGetValue: Property: '{0}': STARTED", property.GetPath);

            // Example: the path "a.b" reads response.a, then checks the bSpecified flag on that
            // object before reading .b.
            string[] parts = property.GetPath.Split(new[] { '.' });
            object cursor = response;

            // The "Specified" flag is checked only for the last path part. An unspecified value
            // yields the default value or error -1.
            string specName = parts[parts.Length - 1] + "Specified";

            if (cursor == null)
            {
                logger.LogError("ExtractGetValue: Property: '{0}': cursor == null, returning", property.GetPath);
                return new ErrorResult(-1);
            }

            int counter = 0;
            foreach (string part in parts)
            {
                PropertyInfo valuePropInfo = cursor.GetType().GetTypeInfo().GetProperty(part);
                counter++;

                // Checks for null in value
                if (counter == parts.Length)
                {
                    // The flag is read from the object that holds the last part.
                    PropertyInfo propInfoSpec = cursor.GetType().GetTypeInfo().GetProperty(specName);

                    if (propInfoSpec != null)
                    {
                        logger.LogTrace("ExtractGetValue: Property: '{0}': part = '{1}': inside if (propInfoSpec != null)", property.GetPath, part);

                        // The flag must be a bool. Another type makes the cast throw, and
                        // ExtractValuesToCache logs it.
                        bool isSpesified = (bool) propInfoSpec.GetValue(cursor, null);
                        logger.LogTrace("ExtractGetValue: Property: '{0}': part = '{1}': isSpesified is {2}", property.GetPath, part, isSpesified);

                        if (!isSpesified)
                        {
                            if (property.DefaultValue != null)
                            {
                                logger.LogTrace("ExtractGetValue: Property '{0}': Returning default value '{1}'.", property.GetPath, property.DefaultValue);
                                // Default values are returned as the raw string from the map,
                                // without the convertor.
                                return property.DefaultValue;
                            }
                            return new ErrorResult(-1);
                        }
                    }
                }

                if (valuePropInfo != null)
                {
                    cursor = valuePropInfo.GetValue(cursor, null);
                    if (cursor == null)
                    {
                        logger.LogTrace("ExtractGetValue: Can't find part '{0}' in the property path '{1}'.", part, property.GetPath);

                        // Return default value
                        if (property.DefaultValue != null)
                        {
                            logger.LogTrace("ExtractGetValue: Property '{0}': Returning default value '{1}'.", property.GetPath, property.DefaultValue);
                            return property.DefaultValue;
                        }

                        // Allow return null value
                        if (property.AllowNull)
                        {
                            logger.LogTrace("ExtractGetValue: Property '{0}': Allowing null value.", property.GetPath);
                            // Conversion is needed even if KMWS device returned null value.
                            if (property.Convertor != null)
                            {
                                // With allow-null, the convertor still receives the null so it can
                                // return its own empty form.
                                return property.Convertor.Vo2Ui(cursor);
                            }
                            return null;
                        }
                        return new ErrorResult(-1);
                    }
                }
                else
                {
                    logger.LogTrace("ExtractGetValue: Can't find part '{0}' in the property path '{1}'.", part, property.GetPath);
                    if (property.DefaultValue != null)
                    {
                        logger.LogTrace("ExtractGetValue: Property '{0}': Returning default value '{1}'.", property.GetPath, property.DefaultValue);
                        return property.DefaultValue;
                    }
                    return new ErrorResult(-1);
                }
            }

            logger.LogTrace("ExtractGetValue: Property '{0}': Extracted value before conversion is '{1}'", property.GetPath, LogProtector.Protect(cursor ?? "<null>"));
            if (property.Convertor != null)
            {
                // The convertor sees the raw device value, and its result is what gets cached.
                cursor = property.Convertor.Vo2Ui(cursor);
            }
            logger.LogTrace("ExtractGetValue: Property '{0}': Extracted value after conversion is '{1}'", property.GetPath, LogProtector.Protect(cursor ?? "<null>"));
            // A convertor result of null is replaced by the default value when one exists.
            if (cursor== null && property.DefaultValue != null)
            {
                logger.LogTrace("ExtractGetValue: Property '{0}': Returning default value '{1}'", property.GetPath, property.DefaultValue ?? "<null>");
                return property.DefaultValue;
            }
            logger.LogTrace("ExtractGetValue: Property '{0}': Returning value '{1}'", property.GetPath, LogProtector.Protect(cursor ?? "<null>"));
            return cursor;
        }

        #endregion /Cache routines

        #region Session and Login methods

        /// <summary>
        /// Logs in KMWS
        /// </summary>
        /// <param name="loginLevel"></param>
        private void LoginCache(MethodLoginLevels loginLevel)
        {
            // Without session reuse every service call performs its own login.
            if (!_adaptorParams.AdaptorSoapParams.UseCache)
            {
                Login(loginLevel);
                return;
            }
            // Sessions are keyed by the SOAP target address.
            string address = _adaptorParams.AdaptorSoapParams.Address;
            SessionCacheManager manager = SessionCacheManager.Instance;
            // Expired sessions are removed first, so a stale token is never handed out.
            manager.DestroyExpiredSessions(true);

            logger.LogTrace("LoginCache: started for device with {0} IP address", address);

            // Finds the session for the address or creates one.
            SessionRecord session = Cache(address);
            
            logger.LogTrace("LoginCache: Obtain user token from session for {0}. Session info: ({1})", address, session);
            // When the session cannot be used and no retries are left, no login is attempted.
            // _userToken keeps whatever the previous call left in it.
            if (!manager.CanUseSession(session))
            {
                if (session.RetriesCount > 0)
                {
                    try
                    {
                        Login(loginLevel);
                    }
                    finally
                    {
                        // This runs even when Login throws. A failed login leaves _userToken null,
                        // which uses up one of the session's retries.
                        CacheResult(session, _userToken);
                    }
                }
            }
            else
            {
                logger.LogTrace("LoginCache: Use cached user token for the {0}", address);
                // The cached token is used whatever the login level, so Optional and No methods
                // also send it.
                _userToken = new USERTOKEN_ENTRY();
                _userToken.token = session.UserToken.Access;
                _userToken.encode = (ENCODE_TYPE) session.UserToken.EncodingType;
            }

            logger.LogTrace("LoginCache: finished for the {0}", address);
        }

        /// <summary>
        /// Cache session for the controlled device
        /// </summary>
        /// <param name="address"></param>
        private SessionRecord Cache(string address)
        {
            // SessionRecord.Empty is returned when session reuse is off.
            SessionRecord session = SessionRecord.Empty;
            if (_adaptorParams.AdaptorSoapParams.UseCache)
            {
                SessionCacheManager manager = SessionCacheManager.Instance;
                if (manager.SessionExists(address))
                {
                    session = manager.GetSession(address);
                }
                else
                {
                    // A new session starts with no token and allows 2 login retries.
                    // LogoutCallBack is registered so the session cache can end the device session
                    // itself.
                    session = manager.CreateNewSession(address, string.Empty, EncodingType.Base64, LogoutCallBack, 2);
                }
            }
            return session;
        }

        /// <summary>
        /// Called by the session cache when it drops a session, and logs the stored token out on
        /// the device.
        /// </summary>
        private void LogoutCallBack(TokenRecord tokenRecord)
        {
            if (tokenRecord == null)
            {
                logger.LogError("LogoutCallBack: accessToken is null");
                return;
            }

            // The stored token is rebuilt into the proxy's token type.
            USERTOKEN_ENTRY userToken = new USERTOKEN_ENTRY();
            userToken.token = tokenRecord.Access;
            userToken.encode = (ENCODE_TYPE) tokenRecord.EncodingType;
            try
            {
                AuthenticationAuthorizationService auth_service = new AuthenticationAuthorizationService();
                auth_service.Url = auth_service.Url.Replace("http://127.0.0.1:9090", _adaptorParams.AdaptorSoapParams.Uri);
                // Uses the configured SOAP timeout.
                auth_service.Timeout = _adaptorParams.AdaptorSoapParams.SoapTimeout;

                logout_systemRequest request = new logout_systemRequest();
                request.usertoken = userToken;

                // Failures are logged and not rethrown, so they do not reach the session cache.
                auth_service.logout_system(request);
            }
            catch (Exception ex)
            {
                logger.LogError("LogoutCallBack: method caused an exception {0}", ex);
            }
        }

        private void CacheResult(SessionRecord session, USERTOKEN_ENTRY usertokenEntry)
        {
            if (IsUserTokenValid(usertokenEntry))
            {
                // The token is written into the shared session, so later calls for this address
                // reuse it.
                session.UserToken.Access = usertokenEntry.token;
                session.UserToken.EncodingType = (EncodingType) usertokenEntry.encode;
            }
            else
            {
                // Each failed login uses one retry. A session starting with 2 retries gets no
                // further login attempts from LoginCache after two failures.
                session.DecrementRetryCount();
            }
        }

        /// <summary>
        /// Only a null token counts as invalid. A token object whose token field is empty is still
        /// stored.
        /// </summary>
        private static bool IsUserTokenValid(USERTOKEN_ENTRY usertokenEntry)
        {
            if (usertokenEntry == null)
            {
                return false;
            }

            return true;
        }

        #endregion Session and Login methods
    }
}
