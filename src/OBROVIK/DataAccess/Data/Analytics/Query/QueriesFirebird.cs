/*
 * Firebird counterparts of the analytics constants, matching the FirebirdQueryProvider text, with
 * double-quoted identifiers, BIN_AND and BIN_OR mask operations, and RETURNING for the new id.
 */
namespace OBROVIK.DataAccess.Data.Analytics.Query;

public class QueriesFirebird
{
    internal const string _createAnalyticModel = @"INSERT INTO ""AnalyticsDataStorage""(""data_model_json"",""data_model_type"",""affinitiy_mask"",""create_date"")VALUES(@dataModelJson, @dataModelType,0,@createDate) returning ""analytics_data_storage_id""";
    internal const string _selectUnsentModels = @"SELECT * FROM ""AnalyticsDataStorage"" where BIN_AND(""affinitiy_mask"", @affinityMask)=0";
    internal const string _updateStorageModelSent = @"UPDATE ""AnalyticsDataStorage"" SET ""affinitiy_mask""=BIN_OR(""affinitiy_mask"",@affinityMask) where ""analytics_data_storage_id""=@analyticsStorageModelId";
    internal const string _selectAffinityMaskByStorageModeId = @"SELECT ""affinitiy_mask"" FROM ""AnalyticsDataStorage"" where ""analytics_data_storage_id""=@analyticsStorageModelId";

}
