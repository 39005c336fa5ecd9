namespace OBROVIK.Utility.Troubleshooting.Models
{
    /// <summary>
    /// Define one column of a table scheme, as the column query returns it.
    /// </summary>
    internal sealed class ColumnScheme
    {
        public string Name { get; set; }

        public string Type { get; set; }

        public int Size { get; set; }

        public string IsNullable { get; set; }
    }
}
