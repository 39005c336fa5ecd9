/*
 * Builds the parameter sets for the analytics queries, creating each one through the controller so
 * its type fits the active database. Names carry no prefix and must match the @-placeholders in
 * the QueryProvider texts.
 */
using OBROVIK.DataAccess.Data.Analytics.Model;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using System.Data;

namespace OBROVIK.DataAccess.Data.Analytics.Helper
{
    public class DbParamHelper : BaseDbParamsHelper
    {
        internal static List<IDbDataParameter> Params_CreateStorageModel(IDbController dbController, CreateAnalyticStorageModel storageModel)
        {
            return new List<IDbDataParameter>
            {
                dbController.CreateParameter("dataModelJson", storageModel.DataModelJson),
                dbController.CreateParameter("dataModelType", (int)storageModel.DataModelType),
                dbController.CreateParameter("createDate", DateTime.UtcNow),

            };
        }

        internal static IDbDataParameter[] Params_GetAffinityMaskById(IDbController dbController, int analyticsStorageModelId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("analyticsStorageModelId", analyticsStorageModelId),
            };
        }

        internal static List<IDbDataParameter> Params_UpdateAffinityMask(IDbController dbController, long affinityMask, int analyticsStorageModelId)
        {
            return new List<IDbDataParameter>
            {
                dbController.CreateParameter("analyticsStorageModelId", analyticsStorageModelId),
                dbController.CreateParameter("affinityMask", affinityMask)
            };
        }

        /// <summary>
        /// The queries match this mask with bitwise AND, so a mask of 0 selects every row.
        /// </summary>
        internal static IDbDataParameter[] Params_GetAllUnsentModels(IDbController dbController, long affinityMask)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("affinityMask", affinityMask)
            };
        }
    }
}
