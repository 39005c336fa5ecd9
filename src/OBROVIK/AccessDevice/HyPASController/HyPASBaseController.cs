/*
 * Base for HyPAS device controllers. The static GetController checks whether the model is in the
 * shared handler's list of SOAP-protocol models, and builds either a SOAP controller or a legacy
 * controller. The constructor validates its inputs and loads the MIB dictionary. It then attaches
 * an SNMP target to a status operator through InitOperator and obtains a device controller for the
 * model. Install and Upgrade both route to the abstract InstallOrUpgrade with a flag, and
 * ValidateOperationPackage uses the same flag to choose install or upgrade validation. Subclasses
 * report progress through OnProgressChanged.
 */
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.AccessDevice.HyPASController.Exceptions;
using OBROVIK.AccessDevice.HyPASController.Helpers;
using OBROVIK.AccessDevice.HyPASController.Models;
using OBROVIK.AccessDevice.HyPASController.ModelHandling;
using OBROVIK.AccessDevice.HyPASController.Operators;
using OBROVIK.AccessDevice.HyPASController.Types;
using OBROVIK.AccessDevice.HyPASController.Helpers.Extensions;
using ModelHandler = OBROVIK.AccessDevice.HyPASController.ModelHandling.ModelHandler;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Extensions.Logging;

namespace OBROVIK.AccessDevice.HyPASController
{
    /// <summary>
    /// Basic class for HyPAS device operations
    /// </summary>
    public abstract class HyPASBaseController : IHyPASController
    {
        #region [ static fields ]

        /// <summary>
        /// Default polling interval. Used to check device status.
        /// </summary>
        public const int DEFAULT_POLLING_INTERVAL = 5;

        /// <summary>
        /// Default polling timeout. Used in completion polling. 
        /// </summary>
        public const int DEFAULT_POLING_TIMEOUT = 60;

        /// <summary>
        /// Timeout (in seconds) to check status during download or upgrade.
        /// </summary>
        public const int DEFAULT_STATUS_CHECK_TIMEOUT = 5;

        /// <summary>
        /// Shared by all instances and read only by IsBravaLiaSupportModel; the constructor gets
        /// its MIB dictionary from a separately obtained model handler.
        /// </summary>
        private static readonly HyPasModelHandler Handler = new HyPasModelHandler();

        #endregion

        #region [ public fields ]

        /// <summary>
        /// Fires when install, uninstall, upgrade, activation process is going
        /// </summary>
        public event Action<uint> ProgressChanged;

        /// <summary>
        /// Logger
        /// </summary>
        protected readonly ILogger Logger;

        #endregion

        #region [ private fields ]

        private int _pollingInterval = DEFAULT_POLLING_INTERVAL;
        private int _pollingTimeout = DEFAULT_POLING_TIMEOUT;
        /// <summary>
        /// Counts the one-second re-reads that GetDeviceStatus makes while the device reports
        /// "Printing", so the default of 5 allows about five seconds. The constructor does not set
        /// it; it changes only through the StatusCheckTimeout property.
        /// </summary>
        private int _statusCheckTimeout = DEFAULT_STATUS_CHECK_TIMEOUT;
        protected AdaptorParams _adaptorParams;

        protected UserValue UserValue;
        /// <summary>
        /// The constructor resets this to false; subclasses read and set it through
        /// IsCancelationPending.
        /// </summary>
        private bool _isCancelationPending;

        private readonly Dictionary<string, string> _mibDictionary;
        private readonly DeviceStatusOp _statusOperator;
        private readonly IDeviceController _deviceController;

        private readonly string _modelName;

        #endregion

        #region [ properties ]

        /// <summary>
        /// Gets or sets polling interval
        /// </summary>
        public int PollingInterval
        {
            get { return _pollingInterval; }
            set { _pollingInterval = value; }
        }

        /// <summary>
        /// Gets or sets polling timeout
        /// </summary>
        public int PollingTimeout
        {
            get { return _pollingTimeout; }
            set { _pollingTimeout = value; }
        }

