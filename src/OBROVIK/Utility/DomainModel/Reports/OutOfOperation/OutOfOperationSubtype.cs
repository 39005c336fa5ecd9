namespace OBROVIK.Utility.DomainModel.Reports.OutOfOperation
{
    /// <summary>
    /// Indicates the Out of Operation Report display mode
    /// </summary>
    public enum OutOfOperationSubtype
    {
        /// <summary>
        /// Indicates grouping is disabled        
        /// </summary>
        DurationByDevice = 1,        

        /// <summary>
        /// Indicates grouping is enabled
        /// </summary>
        TotalDuration = 2
    }
}
