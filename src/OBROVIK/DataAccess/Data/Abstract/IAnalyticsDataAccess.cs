using OBROVIK.DataAccess.Data.Analytics.Model;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Abstract
{
    /// <summary>
    /// Contract for storing analytics data models and tracking which of them have been sent.
    /// </summary>
    public interface IAnalyticsDataAccess
    {
        /// <summary>
        /// This API is used to insert the data storage model JSON data.
        /// </summary>
        /// <param name="storageModel">JSON model object</param>
        /// <returns>integer</returns>
        int InsertDataStorageModel(CreateAnalyticStorageModel storageModel);

        /// <summary>
        /// This API is used to get all the unsent model based affinity mask. If affinity mask is zero, then
        /// return all the data storage model which has same affinity mask.
        /// </summary>
        /// <param name="affinityMask">affinity mask</param>
        /// <returns>iterated object</returns>
        IEnumerable<DataStorageModel> GetAllUnsentModels(long affinityMask);

        /// <summary>
        /// This API is used to update the model sent status to true.
        /// </summary>
        /// <param name="affinityMask">affinityMask</param>
        /// <param name="storageModelId">storageModelId</param>
        /// <returns>integer</returns>
        int MarkStorageModelAsSent(long affinityMask, int storageModelId);
    }
}
