namespace OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition.Enum
{
    /// <summary>
    /// The toner type.
    /// </summary>
    public enum TonerType
    {
        /// <summary>
        /// Toner container cyan.
        /// </summary>
        TONER_CONTAINER_CYAN = 0,

        /// <summary>
        /// Toner container magenta.
        /// </summary>
        TONER_CONTAINER_MAGENTA,

        /// <summary>
        /// Toner container yellow.
        /// </summary>
        TONER_CONTAINER_YELLOW,

        /// <summary>
        /// Toner container black.
        /// </summary>
        TOERN_CONTAINER_BLACK,

        /// <summary>
        /// Waste toner box.
        /// </summary>
        WASTE_TONER_BOX
    }
}
