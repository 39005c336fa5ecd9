using System.Data;

namespace OBROVIK.DataAccess.DbController.Models;

/// <summary>
/// Holds a query with its parameters collected in a list.
/// </summary>
public class IDbDataParameterForList
{
    public string Query { get; set; }
    /// <summary>
    /// Builds a new array on each read; throws if the list was never assigned.
    /// </summary>
    public IDbDataParameter[] ParametersArray { get => parameters.ToArray(); }
    internal List<IDbDataParameter> parameters { get; set; }

    /// <summary>
    /// Replaces the parameter list.
    /// </summary>
    internal void ChangeValue(List<IDbDataParameter> value) => parameters = value;

    /// <summary>
    /// Returns the parameter list, to add to it.
    /// </summary>
    internal List<IDbDataParameter> ChangeValue() => parameters;
}
