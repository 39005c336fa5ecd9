/*
 * Declares a contract that turns a column description into a type-name string.
 */
using OBROVIK.Utility.Troubleshooting.Models;

namespace SchemaQueries;

internal interface IColumnTypeResolver
{
	string GetColumnType(ColumnScheme column);
}
