/*
 * Turns open data readers into the troubleshooting models: table names, column definitions, and
 * whole rows as text. Every public reader method pairs one of two loops, all rows or only the
 * first row, with a row converter that reads the current row. Text read from schema columns is
 * then passed through Trim. The reader must be freshly executed; each method advances it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OBROVIK.Utility.Troubleshooting.Models;

namespace OBROVIK.Utility.Troubleshooting.Common
{
    internal sealed class DbConverter
    {
        /// <summary>
        /// Calls the converter once per row until Read returns false. An empty result yields an
        /// empty list, never null.
        /// </summary>
        internal static IList<T> ModelsFrom<T>(IDataReader dataReader, Func<IDataReader, T> convertOneRow)
        {
            var objs = new List<T>();
            while (dataReader.Read())
            {
                var obj = convertOneRow(dataReader);
                objs.Add(obj);
            }

            return objs;
        }

        /// <summary>
        /// Reads at most one row and leaves any later rows unread. Returns null when the reader has
        /// no rows.
        /// </summary>
        internal static T ModelFrom<T>(IDataReader dataReader, Func<IDataReader, T> convertOneRow)
            where T : class
        {
            T obj = null;

            if (dataReader.Read())
            {
                obj = convertOneRow(dataReader);
            }

            return obj;
        }

        internal static IList<TableScheme> GetMultipleTableScheme(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, ReadTableScheme);
        }

        internal static TableScheme GetSingleTableScheme(IDataReader dataReader)
        {
            return ModelFrom(dataReader, ReadTableScheme);
        }

        internal static TableScheme ReadTableScheme(IDataReader dataReader)
        {
            // Expects a column aliased TABLE_NAME, as the Firebird table query provides.
            var info = new TableScheme
            {
                Name = dataReader.GetString(dataReader.GetOrdinal(TableSchemeColumnName.TableName))
            };

            Trim(info);

            return info;
        }

        internal static IList<ColumnScheme> GetMultipleColumnScheme(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, ReadColumnScheme);
        }

        internal static ColumnScheme GetSingleColumnScheme(IDataReader dataReader)
        {
            return ModelFrom(dataReader, ReadColumnScheme);
        }

        internal static ColumnScheme ReadColumnScheme(IDataReader dataReader)
        {
            var columnSchema = new ColumnScheme();
            columnSchema.Name = dataReader.GetString(dataReader.GetOrdinal("COLUMN_NAME"));
            columnSchema.Type = dataReader.GetString(dataReader.GetOrdinal("COLUMN_TYPE"));
            // A null COLUMN_LENGTH leaves Size at its default instead of throwing from GetInt32.
            if (!dataReader.IsDBNull(dataReader.GetOrdinal("COLUMN_LENGTH")))
            {
                columnSchema.Size = dataReader.GetInt32(dataReader.GetOrdinal("COLUMN_LENGTH"));
            }
            columnSchema.IsNullable = dataReader.GetString(dataReader.GetOrdinal("IS_NULLABLE"));

            Trim(columnSchema);

            return columnSchema;
        }

        #region trim right

        internal static void Trim(TableScheme scheme)
        {
            scheme.Name = Trim(scheme.Name);
        }

        internal static void Trim(ColumnScheme scheme)
        {
            scheme.Name = Trim(scheme.Name);
            scheme.Type = Trim(scheme.Type);
            scheme.IsNullable = Trim(scheme.IsNullable);
        }

        /// <summary>
        /// Trims only when the text ends with a space, and then strips both ends. For example, " A
        /// " becomes "A", but " A" is returned unchanged.
        /// </summary>
        internal static string Trim(string data)
        {
            if (data != null && data.EndsWith(" "))
            {
                data = data.Trim();
            }

            return data;
        }
        #endregion

        #region

        internal static IList<DbRowTableData> GetMultipleTableData(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, ReadTableData);
        }

        internal static DbRowTableData GetSingleTableData(IDataReader dataReader)
        {
            return ModelFrom(dataReader, ReadTableData);
        }

        /// <summary>
        /// Copies every field of the current row in reader column order. Each value is stored as
        /// text through string interpolation, which uses the current culture and turns DBNull into
        /// an empty string.
        /// </summary>
        internal static DbRowTableData ReadTableData(IDataReader dataReader)
        {
            var tableDataRecord = new DbRowTableData();
            for (int fieldIndex = 0; fieldIndex < dataReader.FieldCount; fieldIndex++)
            {
                var columnData = new DbColumnData();
                columnData.Name = dataReader.GetName(fieldIndex);
                columnData.Value = $"{dataReader.GetValue(fieldIndex)}";
                columnData.TypeName = dataReader.GetDataTypeName(fieldIndex);
                // The CLR type recorded here later decides how DbManager quotes the value.
                columnData.DataType = dataReader.GetFieldType(fieldIndex);
                tableDataRecord.Add(columnData);
            }

            return tableDataRecord;
        }
        #endregion
    }
}
