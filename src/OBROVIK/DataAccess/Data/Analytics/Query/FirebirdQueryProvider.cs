/*
 * Firebird dialect of the analytics SQL, with quoted identifiers, BIN_AND and BIN_OR for the
 * delivery mask, and RETURNING for the new id. The insert takes its create_date from the
 * @createDate parameter.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Analytics.Query
{
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        public override string _createAnalyticModel =>
                @"INSERT INTO ""AnalyticsDataStorage""(""data_model_json"",""data_model_type"",""affinitiy_mask"",""create_date"")VALUES(@dataModelJson, @dataModelType,0,@createDate) returning ""analytics_data_storage_id""";
        /// <summary>
        /// A row counts as unsent for a caller when none of the caller's mask bits are set; for
        /// example, stored 5 AND 2 is 0, so that row is returned.
        /// </summary>
        public override string _selectUnsentModels =>
            @"SELECT * FROM ""AnalyticsDataStorage"" where BIN_AND(""affinitiy_mask"", @affinityMask)=0";
        public override string _updateStorageModelSent =>
             @"UPDATE ""AnalyticsDataStorage"" SET ""affinitiy_mask""=BIN_OR(""affinitiy_mask"",@affinityMask) where ""analytics_data_storage_id""=@analyticsStorageModelId";
        public override string _selectAffinityMaskByStorageModeId =>
            @"SELECT ""affinitiy_mask"" FROM ""AnalyticsDataStorage"" where ""analytics_data_storage_id""=@analyticsStorageModelId";
    }
}
