namespace OBROVIK.AccessDevice.DeviceController
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using System.Reflection;
    using System.IO;
    using System.Threading;

    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Messaging;
    using OBROVIK.Utility.Common;
    using OBROVIK.Utility.Common.Log;
    using OBROVIK.Utility.DomainModel.Device;
    using OBROVIK.Utility.DomainModel.Device.Enums;
    using Microsoft.Extensions.Logging;

    /// <summary>
    /// A device controller implementation.
    /// </summary>
    public class DeviceController : IMultiSetStatefulDeviceController
    {
        /// <summary>
        /// Identifier of a device controller.
        /// </summary>
        public const string GeneralController = "JALROVIK";
        /// <summary>
        /// Matched against the device_id of cancel events in SetProperties, so it must be set for
        /// cancellation to take effect.
        /// </summary>
        private const string REQUIRE_KM_WSDL_VERSION = "1.1";

        private const string GENERIC_CONTROLLER = "GENERIC";

        private static readonly ILogger<DeviceController> logger = Logger.Create<DeviceController>();

        private readonly SnmpDeviceController _snmpController;
        private readonly KmwsDeviceController _kmwsController;
        private readonly AdaptorParams _adaptorParams;
        private string _deviceId;

        /// <summary>
        /// Whether WSDL is available on the device, evaluated once on first use.
        /// </summary>
        private Lazy<bool> isBRAVALIASupported;

        private bool _isMultiSetMode;
        
        /// <summary>
        /// Gets or sets the device ID.
        /// </summary>
        /// <value>The device ID.</value>
        public string DeviceID
        {
            get { return _deviceId; }
            set 
            { 
                // Kept in step with both sub-controllers; either may be null, so each is checked.
                _deviceId = value;
                if (_kmwsController != null)
                {
                    _kmwsController.DeviceID = value;
                }
                if (_snmpController != null)
                {
                    _snmpController.DeviceID = value;
                }
            }
        }

        /// <summary>
        /// Get or set MultiSetMode, support SetProperties multiple calls in interval
        /// </summary> 
        public bool MultiSetMode
        {
            get
            {
                return _isMultiSetMode;
            }
            set
            {
                // Only the KMWS controller receives the mode; the SNMP controller is not told.
                _isMultiSetMode = value;
                if (_kmwsController != null)
                {
                    _kmwsController.MultiSetMode = _isMultiSetMode;
                }
            }

        }

        /// <summary>
        /// Gets the adaptor params.
        /// </summary>
        public AdaptorParams AdaptorParams
        {
            get
            {
                return _adaptorParams;
            }
        }

        /// <summary>
        /// Gets the IP address.
        /// </summary>
        /// <value>The IP address.</value>
        public string IpAddress
        {
            get
            {
                // Null when the controller was built without adaptor params, as
                // GetController(modelName) does.
                return _adaptorParams?.AdaptorSnmpParams?.Address;
            }
        }

        /// <summary>
        /// Gets the controller.
        /// </summary>
        /// <param name="modelName">Name of the model.</param>
        /// <returns>The device controller.</returns>
        public static IMultiSetStatefulDeviceController GetController(string modelName)
        {
            // Without adaptor params no KMWS controller is created, so every property goes over
            // SNMP and IpAddress is null.
            return CreateController(modelName, null);
        }
        
        /// <summary>
        /// Gets the controller.
        /// </summary>
        /// <param name="modelName">Name of the model.</param>
        /// <param name="adaptorsParams">The adaptors parameters.</param>
        /// <returns>The device controller</returns>
        /// <exception cref="ArgumentNullException">adaptorsParams cannot be NULL</exception>
        public static IMultiSetStatefulDeviceController GetController(string modelName, AdaptorParams adaptorsParams)
        {
            if (adaptorsParams == null) throw new ArgumentNullException("adaptorsParams");

            // If brand name is null here, we want decided by the model name list
            return GetController(modelName, null, adaptorsParams);
        }

		/// <summary>
		/// Gets the controller.
		/// </summary>
		/// <param name="deviceAdaptorParams">The device adaptor parameters.</param>
		/// <returns>The device controller.</returns>
		/// <exception cref="ArgumentNullException">adaptorsParams cannot be NULL</exception>
		public static IMultiSetStatefulDeviceController GetController(DeviceAdaptorParams deviceAdaptorParams)
		{
            if (deviceAdaptorParams == null) throw new ArgumentNullException("deviceAdaptorParams");

			// ?? falls back only on null. An empty or blank BaseModelName is kept, then replaced
			// by GeneralController below, so ModelName is not consulted.
			string modelName = deviceAdaptorParams.BaseModelName ?? deviceAdaptorParams.ModelName;
			if (string.IsNullOrWhiteSpace(modelName))
			{
                //If base model name is empty, then Generic controller will be used
                //the same logic is following to other overloaded methods
				modelName = GeneralController;
			}

			// Returns before adaptor params are built, so the brand name and the SNMP and SOAP
			// settings play no part for a local agent.
			if (deviceAdaptorParams.IsLocalDeviceAgent)
			{
                //This is the only exception with local device agent.
				return new UsbDeviceController(modelName, deviceAdaptorParams.IpAddress, deviceAdaptorParams.SerialNumber);
			}

			AdaptorParams adaptorParams = new AdaptorParams(deviceAdaptorParams);

			string brandName = deviceAdaptorParams.BrandName;

			return GetController(modelName, brandName, adaptorParams);
		}

		/// <summary>
		/// Creates the device controller for the model name if it is known;
		/// otherwise for the brand name, falling back to a generic controller.
		/// </summary>
		/// <param name="modelName">The model name</param>
        /// <param name="brandName">The brand name</param>
		/// <param name="adaptorParams">The adaptor parameters</param>
		/// <returns>The device controller</returns>
		private static IMultiSetStatefulDeviceController GetController(string modelName, string brandName, AdaptorParams adaptorParams)
		{
			IMultiSetStatefulDeviceController brandNameController = null;

			// The table's keys mix model names and brand names, and the same lookup serves both.
			Hashtable models = ModelHandler.getModelHandler().ModelTable;

			// modelName must not be null, because Hashtable.ContainsKey throws
			// ArgumentNullException on a null key.
			bool isModelFound = models.ContainsKey(modelName);

			if (isModelFound)
			{
				return CreateController(modelName, adaptorParams);
			}
            
			// If brandname is empty, we need to create a generic controller and get the
			// brandname
			string deviceBrandName;
			if (string.IsNullOrEmpty(brandName))
			{
				// A generic controller is built only to ask the device for its brand. If the brand
				// is not in the table it is returned at the end, so no second generic controller
				// is built.
				brandNameController = CreateController(GENERIC_CONTROLLER, adaptorParams);

                // Result request will not be null. It can be error result though
                deviceBrandName = ((RequestResult)brandNameController.GetProperty(DeviceProperty.MFP_BRAND_NAME)).StringValue;
            }
			// If brandname is not empty and the model is not found, we use the brand name
			else
			{
				deviceBrandName = brandName;
			}
            
			// The brand read from the device must match a table key exactly, since the default
			// Hashtable comparison is case-sensitive.
			bool isBrandFound = deviceBrandName != null && models.ContainsKey(deviceBrandName);

			if (isBrandFound)
			{
				// The brand name itself is passed as the model name, which selects the brand's
				// entry.
				return CreateController(deviceBrandName, adaptorParams);
			}
			else
			{
				// If this model's brand is not found we need to return a generic controller
				// If previously we created a generic controller, we'll return that.
				return brandNameController ?? CreateController(GENERIC_CONTROLLER, adaptorParams);
			}
		}

		/// <summary>
		/// Creates the controller.
		/// </summary>
		/// <param name="modelName">Name of the model.</param>
		/// <param name="adaptorsParams">The adaptors parameters.</param>
		/// <returns>The device controller</returns>
		private static IMultiSetStatefulDeviceController CreateController(string modelName, AdaptorParams adaptorsParams)
        {
            // Create Snmp & Kmws controller

            SnmpDeviceController snmpController = SnmpDeviceController.GetController(modelName, adaptorsParams);
            KmwsDeviceController kmwsController = null;
			// The KMWS controller exists only when SOAP is enabled. A null one makes
			// ChooseController route everything to SNMP.
			if (adaptorsParams != null
				&& adaptorsParams.AdaptorSoapParams != null
				&& adaptorsParams.AdaptorSoapParams.IsUseSoap)
			{
				kmwsController = KmwsDeviceController.GetController(modelName, adaptorsParams);
			}

            return new DeviceController(snmpController, kmwsController, adaptorsParams);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceController"/> class.
        /// </summary>
        /// <param name="snmpController">The SNMP controller.</param>
        /// <param name="kmwsController">The KMWS controller.</param>
        /// <param name="adaptorsParams">The adaptors parameters.</param>
        private DeviceController(SnmpDeviceController snmpController, KmwsDeviceController kmwsController, AdaptorParams adaptorsParams)
        {
            _snmpController = snmpController;
            _kmwsController = kmwsController;
            if (_kmwsController != null)
            {
                // Back-reference so the KMWS controller can reach this combined controller.
                _kmwsController.DeviceControllerProperty = this;
            }
            _adaptorParams = adaptorsParams;

            // ExecutionAndPublication runs the check at most once across threads. Lazy then keeps
            // the result, or the exception if the check threw, for this instance's life. The check
            // goes through GetProperty and ChooseController. If routing
            // JALROVIK_BRAVALIA_DEVICE_STATUS reads isBRAVALIASupported.Value again on the same thread,
            // Lazy throws InvalidOperationException.
            isBRAVALIASupported = new Lazy<bool>(() => this.IsBRAVALIASupported(), LazyThreadSafetyMode.ExecutionAndPublication);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="DeviceController" /> class.
        /// </summary>
        ~DeviceController()
        {
            // Runs on the finalizer thread, and only once this instance is collected.
            if (_kmwsController != null)
            {
                _kmwsController.TerminateClearCacheLoop();
            }
        }

        /// <summary>
        /// Chooses the controller.
        /// </summary>
        /// <param name="propID">The property Id.</param>
        /// <param name="additionalParams">The additional parameters.</param>
        /// <returns>The device controller</returns>
        private IDeviceController ChooseController(int propID, Hashtable additionalParams)
        {
            // Order matters here. IB 5.x, a missing KMWS controller and KMWS command ids all force
            // SNMP before the model table is consulted. KMWS is chosen only when the table gives a
            // WSDL access other than "na", the KMWS controller supports the property and the
            // device-level check passed. Returns null only when no model handler is available.
            AdaptorParams adaptorParams = this._adaptorParams;

			// IB 5.x handling
			if (adaptorParams != null && adaptorParams.AdaptorSoapParams != null && adaptorParams.AdaptorSoapParams.IsIB5xInstalled)
			{
                return _snmpController;
            }
			
            // This is initialized if wsdl is available
            if (_kmwsController == null)
            {
                // no wsdl on MFP's, depend on SNMP, same as regular BASIC.
                return _snmpController;
            }

            // Ids carrying the KMWS_COMMANDS bit always go to SNMP. GetProperty checks the routing
            // of the underlying id separately.
            if ((propID & DeviceProperty.KMWS_COMMANDS) != 0)
            {
                return _snmpController;
            }
            
			ModelHandler mh = ModelHandler.getModelHandler();
			if (mh == null)
			{
				logger.LogError("ChooseController: Unable to get model handler.");
				return null;
			}
			
			// A null or "na" access means the model has no WSDL path for this property.
			string wsdlAccess = mh.getWsdlAccess(propID, this._snmpController.ModelName);
			if (wsdlAccess != null && !wsdlAccess.Equals("na") && this._kmwsController.IsPropertySupported(propID))
			{
                // The first call here evaluates the device-level check, which itself issues a
                // request through GetProperty.
                if (!isBRAVALIASupported.Value)
                {
                    return _snmpController;
                }

				return _kmwsController;
			}

            return _snmpController;
		}

        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <param name="propID">The property Id.</param>
        /// <param name="additionalParams">The additional parameters.</param>
        /// <returns>The value of a property</returns>
        public object GetProperty(int propID, Hashtable additionalParams)
        {
            // One special property KMWS_CONTROL_MODE that will tell upper layer which mode
            // is used to score the device
            if (propID == DeviceProperty.KMWS_CONTROL_MODE)
            {
                // Answered from local state, without a device request.
                return new RequestResult(_kmwsController != null && _kmwsController.IsKmwsMode ? "On" : "Off");
            }

            if (propID == DeviceProperty.ERROR_RESULT)
            {
                return new RequestResult(null);
            }

			// For ping
			if (10997 == propID)
			{
				// Ping bypasses both sub-controllers and sends one SNMP GET with the SNMP
				// controller's own parameters. Only a null reply or ConnectionProblem counts as
				// unreachable. Any other status, an error status included, returns 1.
				ISnmpAdaptor snmpAdaptor = AdaptorFactory.Instance.GetSnmpAdaptor();

				SnmpTarget target = new SnmpTarget(this._snmpController.AllParams.AdaptorSnmpParams.ToHashtable());
				string device_status_oid = @"1.3.6.1.2.1.43.5.1.1.3.1";//prtGeneralPrinterName.1
				SnmpData message = snmpAdaptor.SendGet(target, device_status_oid);
				if (null == message || message.OpStatus == OperationStatus.ConnectionProblem)
				{
					throw new DeviceControllerTimeoutException();
				}
			
                return new RequestResult(1);
            }
			
			if ((propID & DeviceProperty.KMWS_COMMANDS) != 0)
			{
				// With the flag bit set, subtracting it clears it. That leaves the underlying
				// property id whose routing is checked below.
				int command_id = propID - DeviceProperty.KMWS_COMMANDS;

				if (additionalParams == null)
				{
					// A table supplied by the caller is modified in place by the entry added
					// below.
					additionalParams = new Hashtable();
				}

				// This routing check may trigger the one-time device-level WSDL check.
				if (this.ChooseController(command_id, additionalParams) == this._kmwsController)
				{
					// The command still goes to SNMP at the next ChooseController call because of
					// the flag bit. This entry records that the underlying property routes to
					// KMWS.
					additionalParams["wsdl"] = "wsdl";
				}
			}
	
            IDeviceController controller = this.ChooseController(propID, additionalParams);

            // A null controller, which comes from a missing model handler, yields a null result.
            Object result = controller == null ? null : controller.GetProperty(propID, additionalParams);
            // For this property the result is always a RequestResult holding "On" or "Off".
            // Errors, nulls and any value other than ReadOnly or ReadWrite become "Off".
            // IsBRAVALIASupported relies on this for its cast.
            if(propID == DeviceProperty.JALROVIK_BRAVALIA_DEVICE_STATUS)
            {
                RequestResult requestResult = result as RequestResult;
                if (result is ErrorResult || requestResult == null || requestResult.StringValue == null)
                    return new RequestResult("Off");
                if (!requestResult.StringValue.Equals("ReadOnly") && !requestResult.StringValue.Equals("ReadWrite"))
                    return new RequestResult("Off");

                // For the case when wsdl access is there but using the device agent
                if (_adaptorParams == null)
                    return new RequestResult("On");

                // Return whether this device is controlled in KMWS mode
                return new RequestResult(_kmwsController != null && _kmwsController.IsKmwsMode ? "On" : "Off");
            }

            return result;
        }

        /// <summary>
        /// Sets the property.
        /// </summary>
        /// <param name="propID">The property Id.</param>
        /// <param name="val">The value.</param>
        /// <param name="additionalParams">The additional parameters.</param>
        /// <returns>The object which should be the request handler</returns>
        public object SetProperty(int propID, object val, Hashtable additionalParams)
        {
            return this.ChooseController(propID, additionalParams).SetProperty(propID, val, additionalParams);
        }

        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <param name="propID">The property Id.</param>
        /// <returns>The value of a property</returns>
        public object GetProperty(int propID)
        {
            // The single-argument form always supplies the adaptor params to the sub-controller
            // under ADAPTOR_PARAMS.
            Hashtable additionalParams = new Hashtable();
            additionalParams.Add("ADAPTOR_PARAMS", this._adaptorParams);

            return this.GetProperty(propID, additionalParams);
        }

        /// <summary>
        /// Sets the property.
        /// </summary>
        /// <param name="propID">The property Id.</param>
        /// <param name="val">The value.</param>
        /// <returns>The object which should be the request handler</returns>
        public object SetProperty(int propID, object val)
        {
            // Unlike GetProperty(int), no ADAPTOR_PARAMS table is passed, and the chosen
            // controller receives null.
            return this.ChooseController(propID, null).SetProperty(propID, val, null);
        }

        /// <summary>
        /// Clears the cache.
        /// </summary>
        public void ClearCache()
        {
            if (_snmpController != null)
            {
                _snmpController.ClearCache();
            }
            if (_kmwsController != null)
            {
                _kmwsController.ClearCache();
            }
        }

		/// <summary>
		/// Sets the properties.
		/// </summary>
		/// <param name="props">The properties Ids to set, and their corresponding values.</param>
		/// <returns>A list of objects</returns>
		public List<object> SetProperties(Dictionary<int, object> props)
		{
			return SetProperties(props, null);
		}

		/// <summary>
		/// Sets the properties.
		/// </summary>
		/// <param name="props">The properties Ids to set, and their corresponding values.</param>
		/// <param name="additionalParams">The additional parameters for each property.</param>
		/// <returns>A list of objects</returns>
		public List<object> SetProperties(Dictionary<int, object> props, Dictionary<int, Hashtable> additionalParams)
		{
            // Set by the cancel event, possibly from another thread, and checked only between
            // controller batches. A batch already started runs to its end, and later batches are
            // left out of the responses.
            var isCancled = false;
            var eventManager = EventManagerFactory.GetEventManager();
            var cancleEventHander = new GlobalEventHandler((sender, gea) =>
            {
                // Events for other device ids are ignored.
                if (gea["device_id"].Equals(_deviceId))
                {
                    isCancled = true;
                }
            });

            // The event name must match the publisher's string exactly, spelling included.
            eventManager.AddHandler("DEVICE_CONTROLLER_CANCLE_EVENT", cancleEventHander);

			// Properties are grouped by chosen controller so each sub-controller gets one
			// SetProperties call. Responses therefore follow these groups, not the order of props.
			Dictionary<IDeviceController, Dictionary<int, object>> devices = new Dictionary<IDeviceController, Dictionary<int, object>>();

			// We need a dictionary for every device controller associated
			// with a property id.
			Dictionary<IDeviceController, Dictionary<int, Hashtable>> addParams = new Dictionary<IDeviceController, Dictionary<int, Hashtable>>();

			// Arrange the IDeviceControllers in different dictionaries which have
			// the respective property ids mapped with the values
			foreach (KeyValuePair<int, object> entry in props)
			{
				IDeviceController controller;
				if (additionalParams == null)
				{
					controller = this.ChooseController(entry.Key, null);
				}
				else
				{
					// When additionalParams is given, it must hold every key of props, because a
					// missing key throws KeyNotFoundException.
					controller = this.ChooseController(entry.Key, additionalParams[entry.Key]);
				}

				if (controller == null)
				{
					continue;
				}

				if (!devices.ContainsKey(controller))
				{
					devices[controller] = new Dictionary<int, object>();
				}

				if (!addParams.ContainsKey(controller))
				{
					addParams[controller] = new Dictionary<int, Hashtable>();
				}

				devices[controller].Add(entry.Key, entry.Value);

				if (additionalParams == null)
				{
					addParams[controller].Add(entry.Key, null);
				}
				else
				{
					addParams[controller].Add(entry.Key, additionalParams[entry.Key]);
				}
			}

			// Get the responses from every individual controller
			// and arrange it in a list
			List<object> responses = new List<object>();
			
			foreach (KeyValuePair<IDeviceController, Dictionary<int, object>> entry in devices)
			{
				if (isCancled)
				{
					break;
				}

				IDeviceController controller = entry.Key;

                // It can be null for the case when IB 5x is installed in mobile mode on the device
			    if (controller == null)
			        continue;

				List<object> controllerResponse = controller.SetProperties(entry.Value, addParams[controller]);

				// Some of the device controller's are still returning null
				if (controllerResponse != null)
				{
					// A null reply adds nothing, so responses cannot be matched to props by
					// position.
					responses.AddRange(controllerResponse);
				}
			}

            eventManager.RemoveHandler("DEVICE_CONTROLLER_CANCLE_EVENT", cancleEventHander);

			return responses;
		}

		/// <summary>
		/// Gets the error string for a console or a logging system.
		/// </summary>
		/// <param name="o">The object which was returned by the device controller.</param>
		/// <returns>A string that is the error description</returns>
		public static string GetErrorString(object o)
		{
			// Checked before the general Exception case because this type derives from Exception.
			// The cast reads Exception.Message, the text given to the constructor, not the Message
			// property this type redeclares with new.
			if (o is DeviceControllerException)
			{
				return ((Exception)o).Message;
			}
			else if (o is Exception)
			{
				return "UNEXPECTED_RESPONSE";
			}
			else if (o is ErrorResult)
			{
				ErrorResult result = (ErrorResult)o;
				if (result.isError())
				{
					return result.ErrorString ?? "UNEXPECTED_RESPONSE";
				}
			}
			else if (o is RequestResult)
			{
				RequestResult result = (RequestResult)o;
				if (result.isError())
				{
					return result.ErrorString ?? "UNEXPECTED_RESPONSE";
				}
			}

			// Null means no error. That covers non-error results and any other object, null
			// included.
			return null;
		}

		/// <summary>
		/// Contains the logic to determine device_generation.
		/// </summary>
		/// <param name="modelName">Model Name</param>
		/// <returns>device generation string(MFP_GENERATION)</returns>
		public static string GetDeviceGeneration(string modelName)
		{
			// Built from the model name alone, without adaptor params, so no KMWS controller takes
			// part. Exceptions from GetController are outside the try and reach the caller.
			IDeviceController controller = GetController(modelName);
			string deviceGeneration = "Unknown";

            try
            {
                if (controller != null)
                {
                    RequestResult mfpGeneration = (RequestResult)controller.GetProperty(DeviceProperty.MFP_GENERATION);
                    if ((mfpGeneration != null) && !mfpGeneration.isError() && (mfpGeneration.VectorValue != null))
                    {
                        // Only the first vector entry is used. An empty vector fails here, and the
                        // catch leaves "Unknown".
                        deviceGeneration = mfpGeneration.VectorValue[0].ToString();
                    }
                }
                else
                {
                    logger.LogError(string.Format("GetDeviceGeneration: {0} - Controller is NULL", modelName));
                }
            }
            catch (Exception ex)
            {
                logger.LogError(string.Format("GetDeviceGeneration: Exception caught for model: {0}", modelName));
                logger.LogError(string.Format("GetDeviceGeneration: Exception: {0}", ex));
            }

            return deviceGeneration;
		}

		/// <summary>
		/// Contains the logic to determine whether device supports Local user authentification, based on authentication system properties from device.
		/// </summary>
		/// <param name="modelName">Model Name</param>
		/// <returns>true = supports local user auth, false = doesn't</returns>
		public static bool CheckIfSupportsLocalAuthentification(string modelName)
		{
            try
            {
                // Uses the same model-only controller as GetDeviceGeneration.
                IDeviceController controller = GetController(modelName);

                RequestResult authSys = (RequestResult)controller.GetProperty(DeviceProperty.COUNTER_USER_SUPPORTED_TYPE);

                // A missing vector counts as support. Otherwise support needs an entry containing
                // "local" in any case. Error results and exceptions give false.
                if (authSys.VectorValue == null)
                {
                    return true;
                }

                foreach (object o in authSys.VectorValue)
                {
                    if (o.ToString().ToLower().Contains("local"))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex) 
            {
                logger.LogError(string.Format("CheckIfSupportsLocalAuthentification: Exception caught: {0}", ex));
            }

			return false;
		}

        /// <summary>
        /// Wake up Device
        /// </summary>
        public void WakeUp()
        {
            if (_snmpController != null)
            {
                _snmpController.WakeUp();
            }
        }

        /// <summary>
        /// Get Device status
        /// </summary>
        /// <returns>Device status</returns>
        public DeviceStatus GetDeviceStatus()
        {
            if (_snmpController != null)
            {
                return _snmpController.GetDeviceStatus();
            }
            // Status needs the SNMP controller, since there is no KMWS path for it.
            throw new DeviceControllerException("Snmp controller is null");
        }

        /// <summary>
        /// Exception infomation.
        /// </summary>
        /// <param name="message">Description.</param>
        /// <param name="ex">Exception.</param>
        /// <returns>The exception infomation</returns>
        public static StringBuilder ExceptionInfo(string message, Exception ex)
        {
            // ex must not be null, and only one level of inner exception is written. For message
            // "Save failed" the text starts "Save failed:", then has Type, Message and Source
            // lines, then StackTrace when present.
            StringBuilder info = new StringBuilder(message).Append(":");
            info.Append(Environment.NewLine).Append("Type: ").Append(ex.GetType().ToString());
            info.Append(Environment.NewLine).Append("Message: ").Append(ex.Message);
            info.Append(Environment.NewLine).Append("Source: ").Append(ex.Source);
            if (ex.StackTrace != null)
            {
                info.Append(Environment.NewLine).Append("StackTrace: ").Append(Environment.NewLine).Append(ex.StackTrace);
            }

            if (ex.InnerException != null)
            {
                info.Append(Environment.NewLine).Append("Inner Type: ").Append(ex.InnerException.GetType().ToString());
                info.Append(Environment.NewLine).Append("Inner Message: ").Append(ex.InnerException.Message);
                info.Append(Environment.NewLine).Append("Inner Source: ").Append(ex.InnerException.Source);
                if (ex.InnerException.StackTrace != null)
                {
                    info.Append(Environment.NewLine).Append("Inner StackTrace: ").Append(Environment.NewLine).Append(ex.InnerException.StackTrace);
                }
            }

            return info;
        }

        /// <summary>
        /// Only an exact "On" counts. GetProperty reduces this property to "On" or "Off".
        /// </summary>
        private bool IsBRAVALIASupported()
        {
            // The WSDL device status is verified only once and the cached value is used thereafter.

            string isKmwsSupported = ((RequestResult)GetProperty(DeviceProperty.JALROVIK_BRAVALIA_DEVICE_STATUS)).StringValue;

            if (isKmwsSupported != null && isKmwsSupported.Equals("On"))
            {
                return true;
            }

            return false;
        }
    }
}
