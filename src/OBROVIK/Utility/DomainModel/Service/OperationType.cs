/*
 * Gives each service operation a fixed integer code and, through the Category attribute imported
 * here, an OperationCategory that groups operations. Codes are assigned by hand in blocks with
 * gaps, and some are declared away from their numeric neighbours. The main-service block starts at
 * 100000. Many members are aliases that reuse another member's value under the name a particular
 * service or worker uses. At runtime an alias is the same value as its target, but reflection on
 * the alias's own field finds no Category attribute. Regions only group members for reading; the
 * attribute alone decides the category.
 */
using OBROVIK.Utility.DomainModel.Service.Attributes;

namespace OBROVIK.Utility.DomainModel.Service
{
    /// <summary>
    /// Values are explicit and not contiguous, and they may be stored or sent as integers. Never
    /// renumber a member or reuse a value. Before adding one, check that its number is not already
    /// used anywhere in the enum.
    /// </summary>
    public enum OperationType
    {
        /// <summary>
        /// Zero is the default of an uninitialized OperationType and means no operation.
        /// </summary>
        NoOperation = 0,

        #region Device Properties

        /// <summary>
        /// Values 1-6 and 114 form this block, and further DeviceProperties members are scattered,
        /// for example 33, 35, 39, 61, 68, 81, 100, 101, 102 and 104. A category therefore cannot
        /// be inferred from a numeric range.
        /// </summary>
        [Category(OperationCategory.DeviceProperties)] GetGeneraDeviceProperties = 1,
        [Category(OperationCategory.DeviceProperties)] GetDeviceCounters = 2,
        [Category(OperationCategory.DeviceProperties)] GetDeviceAlerts = 3,
        [Category(OperationCategory.DeviceProperties)] SetDeviceSysLocation = 4,
        [Category(OperationCategory.DeviceProperties)] GetDeviceCertificates = 5,
        [Category(OperationCategory.DeviceProperties)] GetOptionalFunctions = 6,
        /// <summary>
        /// Value 114 is placed here for grouping, so the SCEP 2.0 range further down skips 114.
        /// </summary>
        [Category(OperationCategory.DeviceProperties)] SetDeviceAssetNumber = 114,

        #endregion

        #region HyPAS

        /// <summary>
        /// The HyPAS category also covers 34 and 75, which are declared further down, so its
        /// members sit in three separate places.
        /// </summary>
        [Category(OperationCategory.HyPAS)] GetHyPASApplications = 7,
        [Category(OperationCategory.HyPAS)] InstallHyPASApplication = 8,
        [Category(OperationCategory.HyPAS)] ActivateHyPASApplication = 9,
        [Category(OperationCategory.HyPAS)] DeactivateHyPASApplication = 10,

        #endregion

        #region Device Settings

        /// <summary>
        /// Value 11 also answers to GetSettings and EXTRACT_DEVICE_SETTINGS, and 12 to
        /// SetDeviceSettingsTask and SCHEDULE_TASK_DEVICE_SETTINGS. Because aliases share the
        /// value, a switch cannot list a member and its alias as separate case labels; the compiler
        /// rejects the duplicate.
        /// </summary>
        [Category(OperationCategory.DeviceSettings)] GetDeviceSettings = 11,
        [Category(OperationCategory.DeviceSettings)] SetDeviceSettings = 12,

        // Names the device settings service and its worker use for the settings and message board
        // operations.
        GetSettings = GetDeviceSettings,
        /// <summary>
        /// When several names share a value, Enum.ToString and Enum.GetName may return any one of
        /// them. A stored 11 written out as text need not read GetDeviceSettings, while Enum.Parse
        /// of any of its aliases gives back 11.
        /// </summary>
        EXTRACT_DEVICE_SETTINGS = GetDeviceSettings,
        SetDeviceSettingsTask = SetDeviceSettings,
        SCHEDULE_TASK_DEVICE_SETTINGS = SetDeviceSettings,
        /// <summary>
        /// This alias refers forward to GetAdvancedSettings, value 28, in the Notifications region.
        /// C# allows this because enum members are constants, and like its target the alias has no
        /// Category.
        /// </summary>
        EXTRACT_ADVANCED_DEVICE_SETTINGS = GetAdvancedSettings,
        /// <summary>
        /// SendMessage and EXTRACT_PANEL_NOTE both evaluate to 46, RefreshMessageBoard. The next
        /// three names evaluate to 47, ModifyMessageBoard. Both targets are declared much later
        /// with the DeviceSettings category.
        /// </summary>
        SendMessage = RefreshMessageBoard,
        EXTRACT_PANEL_NOTE = RefreshMessageBoard,
        MessageBoardTask = ModifyMessageBoard,
        MessageBoardModify = ModifyMessageBoard,
        GET_PANEL_NOTE = ModifyMessageBoard,

