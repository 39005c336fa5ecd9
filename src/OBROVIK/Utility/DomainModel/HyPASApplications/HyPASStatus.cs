namespace OBROVIK.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Contains info about the HyPAS status.
    /// </summary>
    public enum HyPASStatus
    {
        /// <summary>
        /// Indicates not activated state.
        /// </summary>
        NotActivated = 0,

        /// <summary>
        /// Indicates activated state.
        /// </summary>
        Activated = 1,

        /// <summary>
        /// Indicates trial mode state
        /// </summary>
        TrialMode = 2,
        // The gateway registration worker's names.
        Available = Activated,
        Unavailable = NotActivated,
    }
}
