/*
 * Holds the Firebird text for the file storage queries. Identifiers are in double quotes, and
 * Firebird compares quoted names case-sensitively, so the table and column names must match the
 * schema's exact case.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.FileStorage.Query
{
    public class QueriesFirebird
    {
        /// <summary>
        /// The returning clause plays the part of OUTPUT INSERTED in the MS SQL text, handing the
        /// new file_storage_id to ExecuteScalar.
        /// </summary>
        internal const string _insertFileStorage =
          @"INSERT INTO ""FileStorage""(""unique_file_id"",""instance_name"",""file_type"",""file_name"",""file_path"") VALUES (@uniqueFileId,@instanceName,@fileType,@fileName,@filePath) returning ""file_storage_id""";

        /// <summary>
        /// Built from two verbatim literals joined at compile time, in which each doubled quote
        /// becomes one quote character.
        /// </summary>
        internal const string _getFileStorageByUniqueId =
   @"SELECT ""unique_file_id"",""instance_name"",""file_type"",""file_name"",""file_path""" +
   @"FROM ""FileStorage"" WHERE ""unique_file_id""=@uniqueFileId";

        internal const string _getAllFiles =
 @"SELECT ""unique_file_id"",""instance_name"",""file_type"",""file_name"",""file_path""" +
 @"FROM ""FileStorage""";

        internal const string _getAllFilesByFileType =
@"SELECT ""unique_file_id"",""instance_name"",""file_type"",""file_name"",""file_path""" +
@"FROM ""FileStorage"" WHERE ""file_type""=@fileType";

    }
}
