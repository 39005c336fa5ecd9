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
        HasError = 13,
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
        // The names that the search's query (SearchHelper), its and the dynamic views' parameters
        // (DeviceDbParamsHelper) and the dynamic views' query (DeviceDataAccess.CreateConstraintQuery) give one
        // comparison: the same value read the same way (8 to 12 were Greater, Less, Matches, NotMatches, Absent).
        Like = Contains,
        NotLike = NotContains,
        Absent = NotContains,
        Equals = Equal,
        Matches = Equal,
        NotEquals = NotEqual,
        NotMatches = NotEqual,
        StartWith = StartsWith,
        BeginsWith = StartsWith,
        EndWith = EndsWith,
        Between = NumberRange,
        NumberGreaterThan = GreaterThan,
        Greater = GreaterThan,
        NumberLessThan = LessThan,
        Less = LessThan
    }
}
