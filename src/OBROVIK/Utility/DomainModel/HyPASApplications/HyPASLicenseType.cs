namespace OBROVIK.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Contains information about the HyPAS license type.
    /// </summary>
    public enum HyPASLicenseType
    {
        /// <summary>
        /// Indicates not used license.
        /// </summary>
        NotUsed = 0,

        /// <summary>
        /// Indicates trial license.
        /// </summary>
        Trial = 1,

        /// <summary>
        /// Indicates official license.
        /// </summary>
        Official = 2,
    }
}
