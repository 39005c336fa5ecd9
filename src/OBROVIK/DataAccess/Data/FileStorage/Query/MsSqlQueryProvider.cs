/*
 * Gives MS SQL text for each file storage query by forwarding every abstract property of
 * QueryProvider to the matching Queries constant.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.FileStorage.Query
{
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        public override string _insertFileStorage => Queries._insertFileStorage;

        public override string _getFileStorageByUniqueId => Queries._getFileStorageByUniqueId;

        public override string _getAllFiles => Queries._getAllFiles;

        public override string _getAllFilesByFileType => Queries._getAllFilesByFileType;
    }
}