        #endregion

        #region Export/Print

        [Category(OperationCategory.Export)] ExportView = 13,

        #endregion

        #region FW Upgrade

        /// <summary>
        /// Four names resolve to 14: this one, UpgradeFirmware, FirmwareUpgrade, and
        /// DeviceFirmwareUpgrade in the main-service block.
        /// </summary>
        [Category(OperationCategory.FirmwareUpgrade)] DevicesFirmwareUpgrade = 14,
        // Names the firmware upgrade service and its worker give the same operation.
        UpgradeFirmware = DevicesFirmwareUpgrade,
        FirmwareUpgrade = DevicesFirmwareUpgrade,
        // The device properties refresh the firmware upgrade service asks for after an upgrade.
        RefreshProperties = GetGeneraDeviceProperties,

        #endregion

        #region Discovery

        /// <summary>
        /// Discover is the only Discovery-category value below 210. DiscoverAutodetect to
        /// DiscoverSNMP, 210-213, sit in the polling manager block, and the member named Discovery
        /// at 100003 has no category at all.
        /// </summary>
        [Category(OperationCategory.Discovery)] Discover = 15,

        #endregion

        #region Restart

        [Category(OperationCategory.Restart)] Restart = 16,

        #endregion

        #region Polling

        /// <summary>
        /// Values 17-20 are the targets of the PollingDeviceAlerts, PollingDeviceCounters,
        /// PollingTonerLevel and PollingGeneralProperties aliases at the end of the enum. The
        /// Polling category also covers 115 and 203-209.
        /// </summary>
        [Category(OperationCategory.Polling)] PollDeviceAlerts = 17,
        [Category(OperationCategory.Polling)] PollDeviceCounters = 18,
        [Category(OperationCategory.Polling)] PollTonerLevel = 19,
        [Category(OperationCategory.Polling)] PollDeviceInformation = 20,

        #endregion

        #region Address Book

        /// <summary>
        /// Values 21-26 use the AddressBook category, while the individual variants at 179-185 use
        /// AddressBookIndividual, so any grouping by category keeps the two sets apart.
        /// </summary>
        [Category(OperationCategory.AddressBook)] AddressBookAddItems = 21,
        [Category(OperationCategory.AddressBook)] AddressBookExportContacts = 22,
        [Category(OperationCategory.AddressBook)] AddressBookExportGroups = 23,
        [Category(OperationCategory.AddressBook)] AddressBookExportKeys = 24,
        [Category(OperationCategory.AddressBook)] AddressBookGetAll = 25,
        [Category(OperationCategory.AddressBook)] AddressBookSubmit = 26,

        #endregion

        #region Notifications

        [Category(OperationCategory.Notifications)] SendNotification = 27,
        /// <summary>
        /// This member has no Category attribute, even though it sits in the notifications block.
        /// Any lookup by category will not find it.
        /// </summary>
        GetAdvancedSettings = 28,

        #endregion

        #region Users

        /// <summary>
        /// The user operations 29-32 carry no Category attribute. The Users category is used only
        /// by the device-user operations 48-56.
        /// </summary>
        GetUsers = 29,
        CreateUser = 30,
        UpdateUser = 31,
        DeleteUser = 32,

        #endregion

        /// <summary>
        /// Declared outside any region, this value 33 is the target of the ExtractTonerLevel alias;
        /// PollTonerLevel is the separate Polling value 19.
        /// </summary>
        [Category(OperationCategory.DeviceProperties)]
        GetDeviceTonerLevel = 33,

        [Category(OperationCategory.HyPAS)]
        UpgradeHyPASApplication = 34,

