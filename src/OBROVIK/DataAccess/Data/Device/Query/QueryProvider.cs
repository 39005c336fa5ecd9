/*
 * Declares every SQL statement the device data layer reads as an abstract, read-only string
 * property, plus three abstract builder methods, so each database dialect provides its own text
 * through one subclass. The class has no state and no required call order; each member stands
 * alone. The Queries partial class holds ready MS SQL and Firebird strings that fit several of
 * these members, such as the local agent, imported device, brand check, life counter and
 * alert-with-counters statements.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Device.Query
{
    /// <summary>
    /// Every member is internal abstract, so only a subclass in this assembly can implement it, and
    /// that subclass must override all of them or it will not compile.
    /// </summary>
    internal abstract class QueryProvider : IQueryProviderType
    {
        /// <summary>
        /// Single-id and multi-id forms are declared separately, so each provider gives its own
        /// text for both cases.
        /// </summary>
        internal abstract string SelectDeviceId { get; }

        internal abstract string SelectDeviceIds { get; }

        internal abstract string SelectDeviceCountWithPollingActivity { get; }

        internal abstract string SelectDeviceCount { get; }

        internal abstract string SelectDiscoveredDevicesCount { get; }

        /// <summary>
        /// Each Gateway member, here and for capabilities, toners and counters, is its own abstract
        /// property, so a provider writes the gateway text next to the base text rather than
        /// deriving it. CounterModelGateway carries the extra ValueUpdated field that CounterModel
        /// lacks.
        /// </summary>
        internal abstract string InsertDeviceQuery { get; }
        internal abstract string InsertDeviceGatewayQuery { get; }

        internal abstract string UpdateDeviceQuery { get; }
        internal abstract string UpdateDeviceGatewayQuery { get; }

        /// <summary>
        /// Status updates come in three separately declared forms: by IP address, for one device,
        /// and for many devices.
        /// </summary>
        internal abstract string UpdateDeviceStatusByIpAddressQuery { get; }

        internal abstract string UpdateDeviceStatusQuery { get; }

        internal abstract string SetNotConnectedForWifi { get; }

        internal abstract string UpdateDeviceAuthenticationModeQuery { get; }
        
        internal abstract string UpdateDeviceStatusesQuery { get; }

        internal abstract string SelectDeviceBaseInfoLight { get; }

        internal abstract string SelectOnlyDeviceBaseInfo { get; }

        internal abstract string IsDeviceDeleted { get; }

        internal abstract string GetDeviceAuthenticationMode { get; }
        
        internal abstract string SelectDeviceGroupedBaseInfoLight { get; }

        internal abstract string SelectDevicesBaseInfoLight { get; }

        internal abstract string SelectDeviceFilterInfo { get; }

        internal abstract string SelectFullDeviceFilterInfo { get; }

        internal abstract string SelectDeviceStatuses { get; }

        internal abstract string SelectDeviceStatus { get; }

        /// <summary>
        /// RestoreDevices, IsDeviceDeleted, GetDeletedDeviceIds and the deleted-devices page
        /// builder all work on deleted devices. A provider's delete text therefore has to leave
        /// rows those statements can still reach.
        /// </summary>
        internal abstract string DeleteDevices { get; }
        
        internal abstract string RestoreDevices { get; }

        internal abstract string UpdateDeviceManagementStatus { get; }

        internal abstract string GetDeletedDeviceIds { get; }

        internal abstract string GetDeviceIdsByIpAddresses { get; }

        internal abstract string GetAvailableDeviceIdsByIpAddresses { get; }

        /// <summary>
        /// These two lookups map in opposite directions between device ids and serial numbers.
        /// </summary>
        internal abstract string SelectSerialNumbersByDeviceIds { get; }

        internal abstract string SelectDeviceIdsBySerialNumbers { get; }
        
        internal abstract string SelectDeviceConnectionParams { get; }

        internal abstract string SelectAllDevicesConnectionParams { get; }

        internal abstract string SelectDeviceAdaptorParams { get; }

        internal abstract string SelectDeviceAdaptorParamsByIpAddress { get; }

        /// <summary>
        /// Connection settings have separate insert and update statements and no combined form, so
        /// the caller chooses which one applies.
        /// </summary>
        internal abstract string InsertConnSettings { get; }

        internal abstract string UpdateConnSettings { get; }

        internal abstract string UpdateCredentials { get; }

        internal abstract string UpdateDeviceSysLocation { get; }

        internal abstract string UpdateDeviceAssetNumber { get; }

        internal abstract string UpdateDeviceTonersTable { get; }

        internal abstract string UpdateDeviceTable { get; }

        internal abstract string UpdateDeviceDescription { get; }
        
        internal abstract string SelectDeviceBaseInfo { get; }
        
        internal abstract string SelectTonerStatus { get; }

        internal abstract string SelectCurrentDeviceConsumables { get; }

        /// <summary>
        /// Tags, option units, panel messages, HyPAS applications and media inputs each get a
        /// select, a delete and an insert. No replace statement is declared, so replacing these
        /// rows means running the delete and the insert separately.
        /// </summary>
        internal abstract string SelectDeviceTags { get; }

        internal abstract string DeleteDeviceTags { get; }

        internal abstract string InsertDeviceTagsTemplate { get; }


        internal abstract string SelectDeviceOptionUnits { get; }

        internal abstract string DeleteOptionUnits { get; }

        internal abstract string InserOptionUnitTemplate { get; }


        internal abstract string SelectPanelMessages { get; }

        internal abstract string DeletePanelMessages { get; }

        internal abstract string InsertPanelMessage { get; }


        internal abstract string SelectHyPASApplications { get; }
        internal abstract string SelectHyPASApplicationsForMultipleDevices { get; }

        internal abstract string SelectAllHyPASApplications { get; }

        internal abstract string DeleteHyPASApplications { get; }                

        internal abstract string InsertHyPASApplications { get; }

        /// <summary>
        /// InsertOrUpdate members cover both cases in one statement. The same holds for memory,
        /// firmware, capabilities and network data, unlike toners and counters, which declare
        /// Insert and Update apart.
        /// </summary>
        internal abstract string InsertOrUpdateHyPASActivationCache { get; }

        internal abstract string SelectHyPASActivationCache { get; }


        internal abstract string SelectDeviceMediaInputs { get; }

        internal abstract string DeleteMediaInputs { get; }

        internal abstract string InserMediaInputTemplate { get; }

        internal abstract string UpdateDeviceBaseInfo { get; }

        internal abstract string SelectWirelessProperties { get; }

        internal abstract string InsertOrUpdateDeviceMemory { get; }

        internal abstract string InsertOrUpdateDeviceFirmware { get; }

        internal abstract string SelectDeviceFirmwares { get; }

        internal abstract string SelectDeviceCapabilities { get; }

        internal abstract string InserOrUpdateDeviceCapabilities { get; }

        internal abstract string InserOrUpdateDeviceCapabilitiesGateway { get; }

        internal abstract string IsViewCustom { get; }

        internal abstract string FromTablesQueryPart { get; }

        internal abstract string SelectDeviceAlerts { get; }

        internal abstract string SetAllCompletedDeviceAlerts { get; }

        internal abstract string SetSpecialCompletedDeviceAlerts { get; }

        internal abstract string InsertDeviceAlerts { get; }
        /// <summary>
        /// Queries.InsertDeviceAlertsFirebirdWithCountersFirebird is a Firebird text for this
        /// member; it is the plain alert insert with total_total, life_count_total and
        /// color_life_count_total appended.
        /// </summary>
        internal abstract string InsertDeviceAlertsWithCounters { get; }

        internal abstract string SelectAllCurrentDeviceAlerts { get; }
        internal abstract string SelectFullAllCurrentDeviceAlerts { get; }

        internal abstract string SelectHistoryTonersQuery { get; }

        internal abstract string SelectHistoryTonerBySpecificPeriod { get; }
        internal abstract string SelectLastToners { get; }

        internal abstract string SelectTonersForDay { get; }

        /// <summary>
        /// Toner insert and update, and their gateway forms, are four separate members, and none is
        /// derived from another.
        /// </summary>
        internal abstract string InsertToners { get; }

        internal abstract string UpdateToners { get; }
        
        internal abstract string InsertTonersGateway { get; }

        internal abstract string UpdateTonersGateway { get; }
        internal abstract string SelectTonersGateway { get; }

        internal abstract string SelectCounters { get; }
        internal abstract string SelectLastCounters { get; }
        internal abstract string SelectCountersForDay { get; }

        internal abstract string SelectCountersRowCount { get; }

        internal abstract string SelectLastGeneralCounters { get; }

        internal abstract string SelectLastTotalPageCount { get; }

        internal abstract string UpdateCounterRefreshTime { get; }

        internal abstract string SelectHistoryCountersBySpecificPeriod { get; }
        internal abstract string SelectHistoryCounters6Month { get; }

        /// <summary>
        /// Counters follow the same split as toners: plain and gateway insert and update are
        /// declared one by one.
        /// </summary>
        internal abstract string InsertCounters { get; }
        internal abstract string InsertCountersGateway { get; }

        internal abstract string UpdateCounters { get; }
        internal abstract string UpdateCountersGateway { get; }

        internal abstract string InsertGeneralCounters { get; }


        /// <summary>
        /// Queries.SelectEnrolledCertificatesExpires also reads DeviceCertificates, joined to
        /// SCEPCertificatesDevice.
        /// </summary>
        internal abstract string SelectDeviceCertificates  { get; }

        internal abstract string DeleteDeviceCertificates { get; }
        
        internal abstract string InsertDeviceCertificates { get; }


        internal abstract string SelectOptionalFunctionsByDeviceId { get; }

        internal abstract string SelectOptionalFunctionsForMultipleDevices { get; }

        internal abstract string InsertOptionalFunctions { get; }

        internal abstract string DeleteOptionalFunctions { get; }

        internal abstract string SelectOptionalFunctionsActivationInfo { get; }

        internal abstract string InsertOrUpdateOptionFucntionActivationInfo { get; }


        internal abstract string SelectTonerPredictionDevices { get; }
        internal abstract string AddTonerPredictions { get; }
        internal abstract string UpdateTonerPredictionsTime { get; }


        internal abstract string GetAvailableDiscoveredOnTimeByIpAddresses { get; }
        internal abstract string GetAvailableDiscoveredOnTimeByIds { get; }

        internal abstract string SelectOnlineJalrovikDevicesBaseInfoLight { get; }

        /// <summary>
        /// The two paging builders take the column list, sort part and constraint part as ready
        /// strings, plus the page number and page size. The provider composes the statement from
        /// fragments the caller builds.
        /// </summary>
        internal abstract string CreateQueryToGetDevicesForPage(string queryColumns, string sortQueryPart, string constraintsPart, int pageNumber, int devicesPerPage);

        internal abstract string CreateQueryToGetDeletedDevicesForPage(string queryColumns, string sortQueryPart, string constraintsPart, int pageNumber, int devicesPerPage);

        internal abstract string SelectDevicesExists { get; }

        internal abstract string SelectAllDevicesDiscoveredOnDates { get; }

        internal abstract string SelectPredictionToners { get; }

        internal abstract string SelectDeviceOperationsByTypeAndStatus { get; }

        internal abstract string InsertUnmergedDeviceAlerts { get; }

        /// <summary>
        /// Queries.SelectLocalAgentIdsMsSql and SelectLocalAgentIdsFirebird are the two dialect
        /// texts for this member; both keep only rows with is_local_device_agent = 1.
        /// </summary>
        internal abstract string SelectLocalAgentIds { get; }

        /// <summary>
        /// Queries.SelectImportedDeviceIds has the same name and one Firebird-quoted text,
        /// returning ids whose import_status is 1.
        /// </summary>
        internal abstract string SelectImportedDeviceIds { get; }

        internal abstract string IsJalrovikDevice { get; }

        #region Counters Time target

        internal abstract string SelectDeviceLifeCounters { get; }
        #endregion

        #region Alerts Time target

        internal abstract string SelectAllCurrentDeviceAlertsWithCounters { get; }
        #endregion

        #region Network Network Communication

        /// <summary>
        /// Apart from this member and InsertOrUpdateDeviceFunctionality, every member in this
        /// region is an Insert and Delete pair for one kind of record, with no update form
        /// declared.
        /// </summary>
        internal abstract string InsertOrUpdateDeviceNetworkInformation { get; }

        internal abstract string InsertDeviceWiFiClient { get; }

        internal abstract string DeleteDeviceWiFiClients { get; }

        internal abstract string InsertOrUpdateDeviceFunctionality { get; }

        internal abstract string InsertDevicePolicyManagerFunction { get; }

        internal abstract string DeleteDevicePolicyManagerFunctions { get; }

        internal abstract string InsertDeviceEmulationInfo { get; }

        internal abstract string DeleteDeviceEmulationInfo { get; }

        internal abstract string InsertDeviceOptionSerialNumber { get; }

        internal abstract string DeleteDeviceOptionSerialNumbers { get; }

        internal abstract string InsertDeviceRemoteMaintenanceFeature { get; }

        internal abstract string DeleteDeviceRemoteMaintenanceFeatures { get; }

        internal abstract string InsertDeviceUsbDevices { get; }

        internal abstract string DeleteDeviceUsbDevices { get; }

        internal abstract string InsertDeviceDefaultUnit { get; }

        internal abstract string DeleteDeviceDefaultUnits { get; }
        #endregion

        #region Device Polling Control

        /// <summary>
        /// Counters and consumables each have a value-changed, a value-added and a posting-time
        /// query. Alerts have only a posting-time query and this newly polled count.
        /// </summary>
        internal abstract string GetAmountNewlyPolledAlerts { get; }

        internal abstract string GetLastAlertPostingTimeOfCurrentDevice { get; }

        internal abstract string GetLastCountersValueChangedOfCurrentDevice { get; }

        internal abstract string GetLastCountersPostingTimeOfCurrentDevice { get; }

        internal abstract string GetLastConsumablesValueChangedOfCurrentDevice { get; }

        internal abstract string GetLastConsumablesPostingTimeOfCurrentDevice { get; }

        /// <summary>
        /// Queries.SelectEnrolledCertificatesExpires has the same parameter and return type, so a
        /// provider can return its result directly.
        /// </summary>
        internal abstract string SelectEnrolledCertificatesExpires(string deviceIdsParams);

        internal abstract string GetLastConsumablesValueAddedOfCurrentDevice { get; }

        internal abstract string GetLastCountersValueAddedOfCurrentDevice { get; }

        #endregion

        internal abstract string UpdateDeviceDomainName { get; }

        internal abstract string UpdateDeviceIpAddress { get; }

        internal abstract string GetRegisteredUsbDeviceIdsByAddress { get; }

        internal abstract string CountNotConnectedDevices { get; }

        /// <summary>
        /// The offline log has an all-devices read and a per-device read, an insert, an update, and
        /// two deletes, one of them named for online devices.
        /// </summary>
        internal abstract string SelectDeviceOfflineLog { get; }

        internal abstract string SelectDeviceOfflineLogForDevice { get; }

        internal abstract string InsertDeviceOfflineLog { get; }

        internal abstract string UpdateDeviceOfflineLog { get; }

        internal abstract string DeleteDeviceOfflineLog { get; }

        internal abstract string DeleteOnlineDeviceOfflineLog { get; }

        /// <summary>
        /// General consumables have a delete and an insert but no update member, the same shape as
        /// tags.
        /// </summary>
        internal abstract string DeleteGeneralConsumables { get; }

        internal abstract string InsertGeneralConsumables { get; }

        internal abstract string SelectGeneralConsumables { get; }

        internal abstract string UpdateTonerInstallPatternInformation { get; }

        /// <summary>
        /// Adding a statement means declaring it here and overriding it in every provider subclass,
        /// since each member is abstract.
        /// </summary>
        internal abstract string SelectUnregisteredDevices { get; }

    }
}
