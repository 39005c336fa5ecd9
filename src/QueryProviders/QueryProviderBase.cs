/*
 * Declares the twelve SQL-returning operations each database dialect must provide.
 * CommonDataAccess reaches the database text only through these methods, so a new dialect needs a
 * subclass overriding all of them, using the same parameter names and column aliases.
 */
namespace QueryProviders
{
    internal abstract class QueryProviderBase : OBROVIK.DataAccess.DbController.Abstract.IQueryProviderType
    {
        internal abstract string CountJobsForAnyHost();

        internal abstract string CountJobsForHost();

        internal abstract string SelectJobsForAnyHost();

        internal abstract string SelectJobsForType();

        internal abstract string SelectJobsForHost();

        internal abstract string InsertJob();

        internal abstract string InsertJobWithHost();

        internal abstract string DeleteJobsForAnyHost();

        internal abstract string DeleteJobsForHost();

        internal abstract string DeleteJobById();

        internal abstract string UpdateTimestampForAnyHost();

        internal abstract string UpdateTimestampForHost();
    }
}