        /// <summary>
        /// Gets or sets timeout to check status during download or upgrade
        /// </summary>
        public int StatusCheckTimeout
        {
            get { return _statusCheckTimeout; }
            set { _statusCheckTimeout = value; }
        }

        public AdaptorParams AdaptorParams
        {
            get { return _adaptorParams; }
            protected set { _adaptorParams = value; }
        }

        protected bool IsCancelationPending
        {
            get { return _isCancelationPending; }
            set { _isCancelationPending = value; }
        }

        protected IDeviceController DeviceControllerInstance => _deviceController;

        protected string ModelName => _modelName;


        protected IDictionary<string, string> MibDictionary => _mibDictionary;

        #endregion

        #region [ Base constructor ]

        /// <summary>
        /// Assignment order matters here. AdaptorParams and Logger are set before InitOperator
        /// runs, because InitOperator reads AdaptorParams.AdaptorSnmpParams and logs through Logger
        /// when it fails. Any failure is logged and rethrown, so no half-built controller is
        /// returned.
        /// </summary>
        protected HyPASBaseController(string modelName, UserValue user, AdaptorParams adaptorParams, int pollingInterval, int pollingTimeout, ILogger logger)
        {
            try
            {
                if (String.IsNullOrWhiteSpace(modelName)) throw new ArgumentException("modelName");
                if (adaptorParams == null) throw new ArgumentException("adaptorParams");
                if (logger == null) throw new ArgumentException("logger");

                _modelName = modelName;

                _isCancelationPending = false;

                UserValue = user;
                AdaptorParams = adaptorParams;
                // Non-positive arguments fall back to the defaults: passing 0 and -3 gives an
                // interval of 5 and a timeout of 60.
                PollingInterval = pollingInterval > 0 ? pollingInterval : DEFAULT_POLLING_INTERVAL;
                PollingTimeout = pollingTimeout > 0 ? pollingTimeout : DEFAULT_POLING_TIMEOUT;

                Logger = logger;
                var handler = ModelHandler.GetModelHandler();
                _mibDictionary = handler.MibDictionary;

                // The status operator is built from the MIB dictionary and only becomes usable
                // once InitOperator attaches its SNMP target.
                _statusOperator = new DeviceStatusOp(_mibDictionary);
                InitOperator(_statusOperator);

                // The device controller is obtained last, from the model name and the adaptor
                // params stored above.
                _deviceController = DeviceController.DeviceController.GetController(_modelName, _adaptorParams);
            }
            catch (Exception ex)
            {
                Logger.LogError(String.Format("{0}() has failed. Exception: {1}", nameof(HyPASBaseController), ex));
                throw;
            }
        }

        #endregion

        #region [ public methods ]

        /// <summary>
        /// Delegates with useSSL set to true.
        /// </summary>
        public static IHyPASController GetController(string modelName, UserValue adminValue, AdaptorParams adaptorParams, int pollingInterval, int pollingTimeout, ILogger logger)
        {
            return GetController(modelName, adminValue, adaptorParams, pollingInterval, pollingTimeout, true, logger);
        }

        /// <summary>
        /// The null checks throw ArgumentNullException, unlike the constructor's ArgumentException.
        /// The logger is used for a debug message after the controller is created.
        /// </summary>
        public static IHyPASController GetController(string modelName, UserValue adminValue, AdaptorParams adaptorParams, int pollingInterval, int pollingTimeout, bool useSSL, ILogger logger)
        {
            if (String.IsNullOrWhiteSpace(modelName)) throw new ArgumentNullException(nameof(modelName));
            if (adminValue == null) throw new ArgumentNullException(nameof(adminValue));
            if (adaptorParams == null) throw new ArgumentNullException(nameof(adaptorParams));

            IHyPASController controller;

            // Only the SOAP controller receives useSSL; the legacy controller is built without it.
            if (IsBravaLiaSupportModel(modelName))
            {
                controller = HyPASSoapController.GetController(adminValue, adaptorParams, modelName, pollingInterval,
                    pollingTimeout, useSSL, logger);
                logger.LogDebug(String.Format("GetController(): Created SOAP controller for \"{0}\" device model", modelName));
            }
            else
            {
                controller = HyPASLegacyController.GetController(adminValue, adaptorParams, modelName, pollingInterval, pollingTimeout, logger);

                logger.LogDebug(String.Format("GetController(): Created legacy controller for \"{0}\" device model", modelName));
            }

            return controller;
        }

