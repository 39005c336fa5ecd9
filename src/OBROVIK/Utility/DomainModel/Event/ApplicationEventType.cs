namespace OBROVIK.Utility.DomainModel.Event
{
    /// <summary>
    /// Application-wide event sent between the services; NONE is 0. The events that tasks can be
    /// triggered by have the numbers of their TriggerEventType, which a task's trigger stores and
    /// the rule manager looks up by the reported event.
    /// </summary>
    public enum ApplicationEventType
    {
        NONE = 0,
        DevicesDiscovered = 1,
        DevicesDeleted = 2,
        OBROVIKStarted = 3,
        UserSessionBegin = 4,
        Shutdown,
        DataReset,
        Maintenance,
        CreateSystemStatus,
        SystemStatusTimerEvent,
        DevicePollingDone,
        DeviceOfflineStatusChanged,
        TaskFailed,
        PersistentTaskStarted,
        PersistentTaskFinished,
        TempTaskStarted,
        TempTaskFinished,
        ReservedTaskStatusChanged,
        GWDevicesDiscovered,
        GWManualDiscovery,
        GWManualRegistered,
        GWPollingCompleted,
        GWMaintenanceRestart,
        GWReset,
        GatewayServicesDiscovered,
        CertificateWillExpire,
        CertificatePurged,
        ScepCertificateExpired,
        ScepCACertificateExpired,
        ScepCertificateDeleted,

        /// <summary>
        /// Other spellings of the events above.
        /// </summary>
        ApplicationStarted = OBROVIKStarted,
        MaintenanceStart = Maintenance,
        DevicesDiscoveredEvent = DevicesDiscovered,
        NewDevicesDiscovered = DevicesDiscovered,
        GWNewDevicesDiscovered = GWDevicesDiscovered,
        TaskFinished = TempTaskFinished,
        TaskFinishedEvent = TempTaskFinished,
        PersisTaskStarted = PersistentTaskStarted,
        PersisTaskFinished = PersistentTaskFinished,
        TaskPersistentBegins = PersistentTaskStarted,
        TaskPersistentFinished = PersistentTaskFinished,
        TaskTemporaryBegins = TempTaskStarted,
        TaskTemporaryFinished = TempTaskFinished,
        GWManualRegisterd = GWManualRegistered,
        GatewayPollingCompleted = GWPollingCompleted,
        gw_polling_completed = GWPollingCompleted
    }
}
