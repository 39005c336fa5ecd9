namespace OBROVIK.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Contains info about the HyPAS program type.
    /// </summary>
    public enum HyPASProgramType
    {
        /// <summary>
        /// Indicates an unknown HyPAS program.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Indicates user initiated program
        /// </summary>
        UserInitiated = 1,

        /// <summary>
        /// Indicates resident program.
        /// </summary>
        Resident = 2
    }
}
