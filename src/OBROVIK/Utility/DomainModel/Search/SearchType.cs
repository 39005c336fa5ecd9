namespace OBROVIK.Utility.DomainModel.Search
{
    /// <summary>
    /// Where a search expression comes from.
    /// </summary>
    public enum SearchType
    {
        Classic,
        Bookmark,
        BulkUpdate,
        Error
    }
}
