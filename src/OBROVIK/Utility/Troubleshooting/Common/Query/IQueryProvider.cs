/*
 * Supplies the SQL text for listing tables and one table's columns.
 */
namespace OBROVIK.Utility.Troubleshooting.Common.Query
{
    internal interface IQueryProvider
    {
        string GetTableSchemes { get; }
        string GetTableColumnsScheme { get; }
    }
}
