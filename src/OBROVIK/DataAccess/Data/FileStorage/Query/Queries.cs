/*
 * Holds the MS SQL text for the file storage queries. The three reads select the same five columns
 * in the same order, so one set of converters can map all of them.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.FileStorage.Query
{
    public class Queries
    {
        /// <summary>
        /// OUTPUT INSERTED.file_storage_id makes the INSERT return the generated key as a one-row,
        /// one-column result, and that is the value ExecuteScalar reads.
        /// </summary>
        internal const string _insertFileStorage =
            @"INSERT INTO [FileStorage]
                (
                 [unique_file_id], 
                 [instance_name], 
                 [file_type], 
                 [file_name], 
                 [file_path]
                )
                OUTPUT INSERTED.file_storage_id
                VALUES
                (
                @uniqueFileId,
                @instanceName,
                @fileType,
                @fileName,
                @filePath
                )
            ";

        /// <summary>
        /// Any number of rows can share a unique_file_id as far as this text is concerned, so only
        /// the converter decides what comes back.
        /// </summary>
        internal const string _getFileStorageByUniqueId =
    @"SELECT
                unique_file_id,instance_name,file_type,[file_name],file_path
                FROM
                FileStorage
                WHERE
                unique_file_id=@uniqueFileId; 
                ";

        internal const string _getAllFiles =
    @"SELECT
            unique_file_id,instance_name,file_type,[file_name],file_path
            FROM
            FileStorage;";

        /// <summary>
        /// Same column list as _getAllFiles, with rows filtered to one integer file_type.
        /// </summary>
        internal const string _getAllFilesByFileType =
@"SELECT
            unique_file_id,instance_name,file_type,[file_name],file_path
            FROM
            FileStorage WHERE file_type=@fileType;";                

    }
}
