/*
 * Stores analytics payloads as JSON rows and tracks delivery with a bitmask column. Rows are
 * inserted with a mask of 0, fetched while they lack the caller's bits, and marked by OR-ing those
 * bits in. Each method opens its own controller in a using block, builds parameters through
 * DbParamHelper and runs SQL text from the QueryProvider chosen in the constructor.
 */
using OBROVIK.DataAccess.Data.Analytics.Helper;
using OBROVIK.DataAccess.Data.Analytics.Model;
using OBROVIK.DataAccess.Data.Analytics.Query;
using OBROVIK.DataAccess.Data.Analytics.Converter;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;

namespace OBROVIK.DataAccess.Data.Analytics
{
    public class AnalyticsDataAccess : BaseDataAccess, IAnalyticsDataAccess
    {
        #region Private Fields

        private QueryProvider queryProvider;

        #endregion

        /// <summary>
        /// Resolves the provider once from Settings and the two dialect types, so every later call
        /// uses that same provider's SQL.
        /// </summary>
        public AnalyticsDataAccess()
        {
            queryProvider =
            DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        public int InsertDataStorageModel(CreateAnalyticStorageModel storageModel)
        {
            int id;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var paramList = DbParamHelper.Params_CreateStorageModel(dbController, storageModel).ToArray();
                // The scalar is the new row id from OUTPUT INSERTED or RETURNING; the (int) unbox
                // throws if it comes back null or as another numeric type.
                id = (int)dbController.ExecuteScalar(queryProvider._createAnalyticModel, paramList);
            }

            return id;
        }

        public int MarkStorageModelAsSent(long affinityMask, int storageModelId)
        {
            int updated;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var paramList = DbParamHelper.Params_UpdateAffinityMask(dbController, affinityMask, storageModelId).ToArray();
                // Returns the number of rows affected, which is 0 when no row has that id.
                updated = dbController.ExecuteNonQuery(queryProvider._updateStorageModelSent, paramList);
            }

            return updated;
        }

        public IEnumerable<DataStorageModel> GetAllUnsentModels(long affinityMask)
        {
            IEnumerable<DataStorageModel> result;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var paramList = DbParamHelper.Params_GetAllUnsentModels(dbController, affinityMask);

                result = dbController.Select(queryProvider._selectUnsentModels, paramList,
                AnalyticsConverter.ToAnalyticsStorageModels);
            }


            return result;
        }
    }
}
