/*
 * Stores and looks up file records in a database, using SQL text picked once per instance for
 * either MS SQL or Firebird. Each public method opens its own controller from the inherited
 * Settings and ConnectionString and disposes it when the call ends, so no connection is shared
 * between calls. Parameters come from DbParamFileStorageHelper under names that must match the
 * placeholders in both query classes. Rows are turned into FileStorageInfo objects by
 * FileStorageConverter.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.DbController.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.DataAccess.Data.FileStorage.Converter;
using OBROVIK.DataAccess.Data.FileStorage.Helper;
using OBROVIK.DataAccess.Data.FileStorage.Query;
using OBROVIK.DataAccess.DbController;

namespace OBROVIK.DataAccess.Data.FileStorage
{
    public class FileStorageDataAccess : BaseDataAccess, IFileStorageDataAccess
    {
        /// <summary>
        /// Chosen in the constructor and only read afterwards, so Settings must already be usable
        /// when the instance is built.
        /// </summary>
        private QueryProvider _queries;

        public FileStorageDataAccess()
        {
            // The generic arguments name the base type and the two dialect providers, and Settings
            // decides which provider is returned.
            _queries = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        public int InsertFileStorageInfo(FileStorageInfo fileStorage)
        {           
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamFileStorageHelper.InsertParam(controller, fileStorage).ToArray();
                // Both dialects' insert text hands back the new file_storage_id as a single value,
                // which is cast straight to int.
                return (int)controller.ExecuteScalar(_queries._insertFileStorage, parameters);
            }
        }

        public FileStorageInfo GetFileStorageInfoByUniqueFileId(string uniqueFileId)
        {            
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamFileStorageHelper.GetFileStorageByUniqueIdParam(controller, uniqueFileId).ToArray();
                // Unlike the list methods below, this lookup passes a converter that yields one
                // FileStorageInfo for the unique-id match.
                return controller.Select(_queries._getFileStorageByUniqueId, parameters, FileStorageConverter.ReadFirstFileStorageInfo);
            }
        }

        public IEnumerable<FileStorageInfo> GetAllFiles()
        {
            IEnumerable<FileStorageInfo> result = null;
            try
            {
                using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    // This query takes no parameters, so the overload without a parameter array is
                    // used.
                    result = controller.Select(_queries._getAllFiles, FileStorageConverter.ReadFileStorageInfos);
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return result;
        }

        public IEnumerable<FileStorageInfo> GetFilesByFileType(int fileType)
        {
            IEnumerable<FileStorageInfo> result = null;
            try
            {
                using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    var parameters = DbParamFileStorageHelper.GetFilesByFileTypeParam(controller, fileType).ToArray();                    
                    // This uses a different converter, ReadFileStorageInfoList, from the one
                    // GetAllFiles uses.
                    result = controller.Select(_queries._getAllFilesByFileType, parameters, FileStorageConverter.ReadFileStorageInfoList);
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return result;
        }
    }
}
