/*
 * Base class for controllers that manage a device's optional function kits. Subclasses implement
 * login, kit queries, activation, restarts and factory reset, while this class holds the
 * connection settings, a device controller and an SNMP status operator. The service-params
 * constructor copies settings into ServiceParams, builds the status operator and the controller,
 * then binds the operator to an SNMP target through InitOperator. GetDeviceStatus polls that
 * operator and CheckPreconditions turns its answer into a ResultObject. The static GetController
 * factories build the concrete OptionalFunctionsController with a SOAP service factory.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.HyPASController.Operators;
using OBROVIK.AccessDevice.OptionalFunctionsController.Data;
using OBROVIK.AccessDevice.OptionalFunctionsController.Exceptions;
using OBROVIK.AccessDevice.OptionalFunctionsController.Soap;
using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;

// ReSharper disable once CheckNamespace

namespace OBROVIK.AccessDevice.OptionalFunctionsController
{
    public abstract class BaseOptionalFunctionsController : IOptionalFunctionsController
    {
        /// <summary>
        /// Starts with defaults: empty model name, no adaptor params, the default polling and
        /// status timeouts, and SSL on. The service-params constructor overwrites each field, and
        /// the caller's ServiceParams object itself is not kept.
        /// </summary>
        protected readonly ServiceParams ServiceParams = ServiceParams.GetNewParams(string.Empty, null, DefaultPollingInterval,
                                                                                         DefaultPolingTimeout,
                                                                                         DefaultStatusCheckTimeout, true);

        /// <summary>
        /// Logger
        /// </summary>
        private readonly ILogger Log;

        /// <summary>
        /// Only the logger is set here, so ServiceParams keeps its field defaults and neither the
        /// status operator nor Controller is created.
        /// </summary>
        public BaseOptionalFunctionsController(ILogger log)
        {
            this.Log = log;
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="modelName">Name of the model i.e "simulator"</param>
        /// <param name="adaptorParams">Parameters required for Adaptors.</param>
        /// <param name="pollingInterval">Time (sec) to poll device between each call</param>
        /// <param name="pollingTimeout">Max. time (sec) to keep polling device</param>
        /// <param name="log">Logger</param>
        protected BaseOptionalFunctionsController(string modelName, AdaptorParams adaptorParams, int pollingInterval,
                                                  int pollingTimeout,
                                                  ILogger log) : this(ServiceParams.GetNewParams(modelName, adaptorParams, pollingInterval,
                                                                                                pollingTimeout, DefaultStatusCheckTimeout, true),
                                                                                                log)
        {
        }

        /// <summary>
        /// Copies the settings field by field first, because InitOperator at the end reads
        /// ServiceParams.AdaptorParams to build the SNMP target.
        /// </summary>
        protected BaseOptionalFunctionsController(ServiceParams serviceParams, ILogger log)
        {
            // Initialize respective members
            this.ServiceParams.ModelName = serviceParams.ModelName;
            this.ServiceParams.AdaptorParams = serviceParams.AdaptorParams;
            this.ServiceParams.PollingInterval = serviceParams.PollingInterval;
            this.ServiceParams.PollingTimeout = serviceParams.PollingTimeout;
            this.ServiceParams.StatusCheckTimeout = serviceParams.StatusCheckTimeout;
            this.ServiceParams.UseSSL = serviceParams.UseSSL;
            this.Log = log;

            // Status OIDs keyed by their MIB object names. The operator built from them returns
            // the status string that GetDeviceStatus compares with DeviceStatusConstant values.
            var deviceStatusOids = new Dictionary<string, string>
            {
                { "hrPrinterDetectedErrorState", "1.3.6.1.2.1.25.3.5.1.2" },
                { "hrPrinterStatus", "1.3.6.1.2.1.25.3.5.1.1" },
                { "hrDeviceStatus", "1.3.6.1.2.1.25.3.2.1.5" }
            };

            // Default
            _statusOperator = new DeviceStatusOp(deviceStatusOids);

            // Device Controller
            Controller = DeviceController.DeviceController.GetController(serviceParams.ModelName, serviceParams.AdaptorParams);

            // Must run after the copy above. It throws OptionalFunctionException when no
            // AdaptorFactory instance exists, so construction fails instead of leaving the
            // operator without a target.
            InitOperator(_statusOperator);
        }

        public static IOptionalFunctionsController GetController(string modelName, AdaptorParams adaptorParams, ILogger log)
        {
            // Uses 10000 for both the polling interval and the polling timeout instead of the
            // class defaults, and takes the SSL flag from the SOAP adaptor settings.
            var serviceParams = ServiceParams.GetNewParams(modelName, adaptorParams, 10000,
                                                           10000,
                                                           DefaultStatusCheckTimeout,
                                                           adaptorParams.AdaptorSoapParams.IsUseSSL);
            return GetController(serviceParams, log);
        }

        public static IOptionalFunctionsController GetController(ServiceParams serviceParams, ILogger log)
        {
            // Rejects a null params object or missing adaptor params with ArgumentNullException
            // before any controller is built.
            if (serviceParams == null)
            {
                throw new ArgumentNullException("serviceParams");
            }

            if (serviceParams.AdaptorParams == null)
            {
                throw new ArgumentNullException("serviceParams.AdaptorParams");
            }

            var controller = new OptionalFunctionsController(serviceParams,
                                                             new SoapServiceFactory(),
                                                             log);
            return controller;
        }

        public abstract void Login();

        public abstract void Logout();

        public abstract IEnumerable<OptionalFunctionType> GetSupportedOptionKitTypes();

        public abstract IEnumerable<OptionalFunction> GetOptionKits();

        public abstract OptionalFunction GetOptionKit(OptionalFunctionType type);

        public abstract ResultObject ActivateOptionKit(OptionalFunctionType type);

        public abstract ResultObject ActivateOptionKit(OptionalFunctionType type, string code);

        public abstract ResultObject RestartDevice();

        public abstract ResultObject RestartNetwork();

        public abstract ResultObject ResetFactoryDefault();

        protected IDeviceController Controller { get; private set; }

        // ReSharper disable once InconsistentNaming
        public const int DefaultPollingInterval = 5; // Time to poll to device

        // ReSharper disable once InconsistentNaming
        public const int DefaultPolingTimeout = 60; // Default device polling timeout in seconds.

        // ReSharper disable once InconsistentNaming
        public const int DefaultStatusCheckTimeout = 5; // Default device status check timeout in seconds.

        /// <summary>
        /// Set to true by CancelOperation. Nothing in this class resets it.
        /// </summary>
        protected bool IsCancelationPending = false;

        private readonly DeviceStatusOp _statusOperator;

        /// <summary>
        /// Initialize the snmp operator
        /// </summary>
        /// <param name="snmpOperator">Instance of Operator</param>
        protected void InitOperator(BaseOperator snmpOperator)
        {
            if (AdaptorFactory.Instance == null)
            {
                Log.LogError("InitOperator(): Adaptor factory is null");
                throw new OptionalFunctionException("Cannot acquire instance of AdaptorFactory");
            }

            // Binds the operator to an SNMP target built from the SNMP part of the adaptor params,
            // so ServiceParams.AdaptorParams must already be set.
            snmpOperator.Target = AdaptorFactory.Instance.GetTarget(AdaptorFactory.ADAPTOR_TYPES.SNMP.ToString(),
                                                                    ServiceParams.AdaptorParams.AdaptorSnmpParams.ToHashtable());
        }

        public ResultObject CheckPreconditions()
        {
            var result = new ResultObject();
            result.SetSuccess();
            // Any status other than Ready, Low Toner or Low Paper turns the success result into a
            // device status error. This includes null and a Printing status that outlasted the
            // wait in GetDeviceStatus.
            string status = this.GetDeviceStatus();
            if (!DeviceStatusConstant.IsStatusCategoryReady(status))
            {
                Log.LogError($"CheckPreconditions(): {status} device status category is NOT ready");
                result.SetDeviceStatusError(status);
            }

            return result;
        }

        /// <summary>
        /// Get device status information.
        /// </summary>
        /// <returns>device status</returns>
        public virtual string GetDeviceStatus()
        {
            string status;
            // Counts polls rather than measuring time. Each Printing answer adds a one-second
            // sleep, so the wait is roughly StatusCheckTimeout seconds.
            uint timeout = 0; // seconds
            do
            {
                status = _statusOperator.GetStatus();
                ++timeout;

                // If device status is printing then check reason of printing
                if (status != null && status.Equals(DeviceStatusConstant.StatusPrinting))
                {
                    // continue in a do-while jumps to the condition. With StatusCheckTimeout 5,
                    // polls 1 to 5 that read Printing sleep and repeat. Poll 6 sets the count to 6
                    // and sleeps, then the loop ends and returns Printing.
                    Thread.Sleep(TimeSpan.FromSeconds(1));
                    continue;
                }

                // Any status other than Printing, including null, ends the loop at once.
                break;
            }
            while (timeout <= this.ServiceParams.StatusCheckTimeout);
            return status;
        }

        public void CancelOperation()
        {
            this.IsCancelationPending = true;
        }

        public bool IsSecuredProtocolEnabled()
        {
            try
            {
                // Reads one device property and, only when it reads ON ignoring case, a second
                // one. The result is true only if both are ON; an error result or a null value
                // counts as off.
                var result = (RequestResult)Controller.GetProperty(10234);
                var isEnabled = !result.isError() && result.getValue() != null &&
                                   string.Compare("ON", result.getValue().ToString(), StringComparison.OrdinalIgnoreCase) == 0;

                Log.LogDebug("IsSecuredProtocolEnabled(): is enhanced WSD over SSL enabled = {0}", isEnabled);

                if (isEnabled)
                {
                    result = (RequestResult)Controller.GetProperty(10200);
                    isEnabled = !result.isError() && result.getValue() != null &&
                                   string.Compare("ON", result.getValue().ToString(), StringComparison.OrdinalIgnoreCase) == 0;
                    Log.LogDebug("IsSecuredProtocolEnabled(): is SSL enabled = {0}", isEnabled);
                }

                return isEnabled;
            }
            catch (Exception e)
            {
                // Authentication failures become an OptionalFunctionException carrying the
                // auth-error key that ExceptionToResultObject recognises. Every other exception is
                // rethrown unchanged.
                if (e is DeviceControllerAuthenticationException)
                {
                    throw new OptionalFunctionException("OPTIONAL_FUNCTION_REASON_AUTH_ERROR");
                }

                throw;
            }
        }
    }
}
