/*
 * SQL Server dialect of the same four analytics queries, using & and | for the delivery mask and
 * OUTPUT INSERTED for the generated id.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Analytics.Query
{
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        /// <summary>
        /// New rows start with mask 0, so they are unsent for any caller mask; create_date is set
        /// by the server with GETUTCDATE().
        /// </summary>
        public override string _createAnalyticModel =>  @"INSERT INTO [AnalyticsDataStorage]
                (          
                [data_model_json],        
                [data_model_type],         
                [affinitiy_mask],
                [create_date]
                )
                OUTPUT INSERTED.analytics_data_storage_id
                VALUES 
                ( 
                @dataModelJson, 
                @dataModelType,
                0,
                GETUTCDATE()
                );";
        public override string _selectUnsentModels =>@"SELECT * FROM AnalyticsDataStorage where affinitiy_mask & @affinityMask=0";
        /// <summary>
        /// OR-ing keeps other callers' bits and can be repeated: stored 5 with mask 2 becomes 7,
        /// and running it again leaves 7.
        /// </summary>
        public override string _updateStorageModelSent =>@"UPDATE AnalyticsDataStorage SET affinitiy_mask=affinitiy_mask|@affinityMask where
               analytics_data_storage_id=@analyticsStorageModelId";
        public override string _selectAffinityMaskByStorageModeId =>@"SELECT affinitiy_mask FROM AnalyticsDataStorage where analytics_data_storage_id=@analyticsStorageModelId";
    }
}
