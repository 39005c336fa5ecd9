/*
 * Numbers services from 1, so default(ServiceName), which is 0, matches no member; the last plain
 * member, Main, is 55. The names after it are aliases that share a value with an earlier member,
 * so Enum.Parse accepts either name, but ToString on that value may return any of them.
 */
namespace OBROVIK.Utility.DomainModel.Service
{
    public enum ServiceName
    {
        ServiceRegistry = 1,
        TaskManager,
        PollingManager,
        RuleManager,
        AutomaticConfigurationManager,
        DiscoveryManager,
        DiscoveryService,
        DeviceProperties,
        DeviceSettings,
        ViewService,
        FirmwareUpgradeService,
        RestartService,
        HyPASManagementService,
        AddressBookService,
        SystemConfigurationService,
        AuthenticationService,
        NotificationsService,
        AnalyticsService,
        UserService,
        OptionalFunctions,
        CertificateService,
        AuditLogService,
        FileStorageService,
        GatewayService,
        DeviceRegistration,
        ReportsService,
        ImportKna,
        Dashboard,
        GatewayDeviceRegistration,
        TonerReplacementPredictionService,
        DeviceUsersManagement,
        DocumentBoxService,
        ClusteringService,
        SmartDiscoveryService,
        TCPSendData,
        AutoUpdate,
        DeviceService,
        TmmsGatewayIntegration,
        GatewaySettings,
        DeviceList,
        SCEPService,
        BackupRestoreDatabaseService,
        LicenseGeneratorService,
        Stone,
        DistributionManager,
        MapView,
        SnmpTrap,
        RemoteServicesSettings,
        DataCleaner,
        CloudAccessService,
        JobAccountingService,
        MediaCatalogService,
        AddressBookIndividualService,
        JobService,
        /// <summary>
        /// A member without an initializer placed after the aliases would take the value after its
        /// preceding alias; after DMCommAgent (37) it would be 38 and collide with
        /// TmmsGatewayIntegration.
        /// </summary>
        Main,

        /// <summary>
        /// The device service under the name its callers use.
        /// </summary>
        Device = DeviceService,
        // The name the device settings service registers under.
        DeviceSettingManagement = DeviceSettings,
        CALBETIA = Main,
        TonerReplacementPrediction = TonerReplacementPredictionService,
        // The name the device registration service registers under.
        DeviceRegistrationService = DeviceRegistration,
        /// <summary>
        /// With Device above, this makes three names for the value 37.
        /// </summary>
        DMCommAgent = DeviceService,
    }
}
