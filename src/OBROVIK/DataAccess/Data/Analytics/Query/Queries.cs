/*
 * Holds the SQL Server analytics statements as constants, with the same names and text as the
 * MsSqlQueryProvider overrides. Being const, they are fixed at compile time and can't vary by
 * database; the provider classes supply dialect-specific text instead.
 */
namespace OBROVIK.DataAccess.Data.Analytics.Query;

public class Queries
{
    internal const string _createAnalyticModel = @"INSERT INTO [AnalyticsDataStorage]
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

    internal const string _selectUnsentModels = @"SELECT * FROM AnalyticsDataStorage where affinitiy_mask & @affinityMask=0";
    internal const string _updateStorageModelSent = @"UPDATE AnalyticsDataStorage SET affinitiy_mask=affinitiy_mask|@affinityMask where
               analytics_data_storage_id=@analyticsStorageModelId";
    /// <summary>
    /// Returns only the mask column for one row id.
    /// </summary>
    internal const string _selectAffinityMaskByStorageModeId = @"SELECT affinitiy_mask FROM AnalyticsDataStorage where analytics_data_storage_id=@analyticsStorageModelId";
}
