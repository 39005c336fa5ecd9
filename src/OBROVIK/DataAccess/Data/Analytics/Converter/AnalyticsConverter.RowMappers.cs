/*
 * Turns result-set rows into analytics values: each internal entry point hands a one-row mapper to
 * ModelsFrom, which advances the reader until it is exhausted and collects one mapped value per
 * row. The mappers look columns up by name, so the query must return exactly these column names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OBROVIK.DataAccess.Data.Analytics.Model;
using OBROVIK.Utility.DomainModel.TaskManager.Util;

namespace OBROVIK.DataAccess.Data.Analytics.Converter
{
    internal partial class AnalyticsConverter
    {
        internal static List<DataStorageModel> GetStorageModelList(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, GetStorageModel).ToList();
        }

        private static DataStorageModel GetStorageModel(IDataReader dataReader)
        {
            return new DataStorageModel
            {
                StorageModelId = dataReader.GetInt32(dataReader.GetOrdinal("analytics_data_storage_id")),
                DataModelJson = dataReader.GetString(dataReader.GetOrdinal("data_model_json")),
                DataModelType = (Model.Enum.DataModelType) dataReader.GetInt32(dataReader.GetOrdinal("data_model_type")),
                CurrentAffinityMask = dataReader.GetInt64(dataReader.GetOrdinal("affinitiy_mask")),
                DataTimestamp = DateTimeUtil.DateTimeToMilliSec(dataReader.GetDateTime(dataReader.GetOrdinal("create_date"))) 
            };
        }

        /// <summary>
        /// Converts all rows in dataReader.
        /// </summary>
        private static List<T> ModelsFrom<T>(IDataReader dataReader, Func<IDataReader, T> convertOneRow)
        {
            var list = new List<T>();
            // The reader must not have been advanced yet, because rows it has already consumed are
            // skipped. An empty result gives an empty list.
            while (dataReader.Read())
            {
                T model = convertOneRow(dataReader);
                list.Add(model);
            }

            return list;
        }

        internal static long AffinityMaskFrom(IDataReader dataReader)
        {
            // Every row is mapped but only the first mask is returned; with no rows,
            // FirstOrDefault on long gives 0.
            return ModelsFrom(dataReader, GetAffinityMask).FirstOrDefault();
        }

        private static long GetAffinityMask(IDataReader dataReader)
        {
            return dataReader.GetInt64(dataReader.GetOrdinal("affinitiy_mask"));
        }
    }
}