        /// <summary>
        /// Returns true only when the handler's SOAP model collection contains modelName.
        /// </summary>
        public static bool IsBravaLiaSupportModel(string modelName)
        {
            return Handler.SoapProtocolSupportModels.Contains(modelName);
        }

        /// <summary>
        /// Passes true so the subclass runs install validation and install logic.
        /// </summary>
        public HyPasResult Install(byte[] package, string ippPath)
        {
            return InstallOrUpgrade(package, ippPath, true);
        }

        /// <summary>
        /// Passes false, so validation goes through ValidateUpgradePackage with only the
        /// application ID.
        /// </summary>
        public HyPasResult Upgrade(byte[] package, string ippPath)
        {
            return InstallOrUpgrade(package, ippPath, false);
        }

        public abstract HyPasResult Activate(string srialNumber, string applicationId, string activationCode, ApplicationValue.EState activationType, string ippPath, bool isAfterInstall);

        public abstract HyPasResult Deactivate(string serialNumber, string applicationId, string ippPath);

        public abstract Dictionary<string, HyPasResult> Uninstall(string serialNumber, IEnumerable<string> applicationIds, string ippPath, bool deactivate, bool uninstall = true);

        public abstract HyPasResult Uninstall(string applicationId, string ippPath);

        /// <summary>
        /// Returns null when the helper reports an invalid package and ignoreHeaderValidation is
        /// false. With a null uiLocale the helper's default application name is used; otherwise the
        /// localized name for that locale is used.
        /// </summary>
        public PackageInfo GetPackageInfo(PackageHelper helper, bool ignoreHeaderValidation = false, string uiLocale = null)
        {
            PackageInfo info = null;

            if (helper.IsPeckageValid || ignoreHeaderValidation)
            {
                info = new PackageInfo();

                info.ApplicationID = helper.ApplicationID;
                if (uiLocale == null)
                {
                    info.ApplicationName = helper.ApplicationName;
                }
                else
                {
                    info.ApplicationName = helper.GetLocalizedApplicationName(uiLocale);
                }
                info.ApplicationVersion = helper.ApplicationVersion;
                info.IsActivationRequired = helper.IsActivationRequired;
                info.IsMobile = helper.IsMobile;
            }

            return info;
        }


