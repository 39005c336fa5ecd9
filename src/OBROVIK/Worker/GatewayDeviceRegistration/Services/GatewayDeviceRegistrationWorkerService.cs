/*
 * Registers a device with a cloud service and later keeps its data there current, building each
 * request from stored records plus values read live through a device controller. RegisterDevice
 * and PostDataToDORDALIX share one setup: load agent and proxy settings, create a cloud client
 * whose renewed tokens are saved through UpdateAccessToken, and reuse one refresh-token request
 * for every call. Both then ask the cloud for the device; registration goes on only when the
 * device is unknown there, and data posting only when it is known. The posts run in a fixed order
 * (properties, consumables, counters, alerts), each built by a private helper, with progress
 * reported between them. Alert posts match each alert against an XML definition file found
 * relative to the assembly folder.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Gateway;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration;
using OBROVIK.DataAccess.Data.DeviceRegistration.Models;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using System.Collections;
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController;
using System;
using OBROVIK.Utility.DomainModel.Consumables.TMMSConsumableDefinition;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.Alerts;
using OBROVIK.Utility.Communication.Proxy;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.Counters.TMMSCounterDefinition;
using OBROVIK.DataAccess.Data.Gateway.Model;
using System.IO;
using System.Reflection;
using OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;

namespace OBROVIK.Worker.GatewayDeviceRegistration.Services
{
    using OBROVIK.Worker.GatewayDeviceRegistration.Services.Abstract;
    using OBROVIK.Utility.DomainModel.Device.Alerts;
    using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;
    using OBROVIK.Utility.DomainModel.HyPASApplications;
    using OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition.Enum;
    using OBROVIK.Utility.DomainModel.Consumables.TMMSConsumableDefinition.Enum;
    using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;
    using Enum = OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;
    using TonerType = OBROVIK.Utility.DomainModel.Consumables.TMMSConsumableDefinition.Enum.TonerType;
    using TonerConfiguration = OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.TonerConfiguration;
    using DeviceProperties = OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.DeviceProperties;
    using DeviceCapability = OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.DeviceCapability;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// GatewayDeviceRegistrationWorkerService
    /// </summary>
    public class GatewayDeviceRegistrationWorkerService : IGatewayDeviceRegistrationWorkerService
    {
        /// <summary>
        /// Resolved from the IoC container when the instance is created. It supplies agent
        /// settings, the registration record, option functions, applications, consumables,
        /// counters, alerts and adaptor parameters. It also stores renewed access tokens and resets
        /// the registration status of a device the cloud no longer knows.
        /// </summary>
        private IGatewayDataAccess _gatewayDataAccess = IoC.Instance().Get<IGatewayDataAccess>();

        /// <summary>
        /// Used in this class only to read the external proxy settings, once per RegisterDevice or
        /// PostDataToDORDALIX call.
        /// </summary>
        private ISystemDataAccess _sysDataAccess = IoC.Instance().Get<ISystemDataAccess>();

        /// <summary>
        /// Used for three things: the brand lookup that gates registration, the registration status
        /// update after a successful device post, and the plain device status update in
        /// UpdateDeviceStatus.
        /// </summary>
        private IDeviceRegistrationDataAccess _deviceRegDataAccess = IoC.Instance().Get<IDeviceRegistrationDataAccess>();

        // Build Logger
        private readonly ILogger<GatewayDeviceRegistrationWorkerService> _logger
            = IoC.Instance().Get<ILogger<GatewayDeviceRegistrationWorkerService>>();

        private static IEncryption encryptor = EncryptWithRijndaelAlgorithm.Instance;


        /// <summary>
        /// Maps the ethernet mode text read from controller property 10002 to EtherModeType. Keys
        /// must match exactly, including case and spacing, so "auto" or "100-Base (Full)" miss the
        /// table and are sent as Auto.
        /// </summary>
        private static readonly Dictionary<string, EtherModeType> etherModeDict = new Dictionary<string, EtherModeType>
        {
             { "Auto",EtherModeType.Auto },
             { "10-Base(Half)", EtherModeType.Ether10BaseHalf },
             { "10-Base(Full)", EtherModeType.Ether10BaseFull },
             { "100-Base(Half)", EtherModeType.Ether100BaseHalf },
             { "100-Base(Full)", EtherModeType.Ether100BaseFull },
             { "1000-BASE-T", EtherModeType.Ether1000 }
        };

        // Optional funcion type mapping
        private static readonly Dictionary<OptionalFunctionType, OptionKitType> optionFunctTypeDict = new Dictionary<OptionalFunctionType, OptionKitType>
        {
            { OptionalFunctionType.FAX, OptionKitType.FAX },
            { OptionalFunctionType.Mailbox, OptionKitType.Mailbox },
            { OptionalFunctionType.AutoDuplexingUnitOption, OptionKitType.AutoDuplexingUnitOption },
            { OptionalFunctionType.InterfaceHeater, OptionKitType.InterfaceHeater },
            { OptionalFunctionType.FilterKit, OptionKitType.FilterKit },
            { OptionalFunctionType.SerialIO, OptionKitType.SerialIO },
            { OptionalFunctionType.HighYieldDeveloper, OptionKitType.HighYieldDeveloper },
            { OptionalFunctionType.HDD, OptionKitType.HDD }
        };

        // Language mapping
        private static readonly Dictionary<string, DisplayLanguage> languageDict = new Dictionary<string, DisplayLanguage>()
        {
            { "English",DisplayLanguage.English},
            { "Russian",DisplayLanguage.Russian},
            { "Dutch",DisplayLanguage.Dutch},
            { "French",DisplayLanguage.French},
            { "Spanish",DisplayLanguage.Spanish},
            { "Hungarian",DisplayLanguage.Hungarian},
            { "Italian",DisplayLanguage.Italian},
            { "Danish",DisplayLanguage.Danish},
            { "Swedish",DisplayLanguage.Swedish},
            { "Norwegian",DisplayLanguage.Norwegian},
            { "German",DisplayLanguage.German},
            { "Portuguese (Brazil)",DisplayLanguage.PortugueseBrazil},
            { "Japanese",DisplayLanguage.Japanese},
            { "Romanian",DisplayLanguage.Romanian},
            { "Thai",DisplayLanguage.Thai},
            { "Greek",DisplayLanguage.Greek},
            { "Polish",DisplayLanguage.Polish},
            { "Turkish",DisplayLanguage.Turkish},
            { "Hindi",DisplayLanguage.Hindi},
            { "Portuguese",DisplayLanguage.Portuguese},
            { "Finnish",DisplayLanguage.Finnish},
            { "Lithuanian",DisplayLanguage.Lithuanian},
            { "Czech",DisplayLanguage.Czech},
            { "Korean",DisplayLanguage.Korean},
            { "Simplified Chinese",DisplayLanguage.SimplifiedChinese},
            { "Traditional Chinese",DisplayLanguage.TraditionalChinese},
            { "Arabic",DisplayLanguage.Arabic},
            { "Hebrew",DisplayLanguage.Hebrew},
            { "Catalonian(Catalan)",DisplayLanguage.Catalonian}
        };

        // Client reference
        private const string CLIENT_REF = "PC_AGENT";

        private const string _alertXML = "OBROVIK.Utility.DomainModel.Alerts.AlertStatusIdentifier.xml";

        #region DeviceRegistrationWorker
        /// <summary>
        /// Device registration to DORDALIX server
        /// </summary>
        /// <param name="deviceId">deviceId : deviceId is a requied paramter</param>
        /// <param name="controller">controller : DeviceController interface to communicate with device</param>
        /// <returns>OperationStatusInfo</returns>
        public OperationStatusInfo RegisterDevice(string deviceId, IDeviceController controller, Action<OperationProgressDetails> UpdateProgressCallback)
        {
            // Only devices of the supported brand are registered
            string brandName = _deviceRegDataAccess.GetDeviceBrandName(deviceId);
            // Registration is limited to the one brand; the comparison is case-insensitive through
            // ToUpper, so "jalrovik" and "Jalrovik" also pass.
            if (brandName.ToUpper() != "JALROVIK")
            {
                // Nothing has been read from agent or proxy settings and no cloud call has been
                // made yet, so a rejected brand leaves no trace beyond this return value.
                return OperationStatusInfo.OBROVIK_DEVICEREGISTRATION_NONJALROVIKBRANDNAME;
            }
            // Get Agent details
            AgentSettingsInfo agentInfo = _gatewayDataAccess.GetAgentSettings();
            // Without agent settings there is no REST URL, agent id or refresh token to build the
            // cloud client from, so nothing else can run.
            if (agentInfo == null)
            {
                _logger
                    .LogDebug("GatewayController.GetAgent(): no agent found in db");
                // Nothing has been posted and the progress callback has not been called, so the
                // caller sees only this status.
                return OperationStatusInfo.GATEWAY_REDIRECTION_AGENTDETAILS_NOT_AVAIL_FORREDIRCTION;
            }
            // Read once per run. The resulting proxy object, or null, is passed unchanged to every
            // cloud call that follows.
            ExternalProxySettings settings = _sysDataAccess.GetProxySettings();

            OBROVIKProxy webProxy = null;
            // With no proxy settings stored, webProxy stays null and every cloud call below is
            // made without a proxy.
            if (settings != null)
            {
                // The user name and password reach the proxy constructor even when one or both are
                // null; only the separate Credentials assignment below is guarded.
                webProxy = new OBROVIKProxy(settings.Uri, settings.username, settings.password);
                // Credentials are attached only when both user name and password are present; a
                // proxy with only one of them is used without credentials.
                if (settings.username != null && settings.password != null)
                {
                    // The NetworkCredential is built from the same two strings, so the proxy
                    // carries identical values through its constructor and through Credentials.
                    webProxy.Credentials = new System.Net.NetworkCredential(settings.username, settings.password);
                }
            }

            //Create a client to talk to dordalix cloud
            IKFSClient dordalixClient = DORDALIXClient.Create(agentInfo.DeviceRestURL);
            // The client reports renewed access tokens through this callback, so the stored token
            // follows the one the cloud last issued.
            dordalixClient.UpdateAccessTokenCallback = UpdateAccessToken;
            // The same token request, built from the stored refresh token, is reused for every
            // call in this run.
            AccessTokenRequest accessTokenRequest = CreateAccessTokenRequest(agentInfo.AgentId, CLIENT_REF, TokenGrantType.RefreshToken, refreshToken: agentInfo.RefreshToken);
            // Result blocks until the call completes; any exception from the call surfaces here as
            // an AggregateException, and this method has no handler for it.
            GetDeviceResponse deviceReply = dordalixClient.GetDevice(deviceId, accessTokenRequest, webProxy).Result;
            // check the device exist or not
            if (deviceReply != null)
            {
                // A non-null reply means the cloud already knows the device, so registration stops
                // before anything is posted and no local status is changed.
                _logger
                    .LogDebug($"Device {deviceId} is already registered");
                return OperationStatusInfo.DEVICE_ALREADYREGISTERED;
            }

            // Declared here but assigned only after the stored registration record has been found.
            DeviceRegistrationRequest deviceRegistrationRequest = null;
            // The record is read only after the cloud lookup, so a device the cloud already knows
            // returns DEVICE_ALREADYREGISTERED even when no local record exists.
            DeviceRegistrationModel data = _gatewayDataAccess.GetDeviceRegistrationInfo(deviceId);
            // A device without a stored registration record is treated as not enabled for
            // registration, and nothing is posted.
            if (data == null)
            {
                return OperationStatusInfo.REGISTRATION_NOT_ENALBEDFORDEVICE;
            }

            //construct device properties for registration
            List<OptionalFunction> optionFunctions = _gatewayDataAccess.GetOptionalFunctions(deviceId);
            List<DeviceOptionUnit> deviceOptionUnits = _gatewayDataAccess.GetDeviceOptionUnit(deviceId);
            // Either list may be null. The builder checks option functions and applications for
            // null and for a count above zero, and uses them only inside the unit configuration
            // section.
            List<HyPASApplication> hypasApps = _gatewayDataAccess.GetHyPASApplications(deviceId);

            // The builder also reads live values through the controller. Its reads for asset
            // number, equipment id, location, print speed, language and time zone are not wrapped
            // in a try block. An exception from any of them leaves RegisterDevice before the
            // device is posted.
            deviceRegistrationRequest = ConstructDeviceRegsitrationPOSTModel(data, optionFunctions, deviceOptionUnits, hypasApps, controller);
            string properties = String.Empty;
            // In Partial mode the device is posted with the "partial" properties value; in any
            // other mode null is passed and the client decides what to send.
            if (agentInfo.DeviceRegistraionMode == DeviceRegistrationMode.Partial)
            {
                properties = "partial";
            }
            else
            {
                properties = null;
            }

            // PostDevice blocks on Result like the lookup above. A false return is handled just
            // below, but an exception here is outside the try block that guards the later posts.
            bool postDeviceStatus = dordalixClient.PostDevice(deviceRegistrationRequest, accessTokenRequest, properties, webProxy).Result;
            // The device post is the only cloud step whose failure stops registration; the
            // consumables, counters and alerts steps only log their outcome.
            if (!postDeviceStatus)
            {
                // This return comes before the first progress callback, so a caller that only
                // watches progress never sees 20 when the device post fails.
                return OperationStatusInfo.OBROVIK_DEVICEREGISTRATION_DEVICEPOSTFAILED;
            }

            // Progress moves in steps of 20; each later step is reported only when its data exists
            // locally, so a device with no counters, for example, never reports 60.
            UpdateProgressCallback(new OperationProgressDetails { Progress = OperationProgressState.Porgress020 });
            // Declared before the try block so it is still in scope for the alert builder. It
            // stays null when nothing is stored for the device.
            DeviceConsumables deviceConsumables = null;
            // One try block covers the consumables, counters and alerts steps. The first exception
            // skips every step after it, but registration still counts as done. This includes a
            // counter too large for UInt32 or an alert with no matching definition.
            try
            {
            // The consumables record is read once and used twice: for the consumables post and for
            // the toner levels in the alert post.
            deviceConsumables = _gatewayDataAccess.GetCurrentDeviceConsumables(deviceId);
            if (deviceConsumables != null)
            {
                // A null record skips both the post and the 40 progress step, and the counters
                // step still runs.
                PostConsumablesRequest consumablesPostRequest = ConstructPostConsumablesModel(deviceConsumables, deviceId);
                // The post result is only logged; a false value neither stops the counters step
                // nor changes the returned status.
                bool postConsumablesStatus = dordalixClient.PostConsumables(consumablesPostRequest, deviceId, accessTokenRequest, webProxy).Result;
                UpdateProgressCallback(new OperationProgressDetails { Progress = OperationProgressState.Porgress040 });
                _logger
            .LogDebug($"The device post consumable status for deviceId:{deviceId} is {postConsumablesStatus}");
            }

            // Counters are read only after the consumables step has finished, so a slow or failing
            // consumables post delays or skips this step.
            DeviceCounters deviceCounters = _gatewayDataAccess.GetDeviceCounters(deviceId);
            if (deviceCounters != null)
            {
                // Every counter is narrowed to UInt32 while this request is built, so an overflow
                // throws before any counter data is sent.
                PostCountersRequest counterPostRequest = ConstructPostCountersModel(deviceCounters, deviceId);
                bool postCountersStatus = dordalixClient.PostCounters(counterPostRequest, deviceId, accessTokenRequest, webProxy).Result;
                UpdateProgressCallback(new OperationProgressDetails { Progress = OperationProgressState.Porgress060 });
                _logger
                    .LogDebug($"The device post counter status for deviceId:{deviceId} is {postCountersStatus}");
            }

            // An empty, non-null alert list still builds and posts a request with no detected
            // errors.
            IEnumerable<CurrentDeviceAlert> currentAlerts = _gatewayDataAccess.GetCurrentDeviceAlerts(deviceId);
            if (currentAlerts != null)
            {
                // The consumables read above are passed on so the alert post can include current
                // toner levels; they may be null here.
                PostAlertRequest alertPostRequest = ConstructPostAlertModel(currentAlerts, deviceId, deviceConsumables);
                // The alert builder reads the definition file once per alert before this post is
                // made, so a missing file or a missing definition throws into the catch below.
                bool postAlertStatus = dordalixClient.PostAlerts(alertPostRequest, deviceId, accessTokenRequest, webProxy).Result;
                UpdateProgressCallback(new OperationProgressDetails { Progress = OperationProgressState.Porgress080 });
                _logger
                .LogDebug($"The device post alert status for deviceId:{deviceId} is {postAlertStatus}");
            }

            }
            catch (Exception ex)
            {
                // Only the exception message is logged. After this the method still updates the
                // registration status and returns SUCCESS.
                _logger
                    .LogError($"Device data posting after registration has error: {deviceId}, Msg={ex.Message}");
            }

            // Always update the device registration even if POST Consumables, Counters and Alerts is fail
            if (postDeviceStatus)
            {
                // postDeviceStatus is always true by this point, because a failed device post has
                // already returned. The local registration status is therefore updated after every
                // successful device post, whatever happened in the try block.
                int result = _deviceRegDataAccess.UpdateDeviceRegistrationStatus(deviceId);
            }

            // SUCCESS only means the device itself was posted; the results of the consumables,
            // counters and alerts posts are logged and not returned.
            return OperationStatusInfo.SUCCESS;
        }
        #endregion

        #region PostDataToDORDALIXWorker
        /// <summary>
        /// Posts the data of a registered device to DORDALIX server
        /// </summary>
        /// <param name="deviceId">deviceId : deviceId is a requied paramter</param>
        /// <param name="controller">controller : DeviceController interface to communicate with device</param>
        /// <returns>OperationStatusInfo</returns>
        public OperationStatusInfo PostDataToDORDALIX(string deviceId, IDeviceController controller, Action<OperationProgressDetails> UpdateProgressCallback)
        {
            // Get Agent details
            AgentSettingsInfo agentInfo = _gatewayDataAccess.GetAgentSettings();
            // Unlike registration, there is no brand check here, so data for any brand that passes
            // the lookup below is posted.
            if (agentInfo == null)
            {
                _logger
                    .LogDebug("GatewayController.GetAgent(): no agent found in db");
                return OperationStatusInfo.GATEWAY_REDIRECTION_AGENTDETAILS_NOT_AVAIL_FORREDIRCTION;
            }

            // The proxy setup repeats RegisterDevice: a null settings record means no proxy, and
            // credentials are attached only when both user name and password are present.
            ExternalProxySettings settings = _sysDataAccess.GetProxySettings();
            OBROVIKProxy webProxy = null;
            if (settings != null)
            {
                webProxy = new OBROVIKProxy(settings.Uri, settings.username, settings.password);
                if (settings.username != null && settings.password != null)
                {
                    webProxy.Credentials = new System.Net.NetworkCredential(settings.username, settings.password);
                }
            }

            //Create a client to talk to dordalix cloud
            IKFSClient dordalixClient = DORDALIXClient.Create(agentInfo.DeviceRestURL);
            // Tokens renewed during these posts are persisted as they arrive, so a later run
            // starts from the newest token.
            dordalixClient.UpdateAccessTokenCallback = UpdateAccessToken;
            // As in RegisterDevice, the stored refresh token builds one request that every call in
            // this run shares.
            AccessTokenRequest accessTokenRequest = CreateAccessTokenRequest(agentInfo.AgentId, CLIENT_REF, TokenGrantType.RefreshToken, refreshToken: agentInfo.RefreshToken);
            // This lookup runs outside the try block below, so an exception here reaches the
            // caller instead of becoming OBROVIK_DEVICEDATAPOSTING_ERROR.
            GetDeviceResponse deviceReply = dordalixClient.GetDevice(deviceId, accessTokenRequest, webProxy).Result;

            // check the device exist or not, if it is not registered, update its registration status
            if (deviceReply == null)
            {
                // The cloud no longer knows the device, so its local registration status is
                // updated and no data is posted.
                _gatewayDataAccess.UpdateSpecificDeviceRegistrationStatus(deviceId);
                // Returning here skips all posts and the progress callback. The cloud's view, a
                // device it does not know, is copied to the local record before returning.
                return OperationStatusInfo.OBROVIK_DEVICEPOST_DEVICENOTREGISTERED;
            }
            // Any exception inside this block becomes OBROVIK_DEVICEDATAPOSTING_ERROR. Posts that
            // finished before the exception stay done, and the remaining ones are skipped.
            try
            {
                // Device properties
                DeviceRegistrationModel data = _gatewayDataAccess.GetDeviceRegistrationInfo(deviceId);
                // Unlike registration, a missing local registration record only skips the
                // properties post; consumables, counters and alerts are still sent.
                if (data != null)
                {
                    // These lists are read only when a registration record exists, since they are
                    // used only to build the properties post.
                    List<OptionalFunction> optionFunctions = _gatewayDataAccess.GetOptionalFunctions(deviceId);
                    List<DeviceOptionUnit> deviceOptionUnits = _gatewayDataAccess.GetDeviceOptionUnit(deviceId);
                    List<HyPASApplication> hypasApps = _gatewayDataAccess.GetHyPASApplications(deviceId);

                    // The same builder as registration is used, so the live controller reads run
                    // again on every data post. Here a failing read is caught by the surrounding
                    // block instead of escaping.
                    DeviceRegistrationRequest deviceRegistrationRequest = ConstructDeviceRegsitrationPOSTModel(data, optionFunctions, deviceOptionUnits, hypasApps, controller);
                    //overrite properties value to update-only
                    bool postDeviceStatus;
                    {
                        // The result of the properties post is only logged; a failed post does not
                        // stop the later posts.
                        postDeviceStatus = dordalixClient.PostDevice(deviceRegistrationRequest, accessTokenRequest, "update-only", webProxy).Result;
                        // Progress 20 is reported only when a registration record exists, so
                        // without one the first progress value a caller sees is 40 or later.
                        UpdateProgressCallback(new OperationProgressDetails { Progress = OperationProgressState.Porgress020 });
                        _logger
                            .LogDebug($"The device properties post status for deviceId:{deviceId} is {postDeviceStatus}");
                    }
                }

                // Read independently of the properties step. As in registration, the same record
                // also feeds the toner levels of the alert post.
                DeviceConsumables deviceConsumables = _gatewayDataAccess.GetCurrentDeviceConsumables(deviceId);
                if (deviceConsumables != null)
                {
                    PostConsumablesRequest consumablesPostRequest = ConstructPostConsumablesModel(deviceConsumables, deviceId);
                    bool postConsumablesStatus = dordalixClient.PostConsumables(consumablesPostRequest, deviceId, accessTokenRequest, webProxy).Result;
                    UpdateProgressCallback(new OperationProgressDetails { Progress = OperationProgressState.Porgress040 });
                    _logger
                            .LogDebug($"The device post consumable status for deviceId:{deviceId} is {postConsumablesStatus}");
                }

                // A null counters record skips the post and the 60 progress step without affecting
                // the alert step.
                DeviceCounters deviceCounters = _gatewayDataAccess.GetDeviceCounters(deviceId);
                if (deviceCounters != null)
                {
                    PostCountersRequest counterPostRequest = ConstructPostCountersModel(deviceCounters, deviceId);
                    bool postCountersStatus = dordalixClient.PostCounters(counterPostRequest, deviceId, accessTokenRequest, webProxy).Result;
                    UpdateProgressCallback(new OperationProgressDetails { Progress = OperationProgressState.Porgress060 });
                    _logger
                            .LogDebug($"The device post counter status for deviceId:{deviceId} is {postCountersStatus}");
                }

                // Alerts are posted last, after the consumables read, because the alert builder
                // needs those consumables for its toner levels.
                IEnumerable<CurrentDeviceAlert> currentAlerts = _gatewayDataAccess.GetCurrentDeviceAlerts(deviceId);
                if (currentAlerts != null)
                {
                    PostAlertRequest alertPostRequest = ConstructPostAlertModel(currentAlerts, deviceId, deviceConsumables);
                    bool postAlertStatus = dordalixClient.PostAlerts(alertPostRequest, deviceId, accessTokenRequest, webProxy).Result;
                    UpdateProgressCallback(new OperationProgressDetails { Progress = OperationProgressState.Porgress080 });
                    _logger
                            .LogDebug($"The device post alert status for deviceId:{deviceId} is {postAlertStatus}");
                }
            }
            catch (Exception ex)
            {
                _logger
                    .LogError($"Device data posting has error: {deviceId}, Msg={ex.Message}");
                // The error status does not say which post failed. Only the logged message tells
                // the steps apart.
                return OperationStatusInfo.OBROVIK_DEVICEDATAPOSTING_ERROR;
            }

            // SUCCESS is returned even when individual posts returned false, because those results
            // are only logged.
            return OperationStatusInfo.SUCCESS;
        }
        #endregion

        #region DeviceRestartWorker
        // Get device adaptors parameters
        public DeviceAdaptorParams GetAdaptorsParams(string deviceId)
        {
            // Passes the stored adaptor parameters straight through, without contacting the device
            // or the cloud.
            return _gatewayDataAccess.GetDeviceAdaptorParams(deviceId);
        }

        //Update device reconnect status
        public void UpdateDeviceStatus(string deviceId, DeviceStatus status)
        {
            // Writes the given status for the device through the registration data access, with no
            // further checks.
            _deviceRegDataAccess.UpdateDeviceStatus(deviceId, status);
        }       

        #endregion

        #region common private method
        /// <summary>
        /// All grant inputs are optional, so one helper covers every grant type; this class only
        /// uses it with the refresh token.
        /// </summary>
        private AccessTokenRequest CreateAccessTokenRequest(string clientId, string clientRef, TokenGrantType grantType, string username = null, string password = null, string code = null, string refreshToken = null)
        {
            // Fields whose arguments are not supplied stay null. The refresh-token request used
            // here therefore carries no user name, password or code.
            return new AccessTokenRequest
            {
                ClientId = clientId,
                ClientRef = clientRef,
                GrantType = grantType,
                UserName = username,
                Password = password,
                Code = code,
                RefreshToken = refreshToken
            };
        }

        /// <summary>
        /// Runs as the client's token callback, so each run persists the newest access token
        /// through the data access layer.
        /// </summary>
        private void UpdateAccessToken(string accessToken)
        {
            _logger
                .LogDebug("GatewayService.UpdateAccessToken(): update access token");
            // Called by the cloud client whenever it receives a new access token. Storing it here
            // keeps the database token in step with the client.
            _gatewayDataAccess.UpdateAccessToken(accessToken);
        }

        #region Consumable POST
        /// <summary>
        /// Builds the consumables post; a toner entry is added only when its name is set, so a mono
        /// device with only a black name sends one entry.
        /// </summary>
        private PostConsumablesRequest ConstructPostConsumablesModel(DeviceConsumables data, string deviceId)
        {
            // Time comes from the record's DateAdded, converted to milliseconds, so it reflects
            // when the reading was stored rather than when it is posted.
            ConsumableDetails consumables = new ConsumableDetails
            {
                DeviceId = deviceId,
                Time = DateTimeUtil.DateTimeToMilliSec(data.DateAdded)
            };

            // The list is always created, so a device with no toner names posts an empty list
            // instead of null.
            consumables.TonerInformation = new List<TonerInformation>();
            // Entries are added in a fixed order: black, cyan, magenta, yellow, then waste. A name
            // that is null or empty skips that colour entirely, even when a level is stored for
            // it.
            if (!string.IsNullOrEmpty(data.BlackTonerName))
            {
                TonerInformation black = new TonerInformation();
                black.TonerType = TonerType.Black;
                black.Name = data.BlackTonerName;
                black.TonerStatus = new TonerStatus();
                // A negative level is still sent as the level but is marked as not present; a
                // missing level leaves Level at its default and is also marked as not present. For
                // example Black = -2 gives Level -2, Exist No, and Black = 0 gives Level 0, Exist
                // Yes.
                if (data.Black.HasValue)
                {
                    black.TonerStatus.Level = data.Black.Value;
                    if (data.Black.Value < 0)
                    {
                        black.TonerStatus.Exist = TonerExistType.No;
                    }
                    else
                    {
                        black.TonerStatus.Exist = TonerExistType.Yes;
                    }
                }
                else
                {
                    black.TonerStatus.Exist = TonerExistType.No;
                }
                consumables.TonerInformation.Add(black);
            }

            // Cyan follows the same level rule as black: a level below 0 or no level gives Exist
            // No, and 0 or above gives Exist Yes.
            if (!string.IsNullOrEmpty(data.CyanTonerName))
            {
                TonerInformation cyan = new TonerInformation();
                cyan.TonerType = TonerType.Cyan;
                cyan.Name = data.CyanTonerName;
                cyan.TonerStatus = new TonerStatus();
                if (data.Cyan.HasValue)
                {
                    cyan.TonerStatus.Level = data.Cyan.Value;
                    if (data.Cyan.Value < 0)
                    {
                        cyan.TonerStatus.Exist = TonerExistType.No;
                    }
                    else
                    {
                        cyan.TonerStatus.Exist = TonerExistType.Yes;
                    }
                }
                else
                {
                    cyan.TonerStatus.Exist = TonerExistType.No;
                }
                consumables.TonerInformation.Add(cyan);
            }
            // Magenta uses the same name check and level rule as the colours above.
            if (!string.IsNullOrEmpty(data.MagentaTonerName))
            {
                TonerInformation magenta = new TonerInformation();
                magenta.TonerType = TonerType.Magenta;
                magenta.Name = data.MagentaTonerName;
                magenta.TonerStatus = new TonerStatus();
                if (data.Magenta.HasValue)
                {
                    magenta.TonerStatus.Level = data.Magenta.Value;
                    if (data.Magenta.Value < 0)
                    {
                        magenta.TonerStatus.Exist = TonerExistType.No;
                    }
                    else
                    {
                        magenta.TonerStatus.Exist = TonerExistType.Yes;
                    }
                }
                else
                {
                    magenta.TonerStatus.Exist = TonerExistType.No;
                }
                consumables.TonerInformation.Add(magenta);
            }
            // Yellow uses the same name check and level rule as the colours above.
            if (!string.IsNullOrEmpty(data.YellowTonerName))
            {
                TonerInformation yellow = new TonerInformation();
                yellow.TonerType = TonerType.Yellow;
                yellow.Name = data.YellowTonerName;
                yellow.TonerStatus = new TonerStatus();
                if (data.Yellow.HasValue)
                {
                    yellow.TonerStatus.Level = data.Yellow.Value;
                    if (data.Yellow.Value < 0)
                    {
                        yellow.TonerStatus.Exist = TonerExistType.No;
                    }
                    else
                    {
                        yellow.TonerStatus.Exist = TonerExistType.Yes;
                    }
                }
                else
                {
                    yellow.TonerStatus.Exist = TonerExistType.No;
                }
                consumables.TonerInformation.Add(yellow);
            }
            //Waste
            if (!string.IsNullOrEmpty(data.WasteTonerName))
            {
                // The waste container is reported through the same toner list and level rule, with
                // TonerType.Waste to tell it apart.
                TonerInformation waste = new TonerInformation();
                waste.TonerType = TonerType.Waste;
                waste.Name = data.WasteTonerName;
                waste.TonerStatus = new TonerStatus();
                if (data.Waste.HasValue)
                {
                    waste.TonerStatus.Level = data.Waste.Value;
                    if (data.Waste.Value < 0)
                    {
                        waste.TonerStatus.Exist = TonerExistType.No;
                    }
                    else
                    {
                        waste.TonerStatus.Exist = TonerExistType.Yes;
                    }
                }
                else
                {
                    waste.TonerStatus.Exist = TonerExistType.No;
                }
                consumables.TonerInformation.Add(waste);
            }
            // The list may be empty, but the request always carries the consumable details with
            // device id and time.
            return new PostConsumablesRequest() { ConsumableDetails = consumables };
        }
        #endregion


        #region Counter POST
        /// <summary>
        /// Builds the counters post; every counter passes through LongToUInt32, so a missing value
        /// is sent as 0 and a value outside the UInt32 range throws while the request is being
        /// built.
        /// </summary>
        private PostCountersRequest ConstructPostCountersModel(DeviceCounters counters, string deviceId)
        {
            // Time comes from the counters record's Added value, converted to milliseconds as for
            // consumables.
            AllCounterDetails allCounterDetails = new AllCounterDetails
            {
                DeviceId = deviceId,
                Time = DateTimeUtil.DateTimeToMilliSec(counters.Added)
            };

            // All accounting groups below hang off this one object. Each field is set from a
            // single stored counter, so a missing stored counter is sent as 0 rather than omitted.
            AccountingCounter accountingCounter = new AccountingCounter();

            // TotalTotal is sent both as the accounting print total and as the device life counter
            // further down.
            accountingCounter.AccountingPrintTotalCounter = new AccountingPrintTotalCounter()
            {
                Counter = LongToUInt32(counters.TotalTotal)
            };

            // Writing counters split printed output by function (copier, printer, fax) and colour
            // mode, plus simplex and duplex totals.
            accountingCounter.AccountingWritingCounter = new AccountingWritingCounter()
            {
                accounting_print_fullcolor_copy_counter = LongToUInt32(counters.CopierFullColor),
                accounting_print_single_color_copy_counter = LongToUInt32(counters.CopierSingleColor),
                accounting_print_color_printer_counter = LongToUInt32(counters.PrinterFullColor),
                accounting_print_black_and_white_copy_counter = LongToUInt32(counters.CopierBlackAndWhite),
                accounting_print_black_and_white_printer_counter = LongToUInt32(counters.PrinterBlackAndWhite),
                accounting_print_black_and_white_fax_counter = LongToUInt32(counters.FaxBlackAndWhite),
                accounting_print_duplex_1sided_counter = LongToUInt32(counters.DuplexOneSided),
                accounting_print_duplex_2sided_counter = LongToUInt32(counters.DuplexTwoSided),
            };

            // Reading counters hold scan totals for fax, copy and other, each narrowed to UInt32
            // like the print counters.
            accountingCounter.AccountingReadingCounter = new AccountingReadingCounter()
            {
                accounting_scan_fax_counter = LongToUInt32(counters.FaxTotalScaned),
                accounting_scan_copy_counter = LongToUInt32(counters.CopierTotalScaned),
                accounting_scan_other_counter = LongToUInt32(counters.OtherTotalScaned),
            };

            // Each paper size gets colour, black and white, and single colour values. The sizes
            // present are A3, B4, A4, B5, A5, ledger, folio, legal, letter, statement, two others
            // and two banners.
            accountingCounter.AccountingPrintPaperSizeCounter = new AccountingPrintPaperSizeCounter()
            {
                accounting_print_a3_counter = new AccountingColorModeCounter
                {
                    color = LongToUInt32(counters.A3FullColor),
                    black_and_white = LongToUInt32(counters.A3BlackAndWhite),
                    single_color = LongToUInt32(counters.A3SingleColor),
                },

                accounting_print_b4_counter = new AccountingColorModeCounter
                {
                    color = LongToUInt32(counters.B4FullColor),
                    black_and_white = LongToUInt32(counters.B4BlackAndWhite),
                    single_color = LongToUInt32(counters.B4SingleColor),
                },

                accounting_print_a4_counter = new AccountingColorModeCounter
                {
                    color = LongToUInt32(counters.A4FullColor),
                    black_and_white = LongToUInt32(counters.A4BlackAndWhite),
                    single_color = LongToUInt32(counters.A4SingleColor),
                },

                accounting_print_b5_counter = new AccountingColorModeCounter
                {
                    color = LongToUInt32(counters.B5FullColor),
                    black_and_white = LongToUInt32(counters.B5BlackAndWhite),
                    single_color = LongToUInt32(counters.B5SingleColor),
                },

                accounting_print_a5_counter = new AccountingColorModeCounter
                {
                    color = LongToUInt32(counters.A5FullColor),
                    black_and_white = LongToUInt32(counters.A5BlackAndWhite),
                    single_color = LongToUInt32(counters.A5SingleColor),
                },

                accounting_print_ledger_counter = new AccountingColorModeCounter
                {
                    color = LongToUInt32(counters.LedgerFullColor),
                    black_and_white = LongToUInt32(counters.LedgerBlackAndWhite),
                    single_color = LongToUInt32(counters.LedgerSingleColor),
                },

                accounting_print_folio_counter = new AccountingColorModeCounter
                {
                    color = LongToUInt32(counters.FolioFullColor),
                    black_and_white = LongToUInt32(counters.FolioBlackAndWhite),
                    single_color = LongToUInt32(counters.FolioSingleColor),
                },

                accounting_print_legal_counter = new AccountingColorModeCounter
                {
                    color = LongToUInt32(counters.LegalFullColor),
                    black_and_white = LongToUInt32(counters.LegalBlackAndWhite),
                    single_color = LongToUInt32(counters.LegalSingleColor),
                },

                accounting_print_letter_counter = new AccountingColorModeCounter
                {
                    color = LongToUInt32(counters.LetterFullColor),
                    black_and_white = LongToUInt32(counters.LetterBlackAndWhite),
                    single_color = LongToUInt32(counters.LetterSingleColor),
                },

                accounting_print_statement_counter = new AccountingColorModeCounter
                {
                    color = LongToUInt32(counters.StatementFullColor),
                    black_and_white = LongToUInt32(counters.StatementBlackAndWhite),
                    single_color = LongToUInt32(counters.StatementSingleColor),
                },

                accounting_print_other1_counter = new AccountingColorModeCounter
                {
                    color = LongToUInt32(counters.Other1FullColor),
                    black_and_white = LongToUInt32(counters.Other1BlackAndWhite),
                    single_color = LongToUInt32(counters.Other1SingleColor),
                },

                accounting_print_other2_counter = new AccountingColorModeCounter
                {
                    color = LongToUInt32(counters.Other2FullColor),
                    black_and_white = LongToUInt32(counters.Other2BlackAndWhite),
                    single_color = LongToUInt32(counters.Other2SingleColor),
                },

                accounting_print_banner1_counter = new AccountingColorModeCounter
                {
                    color = LongToUInt32(counters.Banner1FullColor),
                    black_and_white = LongToUInt32(counters.Banner1BlackAndWhite),
                    single_color = LongToUInt32(counters.Banner1SingleColor),
                },

                accounting_print_banner2_counter = new AccountingColorModeCounter
                {
                    color = LongToUInt32(counters.Banner2FullColor),
                    black_and_white = LongToUInt32(counters.Banner2BlackAndWhite),
                    single_color = LongToUInt32(counters.Banner2SingleColor),
                },

            };

            // Coverage counters split full-colour output into high, middle and low bands. The size
            // list here has no folio or legal entries, unlike the paper-size counters above.
            accountingCounter.AccountingColorCoverageCounter = new AccountingColorCoverageCounter()
            {
                full_color_copy = new AccountingColorCoverageCounterColor
                {
                    high = LongToUInt32(counters.CopierFullColorHigh),
                    middle = LongToUInt32(counters.CopierFullColorMiddle),
                    low = LongToUInt32(counters.CopierFullColorLow),
                },

                color_printer = new AccountingColorCoverageCounterColor
                {
                    high = LongToUInt32(counters.PrinterFullColorHigh),
                    middle = LongToUInt32(counters.PrinterFullColorMiddle),
                    low = LongToUInt32(counters.PrinterFullColorLow),
                },

                size_counter = new AccountingColorCoveragePaperSizeCounter
                {
                    accounting_print_a3_counter = new AccountingColorCoverageCounterColor
                    {
                        high = LongToUInt32(counters.A3FullColorHigh),
                        middle = LongToUInt32(counters.A3FullColorMiddle),
                        low = LongToUInt32(counters.A3FullColorLow),
                    },
                    accounting_print_b4_counter = new AccountingColorCoverageCounterColor
                    {
                        high = LongToUInt32(counters.B4FullColorHigh),
                        middle = LongToUInt32(counters.B4FullColorMiddle),
                        low = LongToUInt32(counters.B4FullColorLow),
                    },
                    accounting_print_a4_counter = new AccountingColorCoverageCounterColor
                    {
                        high = LongToUInt32(counters.A4FullColorHigh),
                        middle = LongToUInt32(counters.A4FullColorMiddle),
                        low = LongToUInt32(counters.A4FullColorLow),
                    },
                    accounting_print_b5_counter = new AccountingColorCoverageCounterColor
                    {
                        high = LongToUInt32(counters.B5FullColorHigh),
                        middle = LongToUInt32(counters.B5FullColorMiddle),
                        low = LongToUInt32(counters.B5FullColorLow),
                    },
                    accounting_print_a5_counter = new AccountingColorCoverageCounterColor
                    {
                        high = LongToUInt32(counters.A5FullColorHigh),
                        middle = LongToUInt32(counters.A5FullColorMiddle),
                        low = LongToUInt32(counters.A5FullColorLow),
                    },
                    accounting_print_ledger_counter = new AccountingColorCoverageCounterColor
                    {
                        high = LongToUInt32(counters.LedgerFullColorHigh),
                        middle = LongToUInt32(counters.LedgerFullColorMiddle),
                        low = LongToUInt32(counters.LedgerFullColorLow),
                    },
                    accounting_print_letter_counter = new AccountingColorCoverageCounterColor
                    {
                        high = LongToUInt32(counters.LetterFullColorHigh),
                        middle = LongToUInt32(counters.LetterFullColorMiddle),
                        low = LongToUInt32(counters.LetterFullColorLow),
                    },
                    accounting_print_statement_counter = new AccountingColorCoverageCounterColor
                    {
                        high = LongToUInt32(counters.StatementFullColorHigh),
                        middle = LongToUInt32(counters.StatementFullColorMiddle),
                        low = LongToUInt32(counters.StatementFullColorLow),
                    },
                    accounting_print_other1_counter = new AccountingColorCoverageCounterColor
                    {
                        high = LongToUInt32(counters.Other1FullColorHigh),
                        middle = LongToUInt32(counters.Other1FullColorMiddle),
                        low = LongToUInt32(counters.Other1FullColorLow),
                    },
                    accounting_print_other2_counter = new AccountingColorCoverageCounterColor
                    {
                        high = LongToUInt32(counters.Other2FullColorHigh),
                        middle = LongToUInt32(counters.Other2FullColorMiddle),
                        low = LongToUInt32(counters.Other2FullColorLow),
                    },
                    accounting_print_banner1_counter = new AccountingColorCoverageCounterColor
                    {
                        high = LongToUInt32(counters.Banner1FullColorHigh),
                        middle = LongToUInt32(counters.Banner1FullColorMiddle),
                        low = LongToUInt32(counters.Banner1FullColorLow),
                    },
                    accounting_print_banner2_counter = new AccountingColorCoverageCounterColor
                    {
                        high = LongToUInt32(counters.Banner2FullColorHigh),
                        middle = LongToUInt32(counters.Banner2FullColorMiddle),
                        low = LongToUInt32(counters.Banner2FullColorLow),
                    },
                }
            };

            // The accounting counters are attached before the life counter is built; both go into
            // the same details object.
            allCounterDetails.AccountingCounter = accountingCounter;

            // The life counter reuses TotalTotal and adds the full-colour total as its colour
            // counter.
            DeviceLifeCounter lifecounter = new DeviceLifeCounter()
            {
                counter = LongToUInt32(counters.TotalTotal),
                color_counter = LongToUInt32(counters.TotalFullColorResult),
            };
            // The life counter sits beside the accounting counters, not inside them, in the posted
            // details.
            allCounterDetails.DeviceLifeCounter = lifecounter;

            // The request wraps the details. Any overflow from LongToUInt32 has already thrown
            // before this point.
            return new PostCountersRequest() { AllCounterDetails = allCounterDetails };
        }
        #endregion

        #region Alert POST
        /// <summary>
        /// Builds the alert post; each alert is matched against the alert definition file, and the
        /// consumables may be null.
        /// </summary>
        private PostAlertRequest ConstructPostAlertModel(IEnumerable<CurrentDeviceAlert> alerts, string deviceId, DeviceConsumables deviceConsumables)
        {
            // The device id is set once on the details; individual alerts carry no device id of
            // their own.
            AlertDetails ad = new AlertDetails { DeviceId = deviceId };

            // The list is created before the loop, so an empty alert sequence posts an empty list
            // rather than null.
            ad.DetectedErrors = new List<AlertInformation>();
            // Priority is the 1-based position in the enumeration order of alerts, so the first
            // alert gets 1, the second 2, and so on; reordering the source changes the priorities.
            int i = 0;
            // The alert sequence is enumerated here and again when AcquiredTime is computed below,
            // so it has to yield the same items in the same order both times.
            foreach (var alert in alerts)
            {
                i++;
                // Each alert gets its own detail and MIB objects. Nothing is shared between
                // entries, so changing one entry does not affect another.
                AlertInformation ai = new AlertInformation();
                ai.AlertDetailInformation = new AlertDetailInformation();

                // Each call reloads the definition file, and an alert with no matching definition
                // makes the lookup throw.
                AlertStatusIdentifierCategory info = GetStatusIdentierInfo(alert);

                // The status identifier text comes from the definition file, not from the device
                // alert.
                ai.AlertDetailInformation.StatusIndentifier = info.StatusIdentifier;
                // The category number from the file is cast straight to AlertType, so the file
                // values have to match that enum's numbers.
                ai.AlertDetailInformation.AlertType = (AlertType)info.Category;
                // The code name is the string form of the alert code, while the MIB section below
                // carries the same code as an int.
                ai.AlertDetailInformation.AlertCodeName = alert.Code.ToString();
                ai.AlertDetailInformation.AlertDescription = alert.Description;
                ai.AlertDetailInformation.Priority = i;

                // Each entry's time is its own receive time in milliseconds, separate from the
                // single AcquiredTime of the whole post.
                ai.Time = DateTimeUtil.DateTimeToMilliSec(alert.ReceiveTime);

                ai.AlertMIBInformation = new AlertMIBInformation();
                // Code, group, severity and training level are sent as raw integer values. These
                // are the same values matched against the definition file for this alert.
                ai.AlertMIBInformation.AlertCode = (int)alert.Code;
                ai.AlertMIBInformation.AlertGroup = (int)alert.Group;
                ai.AlertMIBInformation.AlertGroupIndex = alert.GroupIndex;
                ai.AlertMIBInformation.AlertLocation = alert.Location;
                ai.AlertMIBInformation.AlertSeverityLevel = (int)alert.SeverityLevel;
                ai.AlertMIBInformation.AlertTrainingLevel = (int)alert.TrainingLevel;

                // Entries keep the enumeration order, which matches their priority numbers.
                ad.DetectedErrors.Add(ai);
            }

            // AcquiredTime takes the receive time of the first alert; with no alerts
            // FirstOrDefault yields default(DateTime), which is what gets converted.
            ad.AcquiredTime = DateTimeUtil.DateTimeToMilliSec((from p in alerts.ToList() select p.ReceiveTime).FirstOrDefault());
            // Cleared first so the toner section is omitted unless a black level exists.
            ad.CurrentTonerLevel = null;
            // Toner levels are included only when a black level exists; without it no colour level
            // is sent even if cyan, magenta or yellow are known.
            if (deviceConsumables != null && deviceConsumables.Black.HasValue)
            {
                // Only Black is set here; each colour below is filled in separately only when its
                // own level exists, so unknown colours keep their default value.
                ad.CurrentTonerLevel = new TonerLevel();
                ad.CurrentTonerLevel.Black = deviceConsumables.Black.Value;
            }

            // The non-null check on CurrentTonerLevel also guarantees deviceConsumables is not
            // null here, since CurrentTonerLevel is only created when it is.
            if (ad.CurrentTonerLevel != null && deviceConsumables.Cyan.HasValue)
            {
                // Colours are applied in the order cyan, yellow, magenta, which differs from the
                // consumables builder but has no effect on the values set.
                ad.CurrentTonerLevel.Cyan = deviceConsumables.Cyan.Value;
            }

            if (ad.CurrentTonerLevel != null && deviceConsumables.Yellow.HasValue)
            {
                ad.CurrentTonerLevel.Yellow = deviceConsumables.Yellow.Value;
            }

            if (ad.CurrentTonerLevel != null && deviceConsumables.Magenta.HasValue)
            {
                ad.CurrentTonerLevel.Magenta = deviceConsumables.Magenta.Value;
            }

            // The alert details are posted as one request holding all detected errors and the
            // optional toner levels.
            PostAlertRequest postAlert = new PostAlertRequest
            {
                AlertDetails = ad
            };

            return postAlert;
        }

        #endregion

        #region Device Proeprties

        /// <summary>
        /// Builds the device properties from the stored record, filling gaps with live values read
        /// through the controller; controller read failures are swallowed in the unit and network
        /// sections but not in the earlier reads.
        /// </summary>
        private DeviceRegistrationRequest ConstructDeviceRegsitrationPOSTModel(DeviceRegistrationModel data, List<OptionalFunction> optionFunctions, List<DeviceOptionUnit> deviceOptionUnits, List<HyPASApplication> hypasApps, IDeviceController controller)
        {
            // Stored record values are preferred where they exist. Controller reads fill the gaps
            // and supply fields that have no stored counterpart, such as equipment id, location,
            // language, time zone, unit lists and network settings.
            DeviceInfoForRegistration device = new DeviceInfoForRegistration();
            device.DeviceId = data.DeviceId;
            device.DeviceProperties = new DeviceProperties();
            // The vendor name is the stored brand as is, while the device type below depends only
            // on its upper-cased comparison.
            device.DeviceProperties.VendorName = data.BrandName;
            // Only the brand decides the device type; a brand other than "JALROVIK" in any casing
            // becomes NonJalrovikInk.
            if (data.BrandName.ToUpper() == "JALROVIK")
            {
                device.DeviceProperties.DeviceType = Enum.DeviceType.JalrovikInk;
            }
            else
            {
                device.DeviceProperties.DeviceType = Enum.DeviceType.NonJalrovikInk;
            }
            // The model name is sent as the product name and the base model name as the absolute
            // name.
            device.DeviceProperties.ProductName = new ProductName();
            device.DeviceProperties.ProductName.Name = data.ModelName;
            device.DeviceProperties.ProductName.AbsoluteName = data.BaseModelName;
            device.DeviceProperties.UniqueInformation = new UniqueInformation();
            // Serial number, MAC address and host name all come from the stored record, not from
            // the controller.
            device.DeviceProperties.UniqueInformation.SerialNumber = data.SerialNumber;
            device.DeviceProperties.UniqueInformation.MacAddress = data.MacAddress;
            device.DeviceProperties.UniqueInformation.HostName = data.HostName;
            // An empty stored asset number falls back to the value the device reports under
            // property 5013.
            if (string.IsNullOrEmpty(data.AssetNumber))
            {
                device.DeviceProperties.UniqueInformation.AssetNumber = controller.GetStringProperty(5013);
            }
            else
            {
                device.DeviceProperties.UniqueInformation.AssetNumber = data.AssetNumber;
            }
            // The description also comes from the stored record, with no controller fallback.
            device.DeviceProperties.UniqueInformation.Description = data.Desciption;
            // The PnP id is always sent as an empty string, never null.
            device.DeviceProperties.UniqueInformation.PnpId = string.Empty;
            // Equipment id and location are always read live from properties 5040 and 5002. A null
            // from the controller is sent as null.
            device.DeviceProperties.UniqueInformation.EquipmentId = controller.GetStringProperty(5040);
            device.DeviceProperties.UniqueInformation.Location = controller.GetStringProperty(5002);
            // The capability object is always created, even when none of its flags below can be
            // set.
            device.DeviceProperties.DeviceCapability = new DeviceCapability();
            // A null SupportDuplex leaves DuplexSupport unset instead of Off; the same holds for
            // colour support below.
            if (data.SupportDuplex != null && data.SupportDuplex.Value)
            {
                device.DeviceProperties.DeviceCapability.DuplexSupport = OnOffType.On;
            }
            else if (data.SupportDuplex != null && !data.SupportDuplex.Value)
            {
                device.DeviceProperties.DeviceCapability.DuplexSupport = OnOffType.Off;
            }

            if (data.SupportColorMono != null && data.SupportColorMono.Value)
            {
                device.DeviceProperties.DeviceCapability.ColorSupport = OnOffType.On;
            }
            else if (data.SupportColorMono != null && !data.SupportColorMono.Value)
            {
                device.DeviceProperties.DeviceCapability.ColorSupport = OnOffType.Off;
            }

            // TdrsDevice is always sent as null.
            device.DeviceProperties.DeviceCapability.TdrsDevice = null;

            if (data.PrintSpeed != null)
            {
                // A stored print speed wins over the device value, so the controller is read only
                // when nothing is stored.
                device.DeviceProperties.DeviceCapability.PrintSpeedBW = data.PrintSpeed.Value;
            }
            else
            {
                // With no stored print speed, the device value is read and Value is taken
                // directly, so a null from the controller throws here.
                device.DeviceProperties.DeviceCapability.PrintSpeedBW = controller.GetIntegerProperty(5005).Value;
            }
            //firmware Versions
            device.DeviceProperties.VersionInformation = new List<VersionInformation>();
            // Each firmware version is added only when non-empty, in the fixed order of these
            // blocks. A device with no stored firmware sends an empty list.
            if (!string.IsNullOrEmpty(data.SystemFirmware))
            { //system
                VersionInformation versionInformation = new VersionInformation();
                versionInformation.VersionInformationType = VersionInformationType.SystemCommon;
                versionInformation.Version = data.SystemFirmware;
                device.DeviceProperties.VersionInformation.Add(versionInformation);
            }

            if (!string.IsNullOrEmpty(data.ScannerFirmware))
            {
                // Scanner
                VersionInformation sVersionInformation = new VersionInformation();
                // The scanner firmware is tagged with the Debug version type.
                sVersionInformation.VersionInformationType = VersionInformationType.Debug;
                sVersionInformation.Version = data.ScannerFirmware;
                device.DeviceProperties.VersionInformation.Add(sVersionInformation);
            }

            // Fax firmware for port 1 and port 2 are separate entries with their own types, so a
            // device may send one, both or neither.
            if (!string.IsNullOrEmpty(data.FaxFirmwarePort1))
            {
                // FAX  port1
                VersionInformation ffVersionInformation = new VersionInformation();
                ffVersionInformation.VersionInformationType = VersionInformationType.FaxSystemPort1;
                ffVersionInformation.Version = data.FaxFirmwarePort1;
                device.DeviceProperties.VersionInformation.Add(ffVersionInformation);
            }

            if (!string.IsNullOrEmpty(data.FaxFirmwarePort2))
            {
                // FAX  port2
                VersionInformation ffVersionInformation = new VersionInformation();
                ffVersionInformation.VersionInformationType = VersionInformationType.FaxSystemPort2;
                ffVersionInformation.Version = data.FaxFirmwarePort2;
                device.DeviceProperties.VersionInformation.Add(ffVersionInformation);
            }

            // The panel firmware is tagged with PanelCommon.
            if (!string.IsNullOrEmpty(data.PanelFirmware))
            {
                // Panel
                VersionInformation pVersionInformation = new VersionInformation();
                pVersionInformation.VersionInformationType = VersionInformationType.PanelCommon;
                pVersionInformation.Version = data.PanelFirmware;
                device.DeviceProperties.VersionInformation.Add(pVersionInformation);
            }

            // Network controller
            if (!string.IsNullOrEmpty(data.NicFirmware))
            {
                VersionInformation nVersionInformation = new VersionInformation();
                nVersionInformation.VersionInformationType = VersionInformationType.NetworkControllerCommon;
                nVersionInformation.Version = data.NicFirmware;
                device.DeviceProperties.VersionInformation.Add(nVersionInformation);
            }

            // Browser
            if (!string.IsNullOrEmpty(data.BrowserFirmware))
            {
                VersionInformation bVersionInformation = new VersionInformation();
                bVersionInformation.VersionInformationType = VersionInformationType.WebPageCommon;
                bVersionInformation.Version = data.BrowserFirmware;
                device.DeviceProperties.VersionInformation.Add(bVersionInformation);
            }

            // Engine
            if (!string.IsNullOrEmpty(data.EngineFirmware))
            {
                VersionInformation version = new VersionInformation();
                // The engine firmware is sent under IOSSYSTEM1.
                version.VersionInformationType = VersionInformationType.IOSSYSTEM1;
                version.Version = data.EngineFirmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.EnhancementPackage))
            {
                VersionInformation version=  new VersionInformation();
                version.VersionInformationType = VersionInformationType.EnhancementPackage;
                version.Version = data.EnhancementPackage;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.ColorFirmware1))
            {
                VersionInformation version=  new VersionInformation();
                // ColorMatchTable1 is also used further down for ColorTable1ForCopyFirmware, so
                // the list can hold two entries with this type and different versions. The same
                // holds for ColorMatchTable2.
                version.VersionInformationType = VersionInformationType.ColorMatchTable1;
                version.Version = data.ColorFirmware1;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.ColorFirmware2))
            {
                VersionInformation version=  new VersionInformation();
                version.VersionInformationType = VersionInformationType.ColorMatchTable2;
                version.Version = data.ColorFirmware2;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.FaxSystemFirmware))
            {
                VersionInformation version = new VersionInformation();
                // Stored fax system firmware gets its own type, separate from the two fax port
                // entries above.
                version.VersionInformationType = VersionInformationType.FaxSystemFirmware;
                version.Version = data.FaxSystemFirmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.MotorFirmware))
            {
                VersionInformation version=  new VersionInformation();
                version.VersionInformationType = VersionInformationType.MotorMechanism2;
                version.Version = data.MotorFirmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.HighVoltFirmware))
            {
                VersionInformation version=  new VersionInformation();
                version.VersionInformationType = VersionInformationType.HighVoltageCharge;
                version.Version = data.HighVoltFirmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.Mailbox3000Firmware))
            {
                VersionInformation version=  new VersionInformation();
                version.VersionInformationType = VersionInformationType.Mailbox3000Com;
                version.Version = data.Mailbox3000Firmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.Finisher1000Firmware))
            {
                VersionInformation version=  new VersionInformation();
                // Finisher1000Firmware is sent under PostFinisher500Firmware.
                version.VersionInformationType = VersionInformationType.PostFinisher500Firmware;
                version.Version = data.Finisher1000Firmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.Finisher3000MainframeFirmware))
            {
                VersionInformation version=  new VersionInformation();
                version.VersionInformationType = VersionInformationType.PostFinisher3000Firmware;
                version.Version = data.Finisher3000MainframeFirmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.Feeder3000Firmware))
            {
                VersionInformation version=  new VersionInformation();
                // Feeder3000Firmware is sent under FeederDF4260Firmware.
                version.VersionInformationType = VersionInformationType.FeederDF4260Firmware;
                version.Version = data.Feeder3000Firmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.SleepFirmware))
            {
                VersionInformation version=  new VersionInformation();
                version.VersionInformationType = VersionInformationType.SleepCommon;
                version.Version = data.SleepFirmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.PanelOptionalLanguageFirmware))
            {
                VersionInformation version=  new VersionInformation();
                version.VersionInformationType = VersionInformationType.PaneOptionalLanguageCom;
                version.Version = data.PanelOptionalLanguageFirmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.OptionalLanguagesFirmware))
            {
                VersionInformation version=  new VersionInformation();
                version.VersionInformationType = VersionInformationType.OptionalLanguagesFirmware;
                version.Version = data.OptionalLanguagesFirmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.PanelDictionaryFirmware))
            {
                VersionInformation version=  new VersionInformation();
                version.VersionInformationType = VersionInformationType.PanelDictionaryCommon;
                version.Version = data.PanelDictionaryFirmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.Feeder500Firmware))
            {
                VersionInformation version = new VersionInformation();
                // Feeder500Firmware is sent under PostFinisher300Firmware.
                version.VersionInformationType = VersionInformationType.PostFinisher300Firmware;
                version.Version = data.Feeder500Firmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.Finisher300InnerFirmware))
            {
                VersionInformation version=  new VersionInformation();
                version.VersionInformationType = VersionInformationType.PostFinisherInnerSorterFirmware;
                version.Version = data.Finisher300InnerFirmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.Finisher3000MiddleFirmware))
            {
                VersionInformation version=  new VersionInformation();
                version.VersionInformationType = VersionInformationType.PostFinisherStapleFirmware;
                version.Version = data.Finisher3000MiddleFirmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.ColorTable1ForCopyFirmware))
            {
                VersionInformation version=  new VersionInformation();
                // Second use of ColorMatchTable1. Consumers that key versions by type see two
                // values when both color firmware fields are stored.
                version.VersionInformationType = VersionInformationType.ColorMatchTable1;
                version.Version = data.ColorTable1ForCopyFirmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.ColorTable2ForCopyFirmware))
            {
                VersionInformation version=  new VersionInformation();
                version.VersionInformationType = VersionInformationType.ColorMatchTable2;
                version.Version = data.ColorTable2ForCopyFirmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.DocumentProcessorFirmware))
            {
                VersionInformation version=  new VersionInformation();
                // The document processor firmware is tagged DocPrcsrHomeCom.
                version.VersionInformationType = VersionInformationType.DocPrcsrHomeCom;
                version.Version = data.DocumentProcessorFirmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.Feeder500ExFirmware))
            {
                VersionInformation version=  new VersionInformation();
                version.VersionInformationType = VersionInformationType.PaperFeeder500Com;
                version.Version = data.Feeder500ExFirmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.OCRFirmware))
            {
                VersionInformation version=  new VersionInformation();
                version.VersionInformationType = VersionInformationType.OCRCommon;
                version.Version = data.OCRFirmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.ECMFirmware))
            {
                VersionInformation version=  new VersionInformation();
                version.VersionInformationType = VersionInformationType.ECMCom;
                version.Version = data.ECMFirmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.OptionalCassette2Firmware))
            {
                VersionInformation version=  new VersionInformation();
                // The optional cassette firmwares 2, 3 and 4 each get their own CTL type and are
                // added independently.
                version.VersionInformationType = VersionInformationType.OptionalCassette2CTLCom;
                version.Version = data.OptionalCassette2Firmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.OptionalCassette3Firmware))
            {
                VersionInformation version=  new VersionInformation();
                version.VersionInformationType = VersionInformationType.OptionalCassette3CTLCom;
                version.Version = data.OptionalCassette3Firmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }

            if (!string.IsNullOrEmpty(data.OptionalCassette4Firmware))
            {
                VersionInformation version=  new VersionInformation();
                version.VersionInformationType = VersionInformationType.OptionalCassette4CTLCom;
                version.Version = data.OptionalCassette4Firmware;
                device.DeviceProperties.VersionInformation.Add(version);
            }
            
            // Read live on every build; no stored language is consulted.
            string language = controller.GetStringProperty(5035);
            // An empty language or one missing from languageDict falls back to English; lookups
            // are case-sensitive, so "english" also falls back.
            if (string.IsNullOrEmpty(language))
            {
                device.DeviceProperties.DisplayLanguage = DisplayLanguage.English;
            }
            else
            {
                if (!languageDict.ContainsKey(language))
                {
                    device.DeviceProperties.DisplayLanguage = DisplayLanguage.English;
                }
                else
                {
                    // Only reached when the key exists, so the indexer cannot throw here.
                    device.DeviceProperties.DisplayLanguage = languageDict[language];
                }
            }

            // The device's own time-zone value is used as is; only when it is missing is the
            // host's offset used.
            int? timeZone = controller.GetIntegerProperty(5064);
            if (timeZone != null)
            {
                // A device value of 0 is kept as 0 and does not fall back to the host offset,
                // because only null triggers the fallback.
                device.DeviceProperties.TimeZone = timeZone.Value;
            }
            else
            {
                // The offset is taken for the current UTC instant, so daylight saving in effect on
                // the host at build time changes the result.
                TimeSpan ts = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow);
                // The host offset is turned into an hours-and-minutes number by dropping the colon
                // and seconds: +05:30 gives "05:30:00", then "0530", then 530; -08:00 gives
                // "-08:00:00", then "-0800", then -800.
                string[] strTs = ts.ToString().Split(':');
                // With a UTC host the text is "00:00:00", giving "0000" and 0; at -03:30 it is
                // "-03:30:00", giving "-0330" and -330.
                device.DeviceProperties.TimeZone = Convert.ToInt32(strTs[0] + strTs[1]);
            }

            #region  MediaInputInformation

            //MediaInputInformation
            ArrayList inputUnitNames = null;
            // Both input lists start null and stay null unless their reads below succeed and
            // return a result.
            ArrayList inputAbsoluteNames = null;

            // added the checking if either to input unit property is null, skip processing the unit configuration.
            try
            {

                // A failing or null read leaves the list null, which turns off the whole unit
                // configuration below instead of failing registration.
                RequestResult inputUnitNamesResult = (RequestResult)controller.GetProperty(5422);
                // The result is cast to RequestResult first, so a result of another type throws
                // inside the try and leaves the list null.
                if (inputUnitNamesResult != null)
                {
                    inputUnitNames = inputUnitNamesResult.VectorValue;
                }
            }
            catch (Exception)
            {

            }

            // added the checking if either to input unit property is null, skip processing the unit configuration.
            try
            {
                // Property 5400 supplies the absolute names that are paired by position with the
                // names from 5422.
                RequestResult inputAbsoluteNamesResult = (RequestResult)controller.GetProperty(5400);
                if (inputAbsoluteNamesResult != null)
                {
                    inputAbsoluteNames = inputAbsoluteNamesResult.VectorValue;
                }
            }
            catch (Exception)
            {

            }

            bool isValidInputUnitValue;
            // Input units are usable only when both lists exist and have equal length, because
            // names and absolute names are paired by position.
            if (inputUnitNames == null || inputAbsoluteNames == null)
            {
                isValidInputUnitValue = false;
            }
            else if (inputUnitNames.Count != inputAbsoluteNames.Count)
            {
                isValidInputUnitValue = false;
            }
            else
            {
                isValidInputUnitValue = true;
            }

            // Output lists are optional: either may stay null without blocking the unit
            // configuration.
            ArrayList outputUnitNames = null;
            ArrayList outputAbsoluteNames = null;

            // added the checking if either to output unit property is null, skip processing the unit configuration.
            try
            {
                // Output unit lists are read the same way, but a problem with them only skips the
                // output section, not the whole unit configuration.
                RequestResult outputUnitNamesResult = (RequestResult)controller.GetProperty(5457);
                if (outputUnitNamesResult != null)
                {
                    outputUnitNames = outputUnitNamesResult.VectorValue;
                }
            }
            catch (Exception)
            {

            }

            // added the checking if either to output unit property is null, skip processing the unit configuration.
            try
            {
                // Property 5450 supplies the output absolute names paired by position with the
                // names from 5457.
                RequestResult outputAbsoluteNamesResult = (RequestResult)controller.GetProperty(5450);
                if (outputAbsoluteNamesResult != null)
                {
                    outputAbsoluteNames = outputAbsoluteNamesResult.VectorValue;
                }
            }
            catch (Exception)
            {

            }

            #endregion

            // Unit configuration is sent only when at least one toner container is named and the
            // input lists are valid; otherwise it stays null.
            if ((data.TonerContainerBlack != null || data.TonerContainerCyan != null || data.TonerContainerMagenta != null || data.TonerContaineYellow != null || data.TonerContainerWaste != null)
                && isValidInputUnitValue)
            {
                //Unit configuration
                device.DeviceProperties.UnitConfiguration = new UnitConfiguration();
                //TonerInformation
                if (data.TonerContainerBlack != null || data.TonerContainerCyan != null || data.TonerContainerMagenta != null || data.TonerContaineYellow != null || data.TonerContainerWaste != null)
                {
                    // The outer test already required a named container, so this list is always
                    // created once the block is entered.
                    device.DeviceProperties.UnitConfiguration.TonerInformation = new List<TonerConfiguration>();
                    // Containers are checked only for null, unlike the consumables post, so an
                    // empty name still creates an entry. The order here is black, magenta, cyan,
                    // yellow, waste.
                    if (data.TonerContainerBlack != null)
                    {
                        TonerConfiguration tcBlack = new TonerConfiguration();
                        tcBlack.TonerType = Enum.TonerType.Black;
                        tcBlack.Name = data.TonerContainerBlack;
                        device.DeviceProperties.UnitConfiguration.TonerInformation.Add(tcBlack);
                    }

                    if (data.TonerContainerMagenta != null)
                    {
                        TonerConfiguration tcMagenta = new TonerConfiguration();
                        tcMagenta.TonerType = Enum.TonerType.Magenta;
                        tcMagenta.Name = data.TonerContainerMagenta;
                        device.DeviceProperties.UnitConfiguration.TonerInformation.Add(tcMagenta);
                    }

                    if (data.TonerContainerCyan != null)
                    {
                        TonerConfiguration tcCyan = new TonerConfiguration();
                        tcCyan.TonerType = Enum.TonerType.Cyan;
                        tcCyan.Name = data.TonerContainerCyan;
                        device.DeviceProperties.UnitConfiguration.TonerInformation.Add(tcCyan);
                    }

                    if (data.TonerContaineYellow != null)
                    {
                        TonerConfiguration tcYellow = new TonerConfiguration();
                        tcYellow.TonerType = Enum.TonerType.Yellow;
                        tcYellow.Name = data.TonerContaineYellow;
                        device.DeviceProperties.UnitConfiguration.TonerInformation.Add(tcYellow);
                    }

                    if (data.TonerContainerWaste != null)
                    {
                        TonerConfiguration tcWaste = new TonerConfiguration();
                        tcWaste.TonerType = Enum.TonerType.Waste;
                        tcWaste.Name = data.TonerContainerWaste;
                        device.DeviceProperties.UnitConfiguration.TonerInformation.Add(tcWaste);
                    }
                }

                #region OutputOptionInformation

                // OutputOptionInformation
                // added null checking condition
                if (outputUnitNames != null && outputAbsoluteNames != null)
                {
                    // Unequal counts leave OutputOptionInformation null while the rest of the unit
                    // configuration is still sent.
                    if (outputUnitNames.Count == outputAbsoluteNames.Count)
                    {
                        device.DeviceProperties.UnitConfiguration.OutputOptionInformation = new List<OutputOptionInformation>();
                        // When both brand and OEM brand are "JALROVIK", absolute names are taken
                        // from the device as they are; any other OEM brand goes through the
                        // code-to-name lookup below.
                        if (data.BrandName.ToUpper() == "JALROVIK"
                            && data.OemBrandName.ToUpper() == "JALROVIK")
                        {
                            // The foreach casts each element to string, so a non-string element
                            // throws an InvalidCastException, and no catch surrounds this loop.
                            foreach (string outputUnitName in outputUnitNames)
                            {
                                OutputOptionInformation outputOptionInformation = new OutputOptionInformation();
                                outputOptionInformation.Name = outputUnitName;
                                // The absolute name is found by the position of the name within
                                // the list, so each name is paired with the entry at its first
                                // occurrence.
                                int idx = outputUnitNames.IndexOf(outputUnitName);
                                // With names ["A","B","A"] and absolute names ["x","y","z"], both
                                // "A" entries get "x", because IndexOf returns the first position.
                                outputOptionInformation.AbsoluteName = outputAbsoluteNames[idx].ToString();
                                device.DeviceProperties.UnitConfiguration.OutputOptionInformation.Add(outputOptionInformation);
                            }
                        }
                        else
                        {
                            // OEM devices report unit codes that are mapped to names by a separate dictionary
                            ArrayList fiAbsoluteOutputNames = null;
                            // These lists hold the code-to-name table read from the device. Either
                            // may stay null when its read fails or returns null.
                            ArrayList fiOutputUnitNames = null;
                            RequestResult fioriALBANY_COM_IF_A_ARRAY_CODEResult = null;
                            try
                            {
                                // Property 6001 gives the list of codes and 6000 the names at the
                                // same positions; either read may fail and leaves its list null.
                                fioriALBANY_COM_IF_A_ARRAY_CODEResult = (RequestResult)controller.GetProperty(6001);
                                if (fioriALBANY_COM_IF_A_ARRAY_CODEResult != null)
                                {
                                    fiOutputUnitNames = fioriALBANY_COM_IF_A_ARRAY_CODEResult.VectorValue;
                                }
                            }
                            catch (Exception)
                            {

                            }

                            RequestResult fioriALBANY_COM_IF_A_ARRAY_NAMEResult = null;
                            try
                            {
                                fioriALBANY_COM_IF_A_ARRAY_NAMEResult = (RequestResult)controller.GetProperty(6000);
                                if (fioriALBANY_COM_IF_A_ARRAY_NAMEResult != null)
                                {
                                    fiAbsoluteOutputNames = fioriALBANY_COM_IF_A_ARRAY_NAMEResult.VectorValue;
                                }
                            }
                            catch (Exception)
                            {

                            }

                            // Each output name is paired with its absolute value by position, as
                            // in the other branch, before any code lookup.
                            foreach (string outputUnitName in outputUnitNames)
                            {
                                OutputOptionInformation outputOptionInformation = new OutputOptionInformation();
                                outputOptionInformation.Name = outputUnitName;
                                int idx = outputUnitNames.IndexOf(outputUnitName);

                                // The raw absolute value here is the code that the lookup below
                                // tries to translate.
                                string OutputOption = outputAbsoluteNames[idx].ToString();

                                // A code found in the code list is replaced by the name at the
                                // same position; an unknown code, or no code list, keeps the raw
                                // value.
                                if (fiOutputUnitNames != null)
                                {
                                    // Contains uses the elements' own equality, so the code
                                    // matches only when an element of the code list equals this
                                    // string.
                                    if (fiOutputUnitNames.Contains(OutputOption))
                                    {
                                        int fiIdx = fiOutputUnitNames.IndexOf(OutputOption);
                                        // The name is taken at the code's first position in the
                                        // code list, so duplicate codes always resolve to the
                                        // first name.
                                        outputOptionInformation.AbsoluteName = fiAbsoluteOutputNames[fiIdx].ToString();
                                    }
                                    else
                                    {
                                        outputOptionInformation.AbsoluteName = OutputOption;
                                    }
                                }
                                else
                                {
                                    outputOptionInformation.AbsoluteName = OutputOption;
                                }

                                device.DeviceProperties.UnitConfiguration.OutputOptionInformation.Add(outputOptionInformation);
                            }
                        }
                    }
                }

                #endregion

                #region MediaInputInformation

                //MediaInputInformation
                if (inputUnitNames != null && inputAbsoluteNames != null)
                {
                    if (inputUnitNames.Count == inputAbsoluteNames.Count)
                    {
                        // Created only when both input lists exist and have equal counts. These
                        // conditions already hold here because isValidInputUnitValue was required
                        // to enter the block.
                        device.DeviceProperties.UnitConfiguration.InputInformation = new List<InputInformation>();
                        if (data.BrandName.ToUpper() == "JALROVIK"
                             && data.OemBrandName.ToUpper() == "JALROVIK")
                        {
                            // The same first-position pairing as the output loop applies, so
                            // repeated input names share the absolute name of their first
                            // occurrence.
                            foreach (string inputUnitName in inputUnitNames)
                            {
                                InputInformation inputInformation = new InputInformation();
                                inputInformation.Name = inputUnitName;
                                int idx = inputUnitNames.IndexOf(inputUnitName);
                                inputInformation.AbsoluteName = inputAbsoluteNames[idx].ToString();
                                device.DeviceProperties.UnitConfiguration.InputInformation.Add(inputInformation);
                            }
                        }
                        else
                        {
                            // OEM devices report unit codes that are mapped to names by a separate dictionary
                            ArrayList fiAbsoluteInputNames = null;
                            // Read independently of the output section, so a failure there does
                            // not stop the input names from being translated.
                            ArrayList fiInputUnitNames = null;
                            RequestResult fioriALBANY_COM_IF_A_ARRAY_CODEResult = null;
                            try
                            {
                                // The same pair of code and name lists is read again here for the
                                // input units, so the input section does not depend on the output
                                // section.
                                fioriALBANY_COM_IF_A_ARRAY_CODEResult = (RequestResult)controller.GetProperty(6001);
                                if (fioriALBANY_COM_IF_A_ARRAY_CODEResult != null)
                                {
                                    fiInputUnitNames = fioriALBANY_COM_IF_A_ARRAY_CODEResult.VectorValue;
                                }
                            }
                            catch (Exception)
                            {

                            }

                            RequestResult fioriALBANY_COM_IF_A_ARRAY_NAMEResult = null;
                            try
                            {
                                fioriALBANY_COM_IF_A_ARRAY_NAMEResult = (RequestResult)controller.GetProperty(6000);
                                if (fioriALBANY_COM_IF_A_ARRAY_NAMEResult != null)
                                {
                                    fiAbsoluteInputNames = fioriALBANY_COM_IF_A_ARRAY_NAMEResult.VectorValue;
                                }
                            }
                            catch (Exception)
                            {

                            }

                            // Input entries follow the order of the names list, with each code
                            // translated through the table when possible.
                            foreach (string inputUnitName in inputUnitNames)
                            {
                                InputInformation inputInformation = new InputInformation();
                                inputInformation.Name = inputUnitName;
                                int idx = inputUnitNames.IndexOf(inputUnitName);

                                string inputOption = inputAbsoluteNames[idx].ToString();

                                if (fiInputUnitNames != null)
                                {
                                    // An input code missing from the table, or a table that could
                                    // not be read, leaves the raw value as the absolute name.
                                    if (fiInputUnitNames.Contains(inputOption))
                                    {
                                        int fiIdx = fiInputUnitNames.IndexOf(inputOption);
                                        inputInformation.AbsoluteName = fiAbsoluteInputNames[fiIdx].ToString();
                                    }
                                    else
                                    {
                                        inputInformation.AbsoluteName = inputOption;
                                    }
                                }
                                else
                                {
                                    inputInformation.AbsoluteName = inputOption;
                                }

                                device.DeviceProperties.UnitConfiguration.InputInformation.Add(inputInformation);
                            }
                        }
                    }
                }

                #endregion

                #region ScannerInformation

                //ScannerInformation:Document Processor or Table
                device.DeviceProperties.UnitConfiguration.ScannerInformation = new List<ScannerInformation>();
                // Exactly one scanner entry is added: either the document processor or the table.
                ScannerInformation scannerFeeder = new ScannerInformation();

                // Convert.ToString turns a null flag into an empty string, so a missing flag
                // selects "Table" instead of throwing.
                string flag = controller.GetStringProperty(5043);

                if (Convert.ToString((object)flag).ToLower() == "yes")
                {
                    scannerFeeder.Name = "Document Processor";
                    // Property 5051 is read only when the flag says yes.
                    scannerFeeder.AbsoluteName = controller.GetStringProperty(5051);
                    // An empty name from the device falls back to "Document Processor", so the
                    // entry always has an absolute name.
                    if (string.IsNullOrEmpty(scannerFeeder.AbsoluteName))
                    {
                        scannerFeeder.AbsoluteName = "Document Processor";
                    }
                    device.DeviceProperties.UnitConfiguration.ScannerInformation.Add(scannerFeeder);
                }
                else
                {
                    scannerFeeder.Name = "Table";
                    scannerFeeder.AbsoluteName = "Table";
                    device.DeviceProperties.UnitConfiguration.ScannerInformation.Add(scannerFeeder);
                }
                #endregion

                // A null or empty option function list leaves FunctionalityInformation null unless
                // applications add it below.
                if (optionFunctions != null)
                {
                    if (optionFunctions.Count > 0)
                    {
                        device.DeviceProperties.UnitConfiguration.FunctionalityInformation = new List<FunctionalityInformation>();
                        // All option kits go into this single FunctionalityInformation entry, in
                        // the order of the stored list.
                        FunctionalityInformation optionFunc = new FunctionalityInformation();
                        optionFunc.OptionKitInformation = new List<OptionKitInformation>();
                        foreach (OptionalFunction function in optionFunctions)
                        {
                            OptionKitInformation kit = new OptionKitInformation();
                            // The indexer throws KeyNotFoundException for an optional function
                            // type not in optionFunctTypeDict.
                            kit.OptionKitType = optionFunctTypeDict[function.Type];
                            // A status other than Available or Unavailable leaves the kit status
                            // at its default.
                            if (function.Status == StatusType.Available)
                            {
                                kit.OptionKitStatusType = OptionKitStatusType.StatusOn;
                            }
                            else if (function.Status == StatusType.Unavailable)
                            {
                                kit.OptionKitStatusType = OptionKitStatusType.StatusOff;
                            }
                            optionFunc.OptionKitInformation.Add(kit);
                        }
                        device.DeviceProperties.UnitConfiguration.FunctionalityInformation.Add(optionFunc);
                    }
                }

                // Applications are added only inside the unit configuration block, so a device
                // without valid input units or named containers sends none.
                if (hypasApps != null)
                {
                    if (hypasApps.Count > 0)
                    {
                        // Option kits and applications go into separate FunctionalityInformation
                        // entries in the same list; the list is created here only when there were
                        // no option kits.
                        if (device.DeviceProperties.UnitConfiguration.FunctionalityInformation == null)
                        {
                            device.DeviceProperties.UnitConfiguration.FunctionalityInformation = new List<FunctionalityInformation>();
                        }
                        // All applications go into one entry of their own, after the option kit
                        // entry when one exists.
                        FunctionalityInformation apps = new FunctionalityInformation();
                        apps.HYPASApplicationInformation = new List<HYPASApplicationInformation>();
                        foreach (HyPASApplication hyPASApp in hypasApps)
                        {
                            HYPASApplicationInformation app = new HYPASApplicationInformation();
                            app.Name = hyPASApp.Name;
                            // The stored application id is sent as the application number, and the
                            // version is copied unchanged.
                            app.ApplicationNumber = hyPASApp.Id;
                            // As with option kits, an application status other than Available or
                            // Unavailable leaves Status at its default.
                            if (hyPASApp.Status == HyPASStatus.Available)
                            {
                                app.Status = ApplicationStatusType.On;
                            }
                            else if (hyPASApp.Status == HyPASStatus.Unavailable)
                            {
                                app.Status = ApplicationStatusType.Off;
                            }
                            app.Version = hyPASApp.Version;
                            apps.HYPASApplicationInformation.Add(app);
                        }
                        device.DeviceProperties.UnitConfiguration.FunctionalityInformation.Add(apps);
                    }
                }
            }

            // Network information of the device
            device.DeviceProperties.NetworkInformation = new List<NetworkInformation>();
            // A single NetworkInformation is built, and it is added to the list only when its
            // ether mode was set.
            NetworkInformation networkInfo = new NetworkInformation();

            try
            {
                // An empty or unknown ethernet mode falls back to Auto, so EtherMode is set
                // whenever this read does not throw.
                string ethernetModeStr = controller.GetStringProperty(10002);
                if (string.IsNullOrEmpty(ethernetModeStr))
                {
                    networkInfo.EtherMode = EtherModeType.Auto;
                }
                else
                {
                    if (!etherModeDict.ContainsKey(ethernetModeStr))
                    {
                        networkInfo.EtherMode = EtherModeType.Auto;
                    }
                    else
                    {
                        networkInfo.EtherMode = etherModeDict[ethernetModeStr];
                    }
                }
                // This host name is read live, separate from the stored host name sent in
                // UniqueInformation.
                networkInfo.HostName = controller.GetStringProperty(10003);

                networkInfo.IPV4 = new IPV4();
                // Always set it to true, which address is valid for enabling the IPV4 protocol
                networkInfo.IPV4.Protocol = OnOffType.On;

                // Property 10004 is read after the protocol is set to On, so a failing read here
                // still leaves Protocol On and EtherMode set.
                string dhcp = controller.GetStringProperty(10004);

                // An empty DHCP value counts as Off; only "on" in any casing counts as On. The
                // auto IP, IPv6 and RA flags below follow the same rule.
                if (string.IsNullOrEmpty(dhcp))
                {
                    networkInfo.IPV4.DHCP = OnOffType.Off;
                }
                else
                {
                    if (dhcp.ToLower() == "on")
                    {
                        networkInfo.IPV4.DHCP = OnOffType.On;
                    }
                    else
                    {
                        networkInfo.IPV4.DHCP = OnOffType.Off;
                    }

                }

                // The auto IP flag is read from property 10017 and follows the same "on" rule as
                // DHCP.
                string autoIPFlag = controller.GetStringProperty(10017);
                if (string.IsNullOrEmpty(autoIPFlag))
                {
                    networkInfo.IPV4.AutoIp = OnOffType.Off;
                }
                else
                {
                    if (autoIPFlag.ToLower() == "on")
                    {
                        networkInfo.IPV4.AutoIp = OnOffType.On;
                    }
                    else
                    {
                        networkInfo.IPV4.AutoIp = OnOffType.Off;
                    }
                }

                // Address, mask, gateway, domain and primary DNS are copied as read, with no
                // format checks.
                networkInfo.IPV4.IPAddress = controller.GetStringProperty(10007);
                networkInfo.IPV4.SubNetMask = controller.GetStringProperty(10008);
                networkInfo.IPV4.DefaultGateway = controller.GetStringProperty(10009);
                networkInfo.IPV4.DomainName = controller.GetStringProperty(10010);
                networkInfo.IPV4.PrimaryDNSServer = controller.GetStringProperty(10012);
                // An exception anywhere in this block keeps whatever IPv4 fields were already set
                // and moves on to IPv6.
                networkInfo.IPV4.SecondaryDNSServer = controller.GetStringProperty(10013);
            }
            catch (Exception)
            {

            }

            try
            {
                // Created before any read, so a first read that throws still leaves an empty IPv6
                // object on the network information.
                networkInfo.IPV6 = new IPV6();

                // Property 10021 decides the IPv6 protocol flag, with "on" in any casing meaning
                // On.
                string ip6Status = controller.GetStringProperty(10021);
                if (string.IsNullOrEmpty(ip6Status))
                {
                    // Set to Off if this property is removed
                    networkInfo.IPV6.Protocol = OnOffType.Off;
                }
                else
                {
                    if (ip6Status.ToLower() == "on")
                    {
                        networkInfo.IPV6.Protocol = OnOffType.On;
                    }
                    else
                    {
                        networkInfo.IPV6.Protocol = OnOffType.Off;
                    }
                }


                // Property 10022 sets the RA flag by the same rule.
                string ra = controller.GetStringProperty(10022);
                if (string.IsNullOrEmpty(ra))
                {
                    networkInfo.IPV6.RA = OnOffType.Off;
                }
                else
                {
                    if (ra.ToLower() == "on")
                    {
                        networkInfo.IPV6.RA = OnOffType.On;
                    }
                    else
                    {
                        networkInfo.IPV6.RA = OnOffType.Off;
                    }
                }

                // The value read from 10023 sets the IPv6 DHCP flag, following the same "on" rule.
                string autoIP = controller.GetStringProperty(10023);
                if (string.IsNullOrEmpty(autoIP))
                {
                    networkInfo.IPV6.DHCP = OnOffType.Off;

                }
                else
                {
                    if (autoIP.ToLower() == "on")
                    {
                        networkInfo.IPV6.DHCP = OnOffType.On;
                    }
                    else
                    {
                        networkInfo.IPV6.DHCP = OnOffType.Off;
                    }
                }

                // The manual address is copied as read. Its prefix length is parsed next.
                networkInfo.IPV6.ManualIPAddress = controller.GetStringProperty(10029);
                // The prefix length is read twice; a non-numeric value makes int.Parse throw,
                // which ends the IPv6 block with the fields set so far.
                networkInfo.IPV6.ManualIPAddressPrefixLength = controller.GetStringProperty(10030) == null ? null : (int?)int.Parse(controller.GetStringProperty(10030));
                // The link-local address, gateway, domain and DNS servers are read only if the
                // prefix parse above did not throw.
                networkInfo.IPV6.LinkLocalIPAddress = controller.GetStringProperty(10028);
                networkInfo.IPV6.DefaultGateway = controller.GetStringProperty(10034);
                networkInfo.IPV6.DomainName = controller.GetStringProperty(10024);
                networkInfo.IPV6.PrimaryDNSServer = controller.GetStringProperty(10026);
                networkInfo.IPV6.SecondaryDNSServer = controller.GetStringProperty(10027);
            }
            catch (Exception)
            {

            }
            // Network information is added only when an ether mode was set, which happens only
            // when the IPv4 block got past its first read.
            if (networkInfo.EtherMode != null)
            {
                // When the first IPv4 read throws, the list stays empty and nothing from the IPv6
                // block is sent either.
                device.DeviceProperties.NetworkInformation.Add(networkInfo);
            }

            // The request wraps the device info. The builder returns it without contacting the
            // cloud.
            DeviceRegistrationRequest deviceReg = new DeviceRegistrationRequest();
            deviceReg.DeviceInfoForRegistration = device;
            return deviceReg;
        }

        /// <summary>
        /// Null becomes 0; Convert.ToUInt32 throws OverflowException for negative values and values
        /// above 4294967295.
        /// </summary>
        private uint LongToUInt32(long? value)
        {
            return value != null ? Convert.ToUInt32(value.Value) : 0;
        }
        #endregion      

        #region Get mapping between device and application alert
        /// <summary>
        /// Gets the status identifier and category of an alert from the alert definition file
        /// </summary>
        /// <param name="alert"></param>
        /// <returns></returns>
        private AlertStatusIdentifierCategory GetStatusIdentierInfo(CurrentDeviceAlert alert)
        {
            // The directory comes from the assembly's code base, so the file location follows
            // where the assembly was loaded from.
            string alertFile = AssemblyDirectory.ToString();
            // The definition file is expected in a conf folder beside the assembly's folder, one
            // level up from it; the path is joined with backslashes.
            alertFile = Path.GetFullPath(Path.Combine(alertFile, @"..\"));
            alertFile = Path.GetFullPath(Path.Combine(alertFile, @"conf"));
            // The file name is fixed, so every alert is matched against the same file in that conf
            // folder.
            string filename = "AlertStatusIdentifier.xml";
            string filePath = alertFile + @"\" + filename;
            // The file is loaded and parsed for every alert, so a post with many alerts reads it
            // many times. A missing file throws out of the alert builder.
            XDocument xDoc = XDocument.Load(filePath);
            // The cast to int on each element throws if a definition lacks one of these fields or
            // holds a non-numeric value.
            XElement alertElement = (from e in xDoc.Descendants("alert") where (int)e.Element("severity_level") == (int)alert.SeverityLevel && (int)e.Element("training_level") == (int)alert.TrainingLevel && (int)e.Element("group") == (int)alert.Group && (int)e.Element("location") == alert.Location && (int)e.Element("code") == (int)alert.Code select e).ToList().FirstOrDefault();

            AlertStatusIdentifierCategory alertIdentifier = new AlertStatusIdentifierCategory();
            // A null alertElement, meaning no definition matched, throws a NullReferenceException
            // here.
            alertIdentifier.StatusIdentifier = alertElement.Element("statusIdentifier").Value.ToString();
            // The category text must be numeric for Convert.ToInt32, which throws on any other
            // value.
            alertIdentifier.Category = Convert.ToInt32(alertElement.Element("category").Value);

            return alertIdentifier;
        }

        /// <summary>
        /// Public and static, so it can be read without an instance. The value is computed again on
        /// each access.
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                // The assembly is found through this type, so it is the one holding this class,
                // whatever assembly started the process.
                Assembly assembly = typeof(GatewayDeviceRegistrationWorkerService).GetTypeInfo().Assembly;
                // CodeBase is a file URI, so its path is unescaped before taking the directory;
                // for example "%20" becomes a space.
                string codeBase = assembly.CodeBase;
                // UriBuilder parses the code base into parts, and only the path part is used
                // below.
                UriBuilder uri = new UriBuilder(codeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                // The directory of the assembly file is returned without a trailing separator, and
                // the alert lookup then moves one level up from it.
                return Path.GetDirectoryName(path);
            }
        }

        #endregion

        #endregion common private method

    }
}