        [Category(OperationCategory.DeviceProperties)]
        ActivateOptionalFunctions = 35,

        #region Certificate

        /// <summary>
        /// This region holds Certificate values 36-38; 39 and 40 belong to other regions, so the
        /// category resumes at 131.
        /// </summary>
        [Category(OperationCategory.Certificate)] ImportCertificate = 36,
        [Category(OperationCategory.Certificate)] DeleteCertificate = 37,
        [Category(OperationCategory.Certificate)] AssignDeviceCertificateToProtocols = 38,

        /// <summary>
        /// The Certificate values 131-138 are declared here for grouping, but numerically they
        /// follow the data-cleaner range that ends at 130.
        /// </summary>
        [Category(OperationCategory.Certificate)] AddDeviceScepSettings = 131,
        [Category(OperationCategory.Certificate)] EditDeviceScepSettings = 132,
        [Category(OperationCategory.Certificate)] ClearDeviceScepSettings = 133,
        [Category(OperationCategory.Certificate)] GetDeviceScepSettings = 134,
        [Category(OperationCategory.Certificate)] CheckRevocationStatus = 135,
        [Category(OperationCategory.Certificate)] RenewDeviceScepCertificate = 136,

        [Category(OperationCategory.Certificate)] ViewCsrContent = 137,
        
        /// <summary>
        /// Values 139 and 140 are unused; the CloudAccess block begins at 141.
        /// </summary>
        [Category(OperationCategory.Certificate)] AddMultiSetScepSettings = 138, 
        #endregion

        #region Remote Maintenance

        /// <summary>
        /// This member is in the remote maintenance region but is categorized as DeviceProperties.
        /// The attribute decides the category, not the region.
        /// </summary>
        [Category(OperationCategory.DeviceProperties)] GetDeviceStatus = 39,
        /// <summary>
        /// RemoteMaintenance covers 40, 41, 44, 45, 69, 76 and 103, declared in several different
        /// regions.
        /// </summary>
        [Category(OperationCategory.RemoteMaintenance)] RegisterDevice = 40,
        [Category(OperationCategory.RemoteMaintenance)] UnregisterDevice = 41,
        #endregion

        #region Reports
        [Category(OperationCategory.Reports)] Reports = 42,
        #endregion

        #region Import
        [Category(OperationCategory.Import)] ImportKna = 43,
        #endregion

        /// <summary>
        /// The DeviceRegistration alias near the end of the enum resolves to this value 44.
        /// </summary>
        [Category(OperationCategory.RemoteMaintenance)]
        GatewayRegisterDevice = 44,

        [Category(OperationCategory.RemoteMaintenance)]
        GatewayUnregisterDevice = 45,

        [Category(OperationCategory.DeviceSettings)]
        RefreshMessageBoard = 46,
        [Category(OperationCategory.DeviceSettings)]
        ModifyMessageBoard = 47,

        [Category(OperationCategory.Users)] GetDeviceUserList = 48,
        [Category(OperationCategory.Users)] GetDeviceUserNetworkGroup = 49,
        [Category(OperationCategory.Users)] RefreshSimpleLoginKeys = 50,
        [Category(OperationCategory.Users)] RefreshPasswordPolicySettings = 51,
        [Category(OperationCategory.Users)] RefreshAccountLockoutSettings = 52,
        [Category(OperationCategory.Users)] ExportDeviceUsers = 53,
        [Category(OperationCategory.Users)] ImportDeviceUsersParseFile = 54,
        [Category(OperationCategory.Users)] RefreshGeneralAuthenticationSettings = 55,
        /// <summary>
        /// Values 57-60 are unused.
        /// </summary>
        [Category(OperationCategory.Users)] SubmitDeviceUserManagementConfiguration = 56,

        #region Device Settings

        /// <summary>
        /// This is categorized as DeviceProperties even though its region is named Device Settings.
        /// </summary>
        [Category(OperationCategory.DeviceProperties)] SetDeviceProperties = 61,

        #endregion

        /// <summary>
        /// Document box operations are split across 62-67, 72-74 and 201-202, all under the
        /// DocumentBox category.
        /// </summary>
        [Category(OperationCategory.DocumentBox)]
        DocumentBoxGetAll = 62,

