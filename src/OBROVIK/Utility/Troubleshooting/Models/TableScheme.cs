namespace OBROVIK.Utility.Troubleshooting.Models
{
    /// <summary>
    /// Define table scheme info.
    /// </summary>
    internal sealed class TableScheme
    {
        /// <summary>
        /// The table name.
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// Define columns of table scheme
    /// </summary>
    internal sealed class TableSchemeColumnName
    {
        /// <summary>
        /// Every table-listing query must alias its name column to this, because the converter
        /// looks it up by name.
        /// </summary>
        public const string TableName = "TABLE_NAME";
    }
}
