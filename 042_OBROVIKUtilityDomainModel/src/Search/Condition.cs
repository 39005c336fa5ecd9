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
        NotLike,
        Between,
        NotBetween,
        NumberGreaterThan,
        NumberLessThan,
        Equals,
        NotEquals,
        BeginsWith,
        StartWith,
        EndWith,
        // Contains, under the name the dynamic views' parameters (005 DeviceDbParamsHelper) give it.
        Like = Contains
    }
}
