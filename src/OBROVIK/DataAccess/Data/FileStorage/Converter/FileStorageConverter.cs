/*
 * Maps file storage rows from a data reader to FileStorageInfo objects. Each of the three internal
 * readers drains the reader through ReadAll, with ReadFileStorageInfo as the per-row mapper.
 * ReadFileStorageInfos and ReadFileStorageInfoList do identical work.
 */
using System.Data;
using System.Linq;

namespace OBROVIK.DataAccess.Data.FileStorage.Converter
{
    using System = global::System;

    public class FileStorageConverter
    {
        /// <summary>
        /// Calls Read until it returns false and maps each row in order; an empty reader gives an
        /// empty list, never null.
        /// </summary>
        static System.Collections.Generic.List<T> ReadAll<T>(System.Data.IDataReader reader, System.Func<System.Data.IDataReader,
                                                                                               T> readItem)
        {
            System.Collections.Generic.List<T> items = new System.Collections.Generic.List<T>();
            while (reader.Read())
            {
                T item = readItem(reader);

                items.Add(item);
            }
            return items;
        }
        /// <summary>
        /// Maps every row and then keeps the first; FirstOrDefault gives null when there were no
        /// rows.
        /// </summary>
        internal static OBROVIK.DataAccess.Data.FileStorage.FileStorageInfo ReadFirstFileStorageInfo(System.Data.IDataReader reader)
        {
            return ReadAll<OBROVIK.DataAccess.Data.FileStorage.FileStorageInfo>(reader, ReadFileStorageInfo).FirstOrDefault();
        }

        internal static System.Collections.Generic.List<OBROVIK.DataAccess.Data.FileStorage.FileStorageInfo> ReadFileStorageInfos(System.Data.IDataReader reader)
        {
            return ReadAll<OBROVIK.DataAccess.Data.FileStorage.FileStorageInfo>(reader, ReadFileStorageInfo);
        }

        internal static System.Collections.Generic.List<OBROVIK.DataAccess.Data.FileStorage.FileStorageInfo> ReadFileStorageInfoList(System.Data.IDataReader reader)
        {
            return ReadAll<OBROVIK.DataAccess.Data.FileStorage.FileStorageInfo>(reader, ReadFileStorageInfo);
        }

        /// <summary>
        /// Columns are found by name and read with no DBNull check, so each of the five must hold a
        /// value; file_type is read as a 32-bit integer.
        /// </summary>
        private static OBROVIK.DataAccess.Data.FileStorage.FileStorageInfo ReadFileStorageInfo(global::System.Data.IDataReader reader)
        {
            return new OBROVIK.DataAccess.Data.FileStorage.FileStorageInfo
            {
                fileName = reader.GetString(reader.GetOrdinal("file_name")),
                filePath = reader.GetString(reader.GetOrdinal("file_path")),
                uniqueFileId = reader.GetString(reader.GetOrdinal("unique_file_id")),
                instanceName = reader.GetString(reader.GetOrdinal("instance_name")),
                fileType =  reader.GetInt32(reader.GetOrdinal("file_type")),

            };
        }
    }
}
