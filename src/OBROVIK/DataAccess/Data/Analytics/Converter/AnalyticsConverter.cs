/*
 * Reads analytics storage rows and single affinity masks from an open data reader. Both internal
 * methods pass a per-row mapping lambda to Convert, which reads the reader to its end. A reader
 * therefore serves one call only. GetStorageModelList in the other part of this class maps the
 * same five columns, so a schema change has to be made in both places.
 */
using OBROVIK.DataAccess.Data.Analytics.Model;
using OBROVIK.DataAccess.Data.Analytics.Model.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using System.Data;

namespace OBROVIK.DataAccess.Data.Analytics.Converter
{
    internal partial class AnalyticsConverter
    {
        /// <summary>
        /// The rows are already in a list; ToList copies them once more.
        /// </summary>
        internal static List<DataStorageModel> ToAnalyticsStorageModels(IDataReader dataReader)
        {
            // Columns are looked up by name on every row, so the query must return these exact
            // column names; create_date becomes milliseconds through DateTimeToMilliSec.
            return Convert(dataReader, (IDataReader dataReader) => new DataStorageModel()
            {
                StorageModelId = dataReader.GetInt32(dataReader.GetOrdinal("analytics_data_storage_id")),
                DataModelJson = dataReader.GetString(dataReader.GetOrdinal("data_model_json")),
                DataModelType = (DataModelType)dataReader.GetInt32(dataReader.GetOrdinal("data_model_type")),
                CurrentAffinityMask = dataReader.GetInt64(dataReader.GetOrdinal("affinitiy_mask")),
                DataTimestamp = DateTimeUtil.DateTimeToMilliSec(dataReader.GetDateTime(dataReader.GetOrdinal("create_date")))
            }).ToList();
        }

        /// <summary>
        /// Calls converter once for each row while the reader is positioned on it, until Read
        /// returns false. An empty result gives an empty list, not null, and the reader is left
        /// open.
        /// </summary>
        private static List<T> Convert<T>(IDataReader dataReader, Func<IDataReader, T> converter)
        {
            List<T> result = new List<T>();

            while (dataReader.Read())
            {
                T data = converter(dataReader);
                result.Add(data);
            }

            return result;
        }

        /// <summary>
        /// When there is no matching row, FirstOrDefault returns 0, the same value as a row with no
        /// bits set.
        /// </summary>
        internal static long ToAffinityMaskById(IDataReader dataReader)
        {
            // Every row is read and converted, but only the first row's mask is returned.
            return Convert(dataReader, (IDataReader dataReader) => dataReader.GetInt64(dataReader.GetOrdinal("affinitiy_mask"))).FirstOrDefault();
        }
    }
}
