/*
 * Gives Firebird SQL text for each file storage query by forwarding every abstract property of
 * QueryProvider to the matching QueriesFirebird constant.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.FileStorage.Query
{
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        public override string _insertFileStorage => QueriesFirebird._insertFileStorage;

        public override string _getFileStorageByUniqueId => QueriesFirebird._getFileStorageByUniqueId;

        public override string _getAllFiles => QueriesFirebird._getAllFiles;

        public override string _getAllFilesByFileType => QueriesFirebird._getAllFilesByFileType;
    }
}
