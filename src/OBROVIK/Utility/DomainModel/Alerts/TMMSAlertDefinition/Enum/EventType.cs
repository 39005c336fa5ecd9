namespace OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition.Enum
{
    /// <summary>
    /// The event type.
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// Alert Toner Replacement Message Key
        /// </summary>
        TONER_REPLACED_K,
        
        /// <summary>
        /// Alert Toner Replacement Message Cyan
        /// </summary>
        TONER_REPLACED_C,
        
        /// <summary>
        /// Alert Toner Replacement Message Magenta
        /// </summary>
        TONER_REPLACED_M,
        
        /// <summary>
        /// Alert Toner Replacement Message Yellow
        /// </summary>
        TONER_REPLACED_Y,

        /// <summary>
        /// Alert Unknown Toner Message Key
        /// </summary>
        TONER_UNKNOWN_K,

        /// <summary>
        /// Alert Unknown Toner Message Cyan
        /// </summary>
        TONER_UNKNOWN_C,

        /// <summary>
        /// Alert Unknown Toner Message Magenta
        /// </summary>
        TONER_UNKNOWN_M,

        /// <summary>
        /// Alert Unknown Toner Message Yellow
        /// </summary>
        TONER_UNKNOWN_Y,

        /// <summary>
        /// Alert Maintenance Message A
        /// </summary>
        MAINTENANCE_KIT_REPLACED_A,
        
        /// <summary>
        /// Alert Maintenance Message B
        /// </summary>
        MAINTENANCE_KIT_REPLACED_B,
        
        /// <summary>
        /// Alert Maintenance Message C
        /// </summary>
        MAINTENANCE_KIT_REPLACED_C,
        
        /// <summary>
        /// Alert Maintenance Message D
        /// </summary>
        MAINTENANCE_KIT_REPLACED_D,
        
        /// <summary>
        /// Alert Maintenance Message E
        /// </summary>
        MAINTENANCE_KIT_REPLACED_E
    }
}
