namespace OBROVIK.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Contains info about the HyPAS state type.
    /// </summary>
    public enum HyPASStateType
    {
        /// <summary>
        /// Indicates a ready state.
        /// </summary>
        Ready = 0,

        /// <summary>
        /// Indicates a running state.
        /// </summary>
        Running = 1,

        /// <summary>
        /// Indicates a error state.
        /// </summary>
        Error = 2,
    }
}
