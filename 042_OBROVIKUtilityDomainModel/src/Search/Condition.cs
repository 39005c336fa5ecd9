namespace OBROVIK.Utility.DomainModel.Search
{
    /// <summary>
    /// How a search filter compares a property with its value.
    /// </summary>
    public enum Condition
    {
        Contains,
        NotContains,
        Equal,
        NotEqual,
        StartsWith,
        EndsWith,
        GreaterThan,
        LessThan,
        Greater,
        Less,
        Matches,
        NotMatches,
        Absent,
        HasError,
        HasWarning,
        In,
        InRange,
        InRangeIpV4,
        InRangeIpV6,
        NumberRange,
        DateRange,
        DateTimeRange,
        IS,
        NotBetween,
        BeginsWith,
        StartWith,
        EndWith,
        // The names the dynamic views' parameters (005 DeviceDbParamsHelper) give the comparisons that their
        // query (DeviceDataAccess.CreateConstraintQuery) writes: the same value read the same way.
        Like = Contains,
        NotLike = Absent,
        Equals = Matches,
        NotEquals = NotMatches,
        Between = NumberRange,
        NumberGreaterThan = Greater,
        NumberLessThan = Less
    }
}
