/*
 * Names each clustered scheduler; an IClusteredJob reports one through its Scheduler property, and
 * ISchedulerManagerFactory.CreateSchedulerManager takes one to build a manager. Values are
 * numbered from 0 in declaration order, so inserting or reordering members changes their numbers.
 */
namespace OBROVIK.Utility.Scheduler.Environment
{
    public enum ClusteredSchedulerType
    {
        TaskScheduler,
        DiscoveryScheduler,
        ReportScheduler,
        PollingScheduler,
        RuleScheduler,
        DataSenderScheduler,
        DataProcessorScheduler,
        AuditLogscheduler,
        SystemMonitorScheduler,
        LicenseExpirationNotification,
        LicenseExpirationRestart,
        MaintenanceScheduler,
        GWAuditLogsScheduler,
        GWAgentLogsScheduler,
        GWGWGernalInfoScheduler,
        GWDevicesPostScheduler,
        AutoUpdateScheduler,
        SelfSignedCertExpiryScheduler,
        GWMaintenanceRestartScheduler,
        DataCleanerScheduler,
        GWEnhanceLogScheduler,
        ScepPollingScheduler,
        Memory,
    }
}
