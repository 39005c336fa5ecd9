/*
 * Declares the four query texts that every dialect provider must supply, so the data access class
 * can run queries without knowing which database it is talking to.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.FileStorage.Query
{
    public abstract class QueryProvider : IQueryProviderType
    {
        public abstract string _insertFileStorage { get; }

        public abstract string _getFileStorageByUniqueId { get; }

        public abstract string _getAllFiles { get; }

        public abstract string _getAllFilesByFileType { get; }

    }
}