        /// <summary>
        /// A null status and any exception both end as "Not Connected", because the catch swallows
        /// errors and the finally block replaces null or empty values.
        /// </summary>
        public string GetDeviceStatus()
        {
            string status = null;

            try
            {
                status = _statusOperator.GetStatus();

                //Due to device behavior instead of "Ready" during driver installation, status may be old "printing" status for the short period of time

                if (status != null && status.Equals("Printing"))
                {
                    Logger.LogDebug("GetDeviceStatus(): Device is in Printing Status. Check status every second for 5 seconds.");

                    // Re-reads once per second for up to StatusCheckTimeout times. For example,
                    // with a timeout of 5, a device that reports "Printing" twice and then "Ready"
                    // returns "Ready" after about two seconds. A device still printing after five
                    // reads returns "Printing", and a null read ends the loop and becomes "Not
                    // Connected".
                    for (int i = 0; i < StatusCheckTimeout; i++)
                    {
                        status = _statusOperator.GetStatus();

                        if (status == null)
                        {
                            break;
                        }

                        Logger.LogDebug(String.Format("GetDeviceStatus(): device status: \"{0}\"", status));

                        if (!status.Equals("Printing"))// if state has been changed
                        {
                            break;
                        }

                        Thread.Sleep(TimeSpan.FromSeconds(1));
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // The finally block also runs after an exception. A failure on the first read
                // leaves status null, which becomes "Not Connected". A failure inside the loop
                // keeps the last value read, "Printing".
                if (string.IsNullOrEmpty(status))
                {
                    status = "Not Connected";
                }
            }

            return status;
        }

        protected int GetMaximumApplicationCount()
        {
            var result = 0;
            // Reads the integer at index 0 of the vector with this identifier through the device
            // controller. The method returns whatever the out parameter holds, starting from 0.
            DeviceControllerInstance.GetIntegerFromVector(2104378, 0, out result);

            Logger.LogDebug($"GetMaximumApplicationCount() returned {result} for {_modelName} model.");

            return result;
        }

        /// <summary>
        /// The comparison is exact and case-sensitive, so null, "Not Connected", "Printing" and any
        /// other text give false.
        /// </summary>
        public bool IsInstallableStatus(string status)
        {
            return status != null && (status.Equals("Ready") || status.Equals("Low Toner") || status.Equals("Low Paper"));
        }

        #endregion

        #region [ virtual public methods ]

        /// <summary>
        /// Gets applications installed on the device
        /// </summary>
        public abstract List<ApplicationValue> GetApplications();

        /// <summary>
        /// Clear resources and cancel all processes
        /// </summary>
        public abstract void CleanUp();

        #endregion

        #region [ protected methods ]

        /// <summary>
        /// Validate package before installing it into device
        /// </summary>
        protected abstract HyPasResult ValidateInstallPackage(PackageInfo packageInfo);

        /// <summary>
        /// Validate package before upgrading installed application in device
        /// </summary>
        protected abstract HyPasResult ValidateUpgradePackage(string applicationId);

        /// <summary>
        /// Install or Upgrade application
        /// </summary>
        protected abstract HyPasResult InstallOrUpgrade(byte[] package, string ippPath, bool isInstall);

        /// <summary>
        /// The upgrade branch reads packageInfo.ApplicationID, so packageInfo must not be null
        /// here; GetPackageInfo returns null for invalid packages.
        /// </summary>
        protected HyPasResult ValidateOperationPackage(PackageInfo packageInfo, bool isInstall)
        {
            if (isInstall)
                return ValidateInstallPackage(packageInfo);
            else
                return ValidateUpgradePackage(packageInfo.ApplicationID);

        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Asks the adaptor factory singleton for an SNMP target built from the SNMP adaptor params
        /// as a hashtable, then assigns it as the operator's Target. AdaptorParams must already be
        /// set. A missing factory raises HyPASControllerException, and every failure is logged and
        /// rethrown.
        /// </summary>
        internal void InitOperator(BaseOperator oper)
        {
            try
            {
                var adaptorFactory = AdaptorFactory.Instance;
                if (adaptorFactory == null)
                    throw new HyPASControllerException("adaptorFactory is null");
                var adaptorType = AdaptorFactory.ADAPTOR_TYPES.SNMP.ToString();
                var target = adaptorFactory.GetTarget(adaptorType, AdaptorParams.AdaptorSnmpParams.ToHashtable());
                oper.Target = target;
            }
            catch (Exception ex)
            {
                Logger.LogError($"InitOperator() has failed. Exception: {ex}");
                throw;
            }

        }

        /// <summary>
        /// The event is copied to a local first, so the subscriber list cannot change between the
        /// null check and the call. The optional condition is evaluated only when there are
        /// subscribers, and the event fires when the condition is absent or returns true.
        /// </summary>
        protected void OnProgressChanged(uint progress, Func<bool> condition = null)
        {
            var onChanged = ProgressChanged;

            if (onChanged != null)
            {
                if (condition == null || condition())
                {
                    onChanged(progress);
                }
            }
        }

        #endregion
    }
}
