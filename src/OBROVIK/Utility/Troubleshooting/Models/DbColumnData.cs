/*
 * One field of one row: name, text value, provider type name and CLR type.
 */
using System;

namespace OBROVIK.Utility.Troubleshooting.Models
{
    internal sealed class DbColumnData
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public string TypeName { get; set; }

        public Type DataType { get; set; }
    }
}
