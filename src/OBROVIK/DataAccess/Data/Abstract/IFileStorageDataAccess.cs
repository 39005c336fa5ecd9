/*
 * Contract for file storage records, which are looked up by a unique string file id, by an integer
 * file type, or all at once.
 */
using OBROVIK.DataAccess.Data.FileStorage;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IFileStorageDataAccess
    {
        int InsertFileStorageInfo(FileStorageInfo fileStorage);

        FileStorageInfo GetFileStorageInfoByUniqueFileId(string uniqueFileId);

        IEnumerable<FileStorageInfo> GetAllFiles();

        IEnumerable<FileStorageInfo> GetFilesByFileType(int fileType);
    }
}
