namespace OBROVIK.Utility.DomainModel.Reports.Enums
{
    /// <summary>
    /// Sort direction of a list; None sorts ascending.
    /// </summary>
    public enum SortingOrder
    {
        None,
        Ascending,
        Decreasing,
        DESC = Decreasing
    }
}
