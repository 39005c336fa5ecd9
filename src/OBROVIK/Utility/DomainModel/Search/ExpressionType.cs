namespace OBROVIK.Utility.DomainModel.Search
{
    /// <summary>
    /// How the criteria and sub-expressions of a search expression are joined; the name is the SQL
    /// operator.
    /// </summary>
    public enum ExpressionType
    {
        AND,
        OR,
        Or = OR
    }
}