        [Category(OperationCategory.DocumentBox)]
        DocumentBoxSubmit = 63,

        [Category(OperationCategory.DocumentBox)]
        DocumentBoxImport = 64,

        [Category(OperationCategory.DocumentBox)]
        DocumentBoxExport = 65,

        [Category(OperationCategory.DocumentBox)]
        DocumentBoxGetLocked = 66,

        [Category(OperationCategory.DocumentBox)]
        DocumentBoxAddItems = 67,

        /// <summary>
        /// The UpdateAuthenticationMode alias near the end resolves to this value 68.
        /// </summary>
        [Category(OperationCategory.DeviceProperties)] UpdateDeviceAuthenticationMode = 68,


        #region Post Device Data
        /// <summary>
        /// The DhFaceDataPush alias near the end resolves to this value 69.
        /// </summary>
        [Category(OperationCategory.RemoteMaintenance)] PostDeviceData = 69,
        #endregion
        
        #region Export/Print Devices

        [Category(OperationCategory.Export)] ExportDevices = 70,

        #endregion

        #region Tcp Send

        [Category(OperationCategory.TcpSendData)] TcpSendData = 71,

        #endregion

        #region 

        /// <summary>
        /// This unnamed region mixes DocumentBox, HyPAS and RemoteMaintenance members with the
        /// consecutive values 72-76.
        /// </summary>
        [Category(OperationCategory.DocumentBox)] DocumentBoxGetBaseInfo = 72,

        [Category(OperationCategory.DocumentBox)] DocumentBoxGetDetails = 73,

        [Category(OperationCategory.DocumentBox)] DocumentBoxMultisetGetDetails = 74,

        /// <summary>
        /// This adds to the HyPAS values 7-10 and 34.
        /// </summary>
        [Category(OperationCategory.HyPAS)] DeactivateAndUnistalHyPASApplication = 75,
        [Category(OperationCategory.RemoteMaintenance)] PostGWLogs = 76,
        #endregion

        #region Upload Device Data
        /// <summary>
        /// Values 77-80 are unused. The region name does not match the DeviceProperties category.
        /// </summary>
        [Category(OperationCategory.DeviceProperties)]
        UpdateCommunicationSettings = 81,
        #endregion

        #region SCEP

        [Category(OperationCategory.SCEP)]
        RenewSCEPCertificate = 82,

        [Category(OperationCategory.SCEP)]
        RolloverSCEPCertificate = 83,

        [Category(OperationCategory.SCEP)]
        ImportSingleSCEPCertificate = 84,

        [Category(OperationCategory.SCEP)]
        UpdateCertificate = 85,

        #endregion

        #region BackupRestore

        [Category(OperationCategory.BackupRestore)]
        BackupDatabase = 86,

        [Category(OperationCategory.BackupRestore)]
        RestoreDatabase = 87,

        #endregion

        #region NetGW

        /// <summary>
        /// Values 88-99 are unused. This block of gateway data uploads starts at 100.
        /// </summary>
        [Category(OperationCategory.DeviceProperties)] PostAlerts = 100,
        [Category(OperationCategory.DeviceProperties)] PostCounters = 101,
        [Category(OperationCategory.DeviceProperties)] PostConsumables = 102,
        /// <summary>
        /// Value 103 is the only RemoteMaintenance member of this block; its neighbours 100-102 and
        /// 104 are DeviceProperties.
        /// </summary>
        [Category(OperationCategory.RemoteMaintenance)] RegisterDevices = 103,
        [Category(OperationCategory.DeviceProperties)] HandleTonerLevelChangedEvent = 104,

        #endregion

        #region SCEP 2.0
        /// <summary>
        /// SCEP values are 82-85, 105-106, 108-113 and 119. The similarly named operations at
        /// 131-138 use the Certificate category instead.
        /// </summary>
        [Category(OperationCategory.SCEP)]
        UnenrollCertificatesUsedOnDevice = 105,

        [Category(OperationCategory.SCEP)]
        CleanCertificatesUsedOnDevice = 106,

        /// <summary>
        /// Value 107 is unused in this range.
        /// </summary>
        [Category(OperationCategory.SCEP)]
        CleanExpiredCertificates = 108,

