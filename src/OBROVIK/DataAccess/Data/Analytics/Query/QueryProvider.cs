/*
 * Abstract set of the four analytics SQL texts; each dialect subclass overrides them, and
 * AnalyticsDataAccess reads the instance it was given.
 */
using OBROVIK.DataAccess.DbController.Abstract;


namespace OBROVIK.DataAccess.Data.Analytics.Query
{
    public abstract class QueryProvider: IQueryProviderType
    {
        public abstract string _createAnalyticModel { get; }
        public abstract string _selectUnsentModels { get; }
        public abstract string _updateStorageModelSent { get; }
        public abstract string _selectAffinityMaskByStorageModeId { get; }
    }
}
