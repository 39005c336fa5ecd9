/*
 * Holds one file storage row, and its property names match the parameter names used for the
 * insert.
 */
namespace OBROVIK.DataAccess.Data.FileStorage
{

    public class FileStorageInfo
    {
        public string uniqueFileId { get; set; }

        public string instanceName { get; set; }
        public string fileName { get; set; }
        public string filePath { get; set; }

        public int fileType { get; set; }


    }
}
