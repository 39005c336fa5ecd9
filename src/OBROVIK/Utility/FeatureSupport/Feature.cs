/*
 * Enumerates the product's features and tags each one with a RequiresFeatureSet attribute for
 * every FeatureSet edition under which it is listed. The editions are Exstream, Advanced,
 * Essential, Lite and UUG. Putting the same attribute on one member several times compiles only
 * because that attribute's usage allows multiple instances. ProcessController is fixed at 0, and
 * each later member takes the next integer in declaration order, up to Main at 54. The enum holds
 * no logic, only these numbers and tags, and a member with no tag, such as
 * DORDALIXGatewayAndDeviceRegistration, names no edition.
 */
using FeatureSupport.Internal;
using OBROVIK.Utility.DomainModel.FeatureSupport;

namespace OBROVIK.Utility.FeatureSupport
{
    /// <summary>
    /// Product features. Each RequiresFeatureSet attribute names one edition in which the feature
    /// is listed, and a feature may carry several.
    /// </summary>
    public enum Feature
    {        
        /// <summary>
        /// ProcessController is pinned to zero. The members after it take implicit values in order,
        /// so inserting or reordering members shifts every later number.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        [RequiresFeatureSet(FeatureSet.UUG)]
        ProcessController = 0,

        /// <summary>
        /// ServiceRegistry takes value 1, the slot right after ProcessController's pinned zero, and
        /// lists all five editions.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        [RequiresFeatureSet(FeatureSet.UUG)]
        ServiceRegistry,

        /// <summary>
        /// Unlike its neighbours, this entry leaves UUG out of its list of editions.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        SystemGeneral,

        /// <summary>
        /// Value 3; like SystemGeneral at 2, this entry lists four editions and leaves UUG out.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        AnonymousDataCollection,

        /// <summary>
        /// TaskManagement is value 4 and lists all five editions again, UUG included.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        [RequiresFeatureSet(FeatureSet.UUG)]
        TaskManagement,


        /// <summary>
        /// AutomaticConfigurations is value 5 and is listed without UUG.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        AutomaticConfigurations,

        /// <summary>
        /// Discovery, Polling and RuleManagement (values 6 to 8) each list all five editions.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        [RequiresFeatureSet(FeatureSet.UUG)]
        Discovery,

        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        [RequiresFeatureSet(FeatureSet.UUG)]
        Polling,

        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        [RequiresFeatureSet(FeatureSet.UUG)]
        RuleManagement,

        /// <summary>
        /// AddressBook (9) and AuditLog (10) leave UUG out; AddressBookIndividual further down
        /// lists the same four editions.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        AddressBook,

        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        AuditLog,

        /// <summary>
        /// AuthService is value 11 and lists all five editions.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        [RequiresFeatureSet(FeatureSet.UUG)]
        AuthService,

        /// <summary>
        /// CertificateManagement is value 12; the two DORDALIX entries after it take 13 and 14.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        CertificateManagement,

        /// <summary>
        /// Listed for the Advanced edition only.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Advanced)]
        DORDALIXDeviceRegistration,

        /// <summary>
        /// Carries no RequiresFeatureSet attribute, so it names no edition at all.
        /// </summary>
        DORDALIXGatewayAndDeviceRegistration,

        /// <summary>
        /// DeviceService is value 15. DORDALIXGatewayAndDeviceRegistration has no tag but still
        /// holds slot 14, so removing it would lower this value and every later one by one.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        [RequiresFeatureSet(FeatureSet.UUG)]
        DeviceService,

        /// <summary>
        /// DeviceSettings, FileStorage and FirmwareUpgrade (16 to 18) share the same four editions,
        /// without UUG.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        DeviceSettings,

        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        FileStorage,

        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        FirmwareUpgrade,

        /// <summary>
        /// HyPAS is value 19 and lists all five editions.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        [RequiresFeatureSet(FeatureSet.UUG)]
        HyPAS,

        /// <summary>
        /// Notifications is value 20 and lists four editions, without UUG.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        Notifications,

        /// <summary>
        /// OptionalFunctions is value 21, so Reports below takes 22.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        [RequiresFeatureSet(FeatureSet.UUG)]
        OptionalFunctions,

