namespace OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition.Enum
{
    /// <summary>
    /// The alert type.
    /// </summary>
    public enum AlertType
    {
        /// <summary>
        /// General error.
        /// </summary>
        ERROR = 2,

        /// <summary>
        /// General warning.
        /// </summary>
        WARNING = 1,

        /// <summary>
        /// Normal status.
        /// </summary>
        NORMAL = 0
    }
}
