namespace OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition.Enum
{
    /// <summary>
    /// The alert optional information type.
    /// </summary>
    public enum AlertOptionalInformationType
    {
        /// <summary>
        /// Alert JAM_FACTOR
        /// </summary>
        JAM_FACTOR,

        /// <summary>
        /// Alert JAM_FEEDER
        /// </summary>
        JAM_FEEDER,

        /// <summary>
        /// Alert JAM_TRAY
        /// </summary>
        JAM_TRAY,

        /// <summary>
        /// Alert JAM_PAPER_TYPE 
        /// </summary>
        JAM_PAPER_TYPE,

        /// <summary>
        /// Alert JAM_PAPER_SIZE 
        /// </summary>
        JAM_PAPER_SIZE,

        /// <summary>
        /// Alert JAM_PAPER_FACE 
        /// </summary>
        JAM_PAPER_FACE
    }
}
