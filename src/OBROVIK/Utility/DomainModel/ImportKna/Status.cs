namespace OBROVIK.Utility.DomainModel.ImportKna
{
    /// <summary>
    /// The status for KNABackupTask
    /// </summary>
    public enum Status
    {
        /// <summary>
        /// Refreshed
        /// </summary>
        Refreshed = 0,

        /// <summary>
        /// Imported
        /// </summary>
        Imported = 1,
    }
}
