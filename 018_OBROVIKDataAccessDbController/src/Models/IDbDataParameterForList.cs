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
}