        [Category(OperationCategory.SCEP)]
        UnenrollSCEPCertificates = 109,

        [Category(OperationCategory.SCEP)]
        InstallSCEPCertificate = 110,
        [Category(OperationCategory.SCEP)]
        ReinstallSCEPCertificate = 111,
        
        [Category(OperationCategory.SCEP)]
        EnrollSCEPCertificates = 112,

        [Category(OperationCategory.SCEP)]
        ImportSCEPCertificatePackage = 113,
        #endregion

        //114 already taken by SetDeviceAssetNumber


        #region Device Registration Facility (DRF)

        [Category(OperationCategory.Polling)] PollUsbDeviceInfo = 115,

        #endregion

        #region Remote Services Settings

        [Category(OperationCategory.RemoteServicesSettings)] GetRemoteServicesSettings = 116,
        [Category(OperationCategory.RemoteServicesSettings)] SetRemoteServicesSettings = 117,

        #endregion

        /// <summary>
        /// DeleteDevices at 118 and IncludeDevices at 120 are the two DeviceList values.
        /// </summary>
        [Category(OperationCategory.DeviceList)] DeleteDevices = 118,

        /// <summary>
        /// ScepPoll sits between the two DeviceList values but carries the SCEP category.
        /// </summary>
        [Category(OperationCategory.SCEP)]
        ScepPoll = 119,

        [Category(OperationCategory.DeviceList)] IncludeDevices = 120,

        #region Data Cleaner

        /// <summary>
        /// Values 121-130 are contiguous and end just below the Certificate values that resume at
        /// 131.
        /// </summary>
        [Category(OperationCategory.DataCleaner)] DataCleanup = 121,
        [Category(OperationCategory.DataCleaner)] DataCleanupDeviceAlerts = 122,
        [Category(OperationCategory.DataCleaner)] DataCleanupDeviceCounter = 123,
        [Category(OperationCategory.DataCleaner)] DataCleanupDeviceToners = 124,
        [Category(OperationCategory.DataCleaner)] DataCleanupNotifications = 125,
        [Category(OperationCategory.DataCleaner)] DataCleanupReports = 126,
        [Category(OperationCategory.DataCleaner)] DataCleanupTasks = 127,
        [Category(OperationCategory.DataCleaner)] DataCleanupQrtzJobDetails = 128,
        [Category(OperationCategory.DataCleaner)] DataCleanupEventTracking = 129,
        [Category(OperationCategory.DataCleaner)] DataCleanupFileStorage = 130,
        #endregion

        /// <summary>
        /// This is far outside the other ranges and has no category, so per-category lookups never
        /// include it.
        /// </summary>
        LicenseServer = 100100,

        #region CloudAccess

        /// <summary>
        /// The CloudAccess operations carry no Category attribute, even though the CloudAccess
        /// category exists.
        /// </summary>
        CloudAccessGetAll = 141,
        CloudAccessSubmit = 142,
        CloudAccessImport = 143,
        CloudAccessExport = 144,
        /// <summary>
        /// CloudAccess ends at 145; 146-149 are unused before JobAccounting starts at 150.
        /// </summary>
        CloudAccessAddItems = 145,

        #endregion

        #region JobAccounting

        /// <summary>
        /// Job accounting spans 150-167 with no gaps; 168-170 are unused before Media Group starts
        /// at 171.
        /// </summary>
        [Category(OperationCategory.JobAccounting)] GetDeviceAccountingSettings = 150,
        [Category(OperationCategory.JobAccounting)] SetDeviceAccountingSettings = 151,
        [Category(OperationCategory.JobAccounting)] ManageDevices = 152,
        [Category(OperationCategory.JobAccounting)] GetDeviceAccountsList = 153,
        [Category(OperationCategory.JobAccounting)] SetDeviceAccounts = 154,
        [Category(OperationCategory.JobAccounting)] NewDeviceAccounts = 155,
        [Category(OperationCategory.JobAccounting)] RemoveDeviceAccounts = 156,
        [Category(OperationCategory.JobAccounting)] PollDeviceAccountsList = 157,
        [Category(OperationCategory.JobAccounting)] ResetCounter = 158,
        [Category(OperationCategory.JobAccounting)] ExportJobAccountingProperties = 159,
        [Category(OperationCategory.JobAccounting)] ExportJobAccountingSettings = 160,
        [Category(OperationCategory.JobAccounting)] ExportJobAccountingAccountID = 161,
        [Category(OperationCategory.JobAccounting)] ExportJobAccountingCounters = 162,
        [Category(OperationCategory.JobAccounting)] ExportJobAccountingInformation = 163,
        [Category(OperationCategory.JobAccounting)] ImportJobAccountingProperties = 164,
        [Category(OperationCategory.JobAccounting)] ImportJobAccountingSettings = 165,
        [Category(OperationCategory.JobAccounting)] MultiSetDeviceAccounts = 166,
        [Category(OperationCategory.JobAccounting)] ManageAccountDevices = 167,

