namespace OBROVIK.DataAccess.Data.Device.Query
{
    /// <summary>
    /// Row shapes for the intermediate tables that carry long id lists into a query.
    /// </summary>
    internal class IntermediateStringTable
    {
        /// <summary>
        /// One string value a row; the property name is the table's column name.
        /// </summary>
        internal class StringTable
        {
            public StringTable(string item)
            {
                Item = item;
            }

            public string Item { get; }
        }
    }
}
