using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Rule.Query
{
    public abstract class QueryProvider : IQueryProviderType
    {
        public abstract string TasksForApplicationEvent { get; }

        protected QueryProvider()
        {
        }
    }
}