        /// <summary>
        /// Exstream is not in this list, although most neighbouring features include it.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        Reports,

        /// <summary>
        /// DeviceRestart is value 23 and carries the Exstream tag that Reports lacks, along with
        /// Advanced, Essential and Lite.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        DeviceRestart,

        /// <summary>
        /// SystemConfiguration is value 24 and lists all five editions; Users, at 25, lists only
        /// two.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        [RequiresFeatureSet(FeatureSet.UUG)]
        SystemConfiguration,

        /// <summary>
        /// Listed only for Advanced and Essential.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        Users,

        /// <summary>
        /// Views is value 26 and lists all five editions.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        [RequiresFeatureSet(FeatureSet.UUG)]
        Views,

        /// <summary>
        /// KNAMigration (27) has the same two editions as Users: Advanced and Essential.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        KNAMigration,

        /// <summary>
        /// Dashboard is value 28 and lists all five editions.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        [RequiresFeatureSet(FeatureSet.UUG)]
        Dashboard,

        /// <summary>
        /// TonerReplacementPrediction through DocumentBoxService (29 to 32) each list four
        /// editions, without UUG.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        TonerReplacementPrediction,

        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        MaintenanceService,

        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        DeviceUserManagement,

        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        DocumentBoxService,

        /// <summary>
        /// Essential is the only edition listed.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Essential)]
        Clustering,

        /// <summary>
        /// SmartDiscovery (34) follows Clustering at 33 and lists the same three editions as
        /// Reports: Advanced, Essential and Lite.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        SmartDiscovery,

        /// <summary>
        /// TCPSendData is value 35 and lists four editions, without UUG.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        TCPSendData,

        /// <summary>
        /// The Gateway entries from here on are listed for Lite only.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Lite)]
        GatewayNAutoUpgrade,

        /// <summary>
        /// Value 37, after GatewayNAutoUpgrade at 36.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Lite)]
        GatewayNRegistation,

        [RequiresFeatureSet(FeatureSet.Lite)]
        GatewayNDeviceRegistation,

        /// <summary>
        /// GatewayNPostData closes the run of Lite-only entries at value 39.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Lite)]
        GatewayNPostData,

        /// <summary>
        /// SCEP (40) lists only Advanced and Essential.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        SCEP,

        /// <summary>
        /// BackupRestoreDb (41) is the first entry here to list exactly Exstream, Advanced and
        /// Essential, without Lite or UUG. Distribution, MapView, SnmpTrap and
        /// RemoteServicesSettings (43 to 46) list the same three.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        BackupRestoreDb,

        /// <summary>
        /// Exstream is the only edition listed.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        LicenseGeneration,

        /// <summary>
        /// Distribution is value 43, right after LicenseGeneration at 42.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        Distribution,

        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        MapView,

        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        SnmpTrap,

        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        RemoteServicesSettings,

        /// <summary>
        /// DataCleaner (47) adds Lite back to the three editions of the entries above it.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        DataCleaner,

        /// <summary>
        /// DeviceListService is value 48 and lists all five editions.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        [RequiresFeatureSet(FeatureSet.UUG)]
        DeviceListService,

        /// <summary>
        /// This and the next two entries are listed for Advanced only.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Advanced)]
        CloudAccess,

        /// <summary>
        /// JobAccountingService is value 50, between CloudAccess at 49 and MediaCatalog at 51.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Advanced)]
        JobAccountingService,

        [RequiresFeatureSet(FeatureSet.Advanced)]
        MediaCatalog,

        /// <summary>
        /// AddressBookIndividual is value 52, with the same four editions as AddressBook.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        AddressBookIndividual,

        /// <summary>
        /// Being the last member, new features appended after it keep all earlier numeric values.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        Job,

        /// <summary>
        /// Main holds value 54 and is the last member, with Job at 53 just before it. A feature
        /// appended after Main would take 55 and leave values 0 through 54 unchanged.
        /// </summary>
        [RequiresFeatureSet(FeatureSet.Exstream)]
        [RequiresFeatureSet(FeatureSet.Advanced)]
        [RequiresFeatureSet(FeatureSet.Essential)]
        [RequiresFeatureSet(FeatureSet.Lite)]
        [RequiresFeatureSet(FeatureSet.UUG)]
        Main,
    }
}