        #endregion

        #region Media Group

        [Category(OperationCategory.MediaGroup)] MediaGroupImport = 171,
        [Category(OperationCategory.MediaGroup)] MediaGroupExport = 172,
        [Category(OperationCategory.MediaGroup)] MediaGroupRetrieve = 173,
        [Category(OperationCategory.MediaGroup)] ManageProfilesSubmit = 174,

        #endregion

        #region Size List
        [Category(OperationCategory.SizeList)] SizeListImport = 175,
        [Category(OperationCategory.SizeList)] SizeListExport = 176,

        [Category(OperationCategory.SizeList)] SizeListRetrieve = 177,
        [Category(OperationCategory.SizeList)] SizeListSubmit = 178,
        #endregion

        #region Address Book Individual

        /// <summary>
        /// Values 179-185 follow straight after the size list values 175-178; 186-189 are unused
        /// before the Job range.
        /// </summary>
        [Category(OperationCategory.AddressBookIndividual)] AddressBookIndividualAddItems = 179,
        [Category(OperationCategory.AddressBookIndividual)] AddressBookIndividualExportProperties = 180,
        [Category(OperationCategory.AddressBookIndividual)] AddressBookIndividualExportContacts = 181,
        [Category(OperationCategory.AddressBookIndividual)] AddressBookIndividualExportGroups = 182,
        [Category(OperationCategory.AddressBookIndividual)] AddressBookIndividualExportKeys = 183,
        [Category(OperationCategory.AddressBookIndividual)] AddressBookIndividualGetAll = 184,
        [Category(OperationCategory.AddressBookIndividual)] AddressBookIndividualSubmit = 185,

        #endregion

        #region Job Service
        /// <summary>
        /// The Job range runs from 190 to 200, and Document Box continues at 201.
        /// </summary>
        [Category(OperationCategory.Job)] GetPrintLogs = 190,
        [Category(OperationCategory.Job)] GetSendLogs = 191,
        [Category(OperationCategory.Job)] GetStoreLogs = 192,
        [Category(OperationCategory.Job)] GetPrintStatus = 193,
        [Category(OperationCategory.Job)] GetSendStatus = 194,
        [Category(OperationCategory.Job)] GetStoreStatus = 195,
        [Category(OperationCategory.Job)] GetScheduledStatus = 196, 
        [Category(OperationCategory.Job)] ExportPrintJobs = 197,
        [Category(OperationCategory.Job)] ExportSendJobs = 198, 
        [Category(OperationCategory.Job)] ExportStoreJobs = 199,
        [Category(OperationCategory.Job)] CancelJobs = 200,
        #endregion

        #region Document Box
        [Category(OperationCategory.DocumentBox)] DocumentBoxGetAllDocuments = 201,
        [Category(OperationCategory.DocumentBox)] DocumentBoxGetAllDocumentPages = 202,
        #endregion

