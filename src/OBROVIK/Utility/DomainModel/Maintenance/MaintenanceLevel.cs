namespace OBROVIK.Utility.DomainModel.Maintenance
{
    /// <summary>
    /// Level of the maintenance run that a maintenance event reports.
    /// </summary>
    public enum MaintenanceLevel
    {
        NoSQL
    }
}
