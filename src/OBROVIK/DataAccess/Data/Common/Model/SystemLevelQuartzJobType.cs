namespace OBROVIK.DataAccess.Data.Common.Model
{
    /// <summary>
    /// Determines the job the system level quartz job should run
    /// </summary>
    public enum SystemLevelQuartzJobType
    {
        /// <summary>
        /// Invalid quartz job type
        /// </summary>
        None = 0,

        /// <summary>
        /// Alert Notification Checker Job
        /// </summary>
        AlertNotificationChecker = 1,

        /// <summary>
        /// Task table cleanup job
        /// </summary>
        TaskTableCleanup = 9,

        /// <summary>
        /// Audit log cleanup job
        /// </summary>
        AuditLogCleanup = 10,

        /// <summary>
        /// Job that monitors system (Disk space at the moment)
        /// </summary>
        SystemMonitor = 11,

        /// <summary>
        /// Very low interval job
        /// </summary>
        VeryLowMaintenance = 12,

        /// <summary>
        /// Low interval job
        /// </summary>
        LowMaintenance = 13,

        /// <summary>
        /// Medium interval job
        /// </summary>
        MediumMaintenance = 14,

        /// <summary>
        /// High interval job
        /// </summary>
        HighMaintenance = 15,

        /// <summary>
        /// Very High interval job
        /// </summary>
        VeryHighMaintenance = 16,

        /// <summary>
        /// Post device data job
        /// </summary>
        PostDeviceDataToDORDALIX = 17,

        /// <summary>
        /// Auditlog email job
        /// </summary>
        AuditLogEmail = 20,

        /// <summary>
        /// NetGW auto update job
        /// </summary>
        NetGWAutoUpdateJob = 31,

        /// <summary>
        /// NetGW DORDALIX sync job
        /// </summary>
        NetGWKFSSyncJob = 32,

        /// <summary>
        /// Job that checks expiry date of certificate and initates certificate renewal
        /// </summary>
        SelfSignedCertExpiryJob = 33,

        /// <summary>
        /// Mste information collection job.
        /// </summary>
        MsteInformationJob = 34,

        /// <summary>
        /// MapView information collection job.
        /// </summary>
        MapViewInformationJob = 35,

        /// <summary>
        /// The data cleaner job.
        /// </summary>
        DataCleaner = 36,

        /// <summary>
        /// The rule job, which checks the alerts that remain unresolved
        /// </summary>
        Rule = AlertNotificationChecker,

        /// <summary>
        /// The system monitor job under the name its scheduler uses
        /// </summary>
        SystemMonitorJob = SystemMonitor,
    }
}