        #region Polling manager
        /// <summary>
        /// Values 203-213 are the highest in the ordinary numbering. The next values above them are
        /// 100000-100003 and 100100, so a new member takes 214 or one of the unused gaps.
        /// </summary>
        [Category(OperationCategory.Polling)] ConfigQuery = 203,
        [Category(OperationCategory.Polling)] StatusUpdate = 204,
        [Category(OperationCategory.Polling)] LanguagePackUpdate = 205,
        [Category(OperationCategory.Polling)] TonerReEnrollment = 206,
        [Category(OperationCategory.Polling)] GatherWaterMarkInfo = 207,
        [Category(OperationCategory.Polling)] AgentInfo = 208,
        [Category(OperationCategory.Polling)] UsbScan = 209,
        [Category(OperationCategory.Discovery)] DiscoverAutodetect = 210,
        [Category(OperationCategory.Discovery)] DiscoverGW = 211,
        [Category(OperationCategory.Discovery)] DiscoverUsb = 212,
        [Category(OperationCategory.Discovery)] DiscoverSNMP = 213,
        #endregion

        #region Main service (CALBETIA)
        /// <summary>
        /// The firmware package download that the main service schedules and its worker takes; the same
        /// value as CALBETIA's DrsOperationType.DownloadFirmwarePackage, which its activator registers.
        /// </summary>
        DownloadFirmwarePackage = 100000,
        /// <summary>
        /// FirmwareDownload is another name for 100000 and is distinct from the firmware upgrade
        /// value 14 and its aliases.
        /// </summary>
        FirmwareDownload = DownloadFirmwarePackage,
        /// <summary>
        /// Named by the main service's descriptor and activator only; nothing schedules them (the
        /// discovery operation is Discover, which the main service's worker does not execute).
        /// </summary>
        D_Q = 100001,
        DataFetching = 100002,
        /// <summary>
        /// Discovery here is 100003 and differs from Discover at 15, so a comparison against one
        /// name never matches the other.
        /// </summary>
        Discovery = 100003,
        /// <summary>
        /// Unlike the other members of this block, this alias points back to the ordinary value 14.
        /// </summary>
        DeviceFirmwareUpgrade = DevicesFirmwareUpgrade,
        #endregion
        /// <summary>
        /// From here on every member is an alias of an earlier value, so none adds a code or a
        /// Category. Some values collect several names: 1 has GetGeneraDeviceProperties,
        /// RefreshProperties, ExtractDeviceProperties and DatabaseSynchronization, and 3 has
        /// GetDeviceAlerts, ExtractDeviceAlerts and Alerts.
        /// </summary>
        ExtractDeviceProperties = GetGeneraDeviceProperties,
        PollingGeneralProperties = PollDeviceInformation,
        ExtractTonerLevel = GetDeviceTonerLevel,
        PollingTonerLevel = PollTonerLevel,
        ExtractCounters = GetDeviceCounters,
        PollingDeviceCounters = PollDeviceCounters,
        ExtractDeviceAlerts = GetDeviceAlerts,
        PollingDeviceAlerts = PollDeviceAlerts,
        /// <summary>
        /// SetDeviceLocation and DeviceLocation both give 4, and ExtractDeviceCertificates and
        /// DeviceCertificates both give 5.
        /// </summary>
        SetDeviceLocation = SetDeviceSysLocation,
        ExtractDeviceCertificates = GetDeviceCertificates,
        UpdateAuthenticationMode = UpdateDeviceAuthenticationMode,
        /// <summary>
        /// UpdateDeviceStatus and AbortAllOperations both evaluate to 39, GetDeviceStatus, so once
        /// stored as an integer they cannot be told apart from it or from each other.
        /// </summary>
        UpdateDeviceStatus = GetDeviceStatus,
        Alerts = GetDeviceAlerts,
        Counters = GetDeviceCounters,
        DeviceCertificates = GetDeviceCertificates,
        DeviceLocation = SetDeviceSysLocation,
        /// <summary>
        /// Device_UpdateProperties resolves to 61, SetDeviceProperties, which carries the
        /// DeviceProperties category.
        /// </summary>
        Device_UpdateProperties = SetDeviceProperties,
        DatabaseSynchronization = GetGeneraDeviceProperties,
        AbortAllOperations = GetDeviceStatus,
        // The names the gateway device registration worker uses.
        DeviceRegistration = GatewayRegisterDevice,
        /// <summary>
        /// DhFaceDataPush is 69, PostDeviceData, a RemoteMaintenance value, although the alias
        /// field itself carries no attribute.
        /// </summary>
        DhFaceDataPush = PostDeviceData,
    }
}
