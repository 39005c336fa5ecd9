using System;

namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// Represents all the sub operation types that can be supported by the library.
    /// </summary>
    public enum SubOperationType
    {
        /// <summary>
        /// Sub-operation types are numbered in blocks by feature: 100 device, 200 settings, 300
        /// address book, 400 users, 500 document box, 600 firmware components, 700 applications,
        /// 800 optional functions, 900 certificates, and so on. Members without an explicit value
        /// take the previous value plus one.
        /// </summary>
        Device = 100,
        Network,
        /// <summary>
        /// Value 102: the key of a polling operation's result in its detailed result.
        /// </summary>
        PollingJobResult,
        /// <summary>
        /// The settings block runs from 200 to ValidateDevices at 204.
        /// </summary>
        SystemSettings = 200,
        DefaultSettings,
        NetworkSettings,
        AdvancedSettings,
        ValidateDevices,
        /// <summary>
        /// The restart that applies changed device settings: a full device restart, or a reboot of the
        /// network part only.
        /// </summary>
        SUBJOB_APPLY_CONFIGURATION_FROM_RESTART_DEVICE,
        SUBJOB_APPLY_CONFIGURATION_FROM_REBOOT_DEVICE,
        // Names the device settings worker uses.
        DEVICESETTINGS_APPLY_SCHEDULE_TASK_DEVICE_SETTINGS = ValidateDevices,
        SetOptionInNetwork = NetworkSettings,
        SetOptionInWAN = NetworkSettings,
        SetOptionOnManagement = SystemSettings,
        SetAdvancedOptions = AdvancedSettings,
        MessageBoardCreate = PanelNoteAdd,
        MessageBoardDelete = PanelNoteDelete,
        MessageBoardEdit = PanelNoteEdit,
        MessageBoardModify = PanelNoteEdit,
        /// <summary>
        /// The address book block runs from 300 to ExportAddressBook at 310.
        /// </summary>
        AddContact = 300,
        DeleteContact,
        EditContact,
        AddGroup,
        DeleteGroup,
        EditGroup,
        AddOneTouchKey,
        DeleteOneTouchKey,
        EditOneTouchKey,
        GetAddressBook,
        ExportAddressBook,
        /// <summary>
        /// The users block runs implicitly from 400. RefreshDevideUserList lands on 411;
        /// ImportDeviceUsersParseFile is pinned to 415.
        /// </summary>
        AddUser = 400,
        DeleteUser,
        EditUser,
        AddSimpleLoginKey,
        DeleteSimpleLoginKey,
        EditSimpleLoginKey,
        AddNetworkGroup,
        DeleteNetworkGroup,
        EditNetworkGroup,
        AuthenticationSettings,
        PasswordPolicy,
        RefreshDevideUserList,
        ImportDeviceUsersParseFile = 415,
        /// <summary>
        /// Pinned to 412.
        /// </summary>
        ExportDeviceUsersFileId = 412,
        /// <summary>
        /// Value 413. RefreshSimpleLoginKeys is 414.
        /// </summary>
        NetworkGroupAuthorization,
        RefreshSimpleLoginKeys,
        /// <summary>
        /// The document box block runs from 500 to MoveDocument at 507.
        /// </summary>
        AddBox = 500,
        DeleteBox,
        EditBox,
        ImportDocumentData,
        ImportSystemData,
        DeleteDocument,
        EditDocument,
        MoveDocument,
        /// <summary>
        /// The firmware component block starts at 600. The numbers in the trailing comments do not
        /// equal the member value minus 600; for example FINISHER_3000_BOOKLET is 611.
        /// </summary>
        FW_PACKAGE = 600,   //<Upload W2 Firmware Package>
        MAIN,   //<W2_j_main>
        ENGINE,//<W2_j_EngineFirmware>
        PANEL,
        SCANNER,//<W2_j_scan>
        /// <summary>
        /// Pinned to 605, which equals what the implicit count after SCANNER (604) already gives.
        /// </summary>
        HIGH_VOLT_CPU = 605,//<W2_j_HighvoltageCpu>
        MOTER_CPU,//<W2_j_MotorCpu>
        SLEEP_CPU,  //<W2_j_Sleep_cpu>
        FINISHER_1000,
        FINISHER_3000_MAIN,
        FINISHER_3000_INNER_TRAY,
        FINISHER_3000_BOOKLET,//10
        MAIL_BOX,
        FEEDER_500_X_2,
        FEEDER_3000,
        DOCUMENT_PROCESSOR_SIMPLE,
        DOCUMENT_PROCESSOR_DUPLEX,
        FAX_FIRMWARE_PORT_1,//16
        FAX_FIRMWARE_PORT_2,
        OPTION_LANGUAGE,
        DICTIONARY_DATA,
        BROWSER_DATA,   //<W2_j_Browser>
        COLOR_TABLE_1,//20
        COLOR_TABLE_2,
        ENGINE_IO,
        ENGINE_LSU,
        ENGINE_FUSER,
        BRIDGE_UNIT,//25
        HANGER_FINISHER,
        COPY_COLOR_TABLE_1,
        COPY_COLOR_TABLE_2,
        FEEDER_500_X_2_OUT_SIDE,
        FEEDER_3000_OUT_SIDE,//30
        FEEDER_A3_SIDE_MULTI_TRAY,
        FINISHER_4000_MAIN,
        FINISHER_4000_BOOKLET,
        FINISHER_4000_PUNCH_UNIT,
        FEEDER_A4_SIDE_DECK,//35
        PDF_RESOURCE,   //<W2_j-PDF_Resource>
        A4_OPTION_CASSETTE_2,
        A4_OPTION_CASSETTE_3,
        A4_OPTION_CASSETTE_4,
        A4_OPTION_CASSETTE_5,//40
        A4_OPTION_CASSETTE_6,
        A4_BULK_FEEDER,
        VIDEO_CPU,
        MAIN_PANEL,
        OCR_DICTIONARY_DATA,//45
        OPTION_NIC,
        OPTION_NIC2,
        A4_OPTION_CASSETTE,
        FAX_FIRMWARE,
        NETWORK_MASTER,//50
        ENHANCEMENT_PACKAGE,
        OTHER,
        ZZZ_NO_DEFINED,
        FEEDER_1500_X_2,
        A3_OPTION_CASSETTE,//55
        INNER_FINISHER,
        INNER_FINISHER_PUNCH_UNIT,
        /// <summary>
        /// ECM is 659. The value 660 is left unused because the next member is pinned to 661.
        /// </summary>
        ECM,    // 58
        /// <summary>
        /// The platform and application components run from 661 to SERVICE_COOP_APPLICATION at 674.
        /// </summary>
        PRODUCT_LINE_PLATFORM = 661,
        EXTENSION_SERVICE_PLATFORM,
        COMMON_BASIC_APPLICATION,   //W2_j_common_basic_application
        SYSTEM_SETTING_APPLICATION,     //W2_j_system_setting_application
        MAINTENANCE_APPLICATION,        //W2_j_maintenance_application
        COPY_APPLICATION,               //W2_j_copy_application
        PRINT_APPLICATION,              //W2_j_print_application
        SEND_APPLICATION,               //W2_j_send_application
        BOX_APPLICATION,                //W2_j_box_application
        FAX_APPLICATION,                //W2_j_fax_application
        WEB_PAGE_APPLICATION,           //W2_j_web_page_application
        AUTHENTICATION_APPLICATION,     //W2_j_authentication_application
        PANEL_APPLICATION,              //W2_j_panel_application
        SERVICE_COOP_APPLICATION,       //W2_j_service_coop_application
        /// <summary>
        /// Pinned to 675, which follows SERVICE_COOP_APPLICATION without a gap. The trailing
        /// numbers on this and the following lines are not the member values.
        /// </summary>
        DF_MAILBOX = 675,               // 167
        DOCUMENT_PROCESSOR,             //176
        FINISHER_300_INNER,             //177
        PAPER_FEEDER_COMMON,            //191
        DOCUMENT_FINISHER,              //192
        COMMON_PAPER_FEEDER,            //193
        FINISHER_SUB,                   //194
        CARD_READER,                    //23
        HANDWRITING_ENHANCEMENT,        //203
        SUPER_RESOLUTION_IMAGING,       //204
        INSERTER,                       //205
        DOCUMENT_FINISHER_4000_STAPLE_100,  //213
        Z_FOLD_UNIT,    //214
        FEEDER_500,     //215
        SHIFT_REGISTRY, //216
        IMAGE_DEFECT_DETECTION,         //217
        /// <summary>
        /// Value 691. Only 692 to 699 remain before AppInstall is pinned to 700.
        /// </summary>
        CONFIDENTIAL_DOCUMENT_DETECTION,    //218
        // The firmware upgrade worker's names of the firmware parts above, and of its device check.
        EmptyName = ZZZ_NO_DEFINED,
        OcrFirmware = OCR_DICTIONARY_DATA,
        FirmwareECM = ECM,
        InnerFinisher = INNER_FINISHER,
        Fax = FAX_FIRMWARE,
        EngineFirmware = ENGINE,
        Scanner = SCANNER,
        OptionalCassette2 = A4_OPTION_CASSETTE_2,
        OptionalCassette3 = A4_OPTION_CASSETTE_3,
        OptionalCassette4 = A4_OPTION_CASSETTE_4,
        Highvolt = HIGH_VOLT_CPU,
        Mailbox = MAIL_BOX,
        Finisher1000 = FINISHER_1000,
        Finisher3000Main = FINISHER_3000_MAIN,
        SleepCPU = SLEEP_CPU,
        System = MAIN,
        Browser = BROWSER_DATA,
        Directory = DICTIONARY_DATA,
        Motor = MOTER_CPU,
        OptionalLanguage = OPTION_LANGUAGE,
        Panel = PANEL,
        SubPanel = OTHER,
        PrinterColorTable1 = COLOR_TABLE_1,
        PrinterColorTable2 = COLOR_TABLE_2,
        CopyColorTable1 = COPY_COLOR_TABLE_1,
        CopyColorTable2 = COPY_COLOR_TABLE_2,
        EngineIO = ENGINE_IO,
        EngineLSU = ENGINE_LSU,
        EngineFuser = ENGINE_FUSER,
        BridgeUnit = BRIDGE_UNIT,
        Finisher4000Booklet = FINISHER_4000_BOOKLET,
        Finisher4000PunchUnit = FINISHER_4000_PUNCH_UNIT,
        PdfResource = PDF_RESOURCE,
        VideoCPU = VIDEO_CPU,
        ProductLinePlatform = PRODUCT_LINE_PLATFORM,
        ExtenstionServicePlatform = EXTENSION_SERVICE_PLATFORM,
        WebPageApp = WEB_PAGE_APPLICATION,
        ServiceCooperationApp = SERVICE_COOP_APPLICATION,
        AuthApp = AUTHENTICATION_APPLICATION,
        FaxApp = FAX_APPLICATION,
        BoxApp = BOX_APPLICATION,
        PrintApp = PRINT_APPLICATION,
        CopyApp = COPY_APPLICATION,
        MaintenanceApp = MAINTENANCE_APPLICATION,
        CommonBasicApp = COMMON_BASIC_APPLICATION,
        A4PaperFeeder = FEEDER_A4_SIDE_DECK,
        Feeder3000 = FEEDER_3000,
        OptionalCassette = A4_OPTION_CASSETTE,
        Feeder = FEEDER_500_X_2,
        MultiSideTray = FEEDER_A3_SIDE_MULTI_TRAY,
        Finisher3000_4000Main = FINISHER_4000_MAIN,
        DocumentFinisherMailbox = DF_MAILBOX,
        DocumentProcessor = DOCUMENT_PROCESSOR,
        DocumentFinisherInner = FINISHER_300_INNER,
        DocumentFinisherMainCommon = PAPER_FEEDER_COMMON,
        DocumentFinisher = DOCUMENT_FINISHER,
        FUValidateDeviceAvailability = FW_PACKAGE,
        /// <summary>
        /// The application block runs from 700 to AppGetList at 706.
        /// </summary>
        AppInstall = 700,
        AppActivateTrial,
        AppActivateOfficial,
        AppDeactivate,
        AppUninstall,
        AppUpdate,  //  HyPAS App update
        AppGetList,
        /// <summary>
        /// Value 800; FuncActivateOfficial is 801.
        /// </summary>
        FuncActivateTrial = 800,
        FuncActivateOfficial,
        /// <summary>
        /// The certificate block runs from 900 to ViewCsr at 907.
        /// </summary>
        CertInstall = 900,
        CertDelete,
        CertAssignProtocal,
        AddScep,
        EditScep,
        ClearScep,
        RenewScep,
        ViewCsr,
        /// <summary>
        /// The panel note block runs from 1000 to PanelNote at 1003.
        /// </summary>
        PanelNoteAdd = 1000,
        PanelNoteDelete,
        PanelNoteEdit,
        PanelNote,
        Text = 1100,
        File,
        /// <summary>
        /// Direct is 1200, Gateway 1201 and ImportKna 1202. The value 1203 is left unused because
        /// GetOptionalFunctions is pinned to 1204.
        /// </summary>
        Direct = 1200,
        Gateway,
        ImportKna,
        GetOptionalFunctions = 1204,
        /// <summary>
        /// The export block runs from 1301 to ByDeviceReportResultGet at 1305; the last two name the
        /// archives of export results that the view service hands out.
        /// </summary>
        ExportView = 1301,
        ExportGenerateReport,
        ExportDevicesWithColumns,
        GroupReportResultGet,
        ByDeviceReportResultGet,
        Notify = 1401,
        TcpSendData = 1501,
        /// <summary>
        /// DeviceRegistration is 1510 and DeviceDiscovery 1511. SCEPImportSingle is pinned to 1512,
        /// which matches the implicit count.
        /// </summary>
        DeviceRegistration = 1510,
        DeviceDiscovery,
        SCEPImportSingle = 1512,
        /// <summary>
        /// Value 1513. The remote services members run to
        /// RemoteServicesDORDALIXCommunicationProtocolService at 1517.
        /// </summary>
        RemoteServicesSettings,
        DeviceProxySettings,
        RemoteServicesRemoteOperation,
        RemoteServicesAiDiagnosticService,
        RemoteServicesDORDALIXCommunicationProtocolService,
        /// <summary>
        /// Pinned far outside the other blocks, at 100100. It does not affect the members after it,
        /// because the next member has its own explicit value.
        /// </summary>
        UpdateLicenseInfo = 100100,
        /// <summary>
        /// Pinned to 1601. The cloud access members take 1601 to 1604. The Job Accounting members
        /// below continue implicitly from 1605 (GetDeviceAccountSettings) to 1619 (RemoveAccount).
        /// </summary>
        AddCloudAccess = 1601,
        DeleteCloudAccess,
        EditCloudAccess,
        /// <summary>
        /// Value 1604. Inserting a member here shifts every Job Accounting value after it.
        /// </summary>
        ImportCloudAccess,

        #region Job Accounting
        /// <summary>
        /// Retrieves list of accounts on device.
        /// </summary>
        GetDeviceAccountSettings,
        /// <summary>
        /// Sets Job Accounting options on device
        /// </summary>
        SetJobAccountingSettings,
        /// <summary>
        /// Sets media type settings on target device
        /// </summary>
        SetMediaTypeSettings,
        /// <summary>
        /// Sets error handling options on device
        /// </summary>
        SetErrorHandlingSettings,
        /// <summary>
        /// Sets additional data associated with account on device
        /// </summary>
        SetAdditionalSettings,
        /// <summary>
        /// Returns capabilities with which a target device should manage every device in list
        /// </summary>
        ManageDevice,
        /// <summary>
        /// Disables Job Acounting with which managed devices on device
        /// </summary>
        DontManageDevice,
        /// <summary>
        /// Retrieves suffiency of account numbers on a device
        /// </summary>
        GetDeviceAccountsList,
        /// <summary>
        /// Retrieves properties of each account
        /// </summary>
        AccountProperties,
        /// <summary>
        /// Resets all counters of an account to default on a device
        /// </summary>
        ResetCounters,
        /// <summary>
        /// Exports Job accounting data of each device to csv
        /// </summary>
        ExportJobAccounting,
        /// <summary>
        /// Holds value of fileId for export job accounting of device(s)
        /// </summary>
        ExportJobAccountingFileId,
        /// <summary>
        /// Manage account devices.
        /// </summary>
        ManageAccountDevices,
        /// <summary>
        /// Add new HWUA account
        /// </summary>
        NewAccount,
        /// <summary>
        /// Remove HWUA account
        /// </summary>
        RemoveAccount,
        #endregion

        #region Media Catalog

        /// <summary>
        /// The Media Catalog block starts at 1701, which leaves 1620 to 1700 free after the Job
        /// Accounting run.
        /// </summary>
        ExportSizeList = 1701,
        ImportSizeList,
        ExportMediaGroup,
        ImportMediaGroup,
        /// <summary>
        /// Value 1705. The value 1706 is left unused because ImportICCProfile is pinned to 1707.
        /// </summary>
        SubmitManageProfiles,
        /// <summary>
        /// Value 1707. The departmental properties that follow are pinned to 1708, 1709 and 1710.
        /// From there the departmental entries count on implicitly: AddDepartmentalContact is 1711
        /// through ExportAddressBookIndividual at 1721, then GetJob is 1722, CancelJob 1723 and
        /// ExportJob 1724.
        /// </summary>
        ImportICCProfile = 1707,


        #endregion [Media Catalog]

        #region Departmental Address Book

        /// <summary>
        /// Adds contact properties to departmental address book entry.
        /// </summary>
        AddDepartmentalProperty = 1708,
        /// <summary>
        /// Removes contact properties from departmental address book entry.
        /// </summary>
        DeleteDepartmentalProperty = 1709,
        /// <summary>
        /// Edits existing contact properties of departmental address book entry.
        /// </summary>
        EditDepartmentalProperty = 1710,
        /// <summary>
        /// Adds contact to departmental address book of the device.
        /// </summary>
        AddDepartmentalContact,
        /// <summary>
        /// Deletes contact of departmental address book of the device.
        /// </summary>
        DeleteDepartmentalContact,
        /// <summary>
        /// Edits contact of departmental address book of the device.
        /// </summary>
        EditDepartmentalContact,
        /// <summary>
        /// Adds group to departmental address book of the device.
        /// </summary>
        AddDepartmentalGroup,
        /// <summary>
        /// Deletes group of departmental address book of the device.
        /// </summary>
        DeleteDepartmentalGroup,
        /// <summary>
        /// Edits group of departmental address book of the device.
        /// </summary>
        EditDepartmentalGroup,
        /// <summary>
        /// Adds one touch key to departmental address book on the device.
        /// </summary>
        AddDepartmentalOneTouchKey,
        /// <summary>
        /// Deletes one touch key of departmental address book on the device.
        /// </summary>
        DeleteDepartmentalOneTouchKey,
        /// <summary>
        /// Edits one touch key of departmental address book on the device.
        /// </summary>
        EditDepartmentalOneTouchKey,
        /// <summary>
        /// Gets departmental address book.
        /// </summary>
        GetAddressBookIndividual,
        /// <summary>
        /// Export all addresses of a device in csv format.
        /// </summary>
        ExportAddressBookIndividual,

        #endregion

        #region Job

        /// <summary>
        /// Retrieves list of jobs from device
        /// </summary>
        GetJob,
        /// <summary>
        /// Instructs device to cancel active job
        /// </summary>
        CancelJob,
        /// <summary>
        /// Export list of jobs as csv to local file system.
        /// </summary>
        ExportJob,

        #endregion
        DeviceProperties = Device,
        // The name the device registration worker reports its operation under.
        DeviceInitialization = DeviceRegistration,
    }
}
