namespace OBROVIK.DataAccess.Data.Analytics.Model.Enum
{
    /// <summary>
    /// Contains the sequence of the analytics data model types.
    /// </summary>
    public enum DataModelType
    {
        /// <summary>
        /// The list of enum members with their description.
        /// TaskGeneralInformation(1): Task Information
        /// TaskMaintenanceInformation(2): Task Processing Information
        /// PollingMaintenanceInformation(3): Continuous-monitoring Tasks Polling Data
        /// DeviceMaintenanceInformation(4): Device meta data
        /// DeviceModelInformation(5): Devices by models
        /// AddressBookMaintenanceInformation(6): Address Book Information
        /// HyPASMaintenanceInformation(7): Secure Prints 
        /// SmartDiscoveryInformation(8): Smart Discovery Information
        /// SystemConfigurationInformation(9): System Configuration Information
        /// RestartInformation(10): Tasks Related to restart
        /// DeviceSystemSettingsInformation(11): Device system settings details
        /// DeviceDefaultSettingsInformation(12): Device default settings details
        /// DeviceNetworkSettingsInformation(13): Device network settings details
        /// DeviceAdvancedSettingsInformation(14): Device advanced settings details
        /// DocumentBoxInformation(15): Document box settings details
        /// DeviceUsersInformation(16): Users device data
        /// NotificationInformation(17): Notification Information
        /// ReportInformation(18): Report Information
        /// MapViewInformation(19): Map View Information
        /// MsteInformation(20): Mste Information
        /// </summary>
        TaskGeneralInformation = 1,
        /// <summary>
        /// Values are fixed ids; changing or reusing one would mismatch stored and sent analytics
        /// data.
        /// </summary>
        TaskMaintenanceInformation = 2,
        PollingMaintenanceInformation = 3,
        DeviceMaintenanceInformation = 4,
        DeviceModelInformation = 5,
        AddressBookMaintenanceInformation = 6,
        HyPASMaintenanceInformation = 7,
        SmartDiscoveryInformation = 8,
        SystemConfigurationInformation = 9,
        RestartInformation = 10,
        DeviceSystemSettingsInformation = 11,
        DeviceDefaultSettingsInformation = 12,
        DeviceNetworkSettingsInformation = 13,
        DeviceAdvancedSettingsInformation = 14,
        DocumentBoxInformation = 15,
        DeviceUsersInformation = 16,
        NotificationInformation = 17,
        ReportInformation = 18,
        MapViewInformation = 19,
        MsteInformation = 20
    }
}
