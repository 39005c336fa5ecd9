/*
 * Saves files to local disk in one folder per file type and records each file's name, machine
 * name, id and relative path through the data-access layer. Folders are resolved from the parent
 * of the assembly's folder. Every StoreFile overload ends in the five-argument version, which
 * writes the bytes first and inserts the record only after that. Retrieve, path lookup and delete
 * find the record by unique id. They read local files directly, and RetrieveFile fetches a file
 * recorded under another machine name over HTTP. Stored names carry a GUID and underscore prefix,
 * which reads strip to recover the friendly name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.FileStorage.Models;

namespace OBROVIK.Utility.FileStorage
{
    public class FileStorage : IFileStorage
    {
        private readonly ILogger<IFileStorage> _logger;
        private readonly IFileStorageDataAccess _fileStorageDataAccess;
        private readonly IHttpContextAccessor _httpContextAccessor;
        /// <summary>
        /// Relative folders written with backslashes, which are swapped for the platform separator
        /// when used. Indexing a FileType that is not listed here throws KeyNotFoundException.
        /// ImportedDocumentBox is the only entry outside file_storage.
        /// </summary>
        private static readonly Dictionary<FileType, string> _directoryTable = new Dictionary<FileType, string>()
        {
            {FileType.ApplicationReport, "file_storage\\ApplicationReport"},
            {FileType.AuditLogBackup, "file_storage\\AuditLogs"},
            {FileType.DatabaseBackup, "file_storage\\DatabaseBackup"},
            {FileType.FirmwarePackage, "file_storage\\FirmwarePackage"},
            {FileType.HyPASApplication, "file_storage\\HyPASApplication"},
            {FileType.KNAImport, "file_storage\\KnaImport"},
            {FileType.DeviceUser, "file_storage\\DeviceUser"},
            {FileType.ImportedDocumentBox, "ImportedDocumentBox"},
            {FileType.Certificate, "file_storage\\Certificate"},
            {FileType.TcpSendData, "file_storage\\SendData"},
            {FileType.AddressBook, "file_storage\\AddressBook"},
            {FileType.AddressBookIndividual, "file_storage\\AddressBookIndividual"},
            {FileType.MapBackground, "file_storage\\MapView"},
            {FileType.DeviceCommunicationPasswordImport, "file_storage\\DeviceCommunication"},
            {FileType.JobAccounting, "file_storage\\JobAccounting"},
            {FileType.MediaCatalogMediaGroup, "file_storage\\MediaGroup"},
            {FileType.MediaCatalogSizeList, "file_storage\\SizeList"},
            {FileType.Job, "file_storage\\Job"},
            {FileType.DocumentBoxThumbnails, "file_storage\\DocumentBoxThumbnails"},
            {FileType.DocumentPagePreview, "file_storage\\DocumentPagePreviews" }
        };

        /// <summary>
        /// The accessor is stored without a null check; it is read only when RetrieveFile has to
        /// reach another machine.
        /// </summary>
        public FileStorage(ILogger<IFileStorage> logger,
            IFileStorageDataAccess fileStorageDataAccess, IHttpContextAccessor httpContextAccessor)
        {

            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }

            if (fileStorageDataAccess == null)
            {
                throw new ArgumentNullException(nameof(fileStorageDataAccess));
            }

            _logger = logger;
            _fileStorageDataAccess = fileStorageDataAccess;
            _httpContextAccessor = httpContextAccessor;
        }

        /// <summary>
        /// Uses default options and permissions. Passing hasUniqueFileId false makes commonFileId
        /// the record's id.
        /// </summary>
        public async Task<StoreFileResult> StoreFile(FileDescriptor fileDescriptor, bool hasUniqueFileId, string commonFileId)
        {
            return await StoreFile(fileDescriptor, FileStorageOptions.Default, FilePermissions.Default, hasUniqueFileId, commonFileId);
        }

        public async Task<StoreFileResult> StoreFile(FileDescriptor fileDescriptor)
        {
            // A fresh GUID becomes the id, so each call gets its own record id.
            return await StoreFile(fileDescriptor, FileStorageOptions.Default, FilePermissions.Default, true, string.Empty);
        }

        public async Task<StoreFileResult> StoreFile(FileDescriptor fileDescriptor, FileStorageOptions storageOptions)
        {
            return await StoreFile(fileDescriptor, storageOptions, FilePermissions.Default, true, string.Empty);
        }

        public async Task<StoreFileResult> StoreFile(FileDescriptor fileDescriptor, FileStorageOptions storageOptions,
            FilePermissions filePermissions, bool? hasUniqueFileId, string commonFileId)
        {
            // The file type alone picks the target folder.
            string fileDir = _directoryTable[fileDescriptor.FileType];

            string assemblyDirectory = AssemblyDirectory.ToString();
            // Goes one level above the assembly folder, e.g. /app/bin becomes /app and then
            // /app/file_storage/Job; GetDirectoryPath resolves the same way for reads.
            assemblyDirectory = Path.GetFullPath(Path.Combine(assemblyDirectory, ".."));
            assemblyDirectory = Path.GetFullPath(Path.Combine(assemblyDirectory, fileDir.Replace('\\', Path.DirectorySeparatorChar)));

            if (!Directory.Exists(assemblyDirectory))
            {
                Directory.CreateDirectory(assemblyDirectory);
            }

            // By default the id and the name prefix share one GUID, e.g. id "abc" and name
            // "abc_report.pdf".
            string uniqueFileId = Guid.NewGuid().ToString();
            string friendlyfileName = uniqueFileId + "_" + fileDescriptor.FriendlyFileName;
            string fileInfo;
            // A null hasUniqueFileId counts as true here, since only an explicit false matches.
            // With false, several records can share commonFileId while a separate GUID keeps their
            // names on disk distinct.
            if (hasUniqueFileId == false)
            {
                uniqueFileId = commonFileId;
                friendlyfileName = Guid.NewGuid().ToString() + "_" + fileDescriptor.FriendlyFileName;
            }

            fileInfo = friendlyfileName;
            // Rejects friendly names that contain directory parts, such as "../x.txt", whose file
            // name is "x.txt". This keeps the write inside the type's folder.
            if (Path.GetFileName(fileInfo) != fileInfo)
            {
                throw new Exception("Unable to write the file using FileStorage.");
            }

            // The stored path always uses a backslash, whatever the platform.
            string fileUrl = fileDir + "\\" + fileInfo;
            string writeFilePath = Path.Combine(assemblyDirectory, fileInfo);

            // Recorded so later calls can tell whether this machine holds the file.
            string instanceName = Environment.MachineName.ToString();

            // Create file
            try
            {
                // File.Create overwrites any existing file. The copy reads from the source
                // stream's current position in 1000-byte chunks until Read returns 0, and the
                // source stream is not disposed here.
                using (var fileStream = File.Create(writeFilePath))
                {
                    var data = new byte[1000];
                    int bytesRead = fileDescriptor.FileStream.Read(data, 0, 1000);
                    while (bytesRead > 0)
                    {
                        fileStream.Write(data, 0, bytesRead);
                        bytesRead = fileDescriptor.FileStream.Read(data, 0, 1000);
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while creating or copying surfaces as this one generic message.
                throw new Exception("Unable to write the file using FileStorage.");
            }

            //Store in db
            var fileStorageInfo = new global::OBROVIK.DataAccess.Data.FileStorage.FileStorageInfo()
            {
                fileName = fileInfo,
                instanceName = instanceName,
                uniqueFileId = uniqueFileId,
                filePath = fileUrl,
                fileType = (int)fileDescriptor.FileType
            };

            // Reached only after a successful write, so a failed write leaves no record.
            _fileStorageDataAccess.InsertFileStorageInfo(fileStorageInfo);

            // Returns the name without its GUID prefix.
            return new StoreFileResult
            {
                UniqueFileIdentifier = uniqueFileId,
                FriendlyFileName = fileDescriptor.FriendlyFileName
            };
        }

        /// <summary>
        /// Returns null when no record matches the id.
        /// </summary>
        public async Task<FileEntry> RetrieveFile(string uniqueFileId)
        {
            global::OBROVIK.DataAccess.Data.FileStorage.FileStorageInfo fileStorageInfo = null;
            fileStorageInfo = _fileStorageDataAccess.GetFileStorageInfoByUniqueFileId(uniqueFileId);
            if (fileStorageInfo != null)
            {
                // Takes the text after the first underscore: "abc_my_file.txt" gives
                // "my_file.txt". With no underscore, IndexOf returns -1, so the whole name is
                // kept.
                var fileEntry = new FileEntry()
                {
                    Permissions = FilePermissions.Default,
                    StorageOptions = FileStorageOptions.Default,
                    UniqueFileId = fileStorageInfo.uniqueFileId,
                    FriendlyFileName = fileStorageInfo.fileName.
                        Substring(fileStorageInfo.fileName.IndexOf('_') + 1),
                    FileType = (FileType)fileStorageInfo.fileType
                };
                if (IsInstanceInCurrentMachine(fileStorageInfo.instanceName))
                {
                    string assemblyDirectory =
                        GetDirectoryPath(_directoryTable[(FileType)fileStorageInfo.fileType]);

                    // Even a read creates the folder when it is missing.
                    if (!Directory.Exists(assemblyDirectory))
                    {
                        Directory.CreateDirectory(assemblyDirectory);
                    }

                    // A record whose file is gone still yields an entry, but with a null
                    // FileStream.
                    if (!File.Exists(Path.Combine(assemblyDirectory, fileStorageInfo.fileName)))
                    {
                        fileEntry.FileStream = null;
                    }
                    else
                    {
                        // The whole file is loaded into memory, so the returned stream holds no
                        // file handle.
                        Stream stream =
                            new MemoryStream(File.ReadAllBytes(Path.Combine(assemblyDirectory, fileStorageInfo.fileName)));
                        fileEntry.FileStream = stream;
                    }
                }
                else
                {
                    // The peer is assumed to use this request's scheme and port. An active
                    // HttpContext is required here.
                    var httpProtocol = _httpContextAccessor.HttpContext.Request.Scheme;
                    // Host "server:5001" splits into two parts and gives port 5001. A host without
                    // a port, or an IPv6 host with several colons, leaves port at -1.
                    var algo = _httpContextAccessor.HttpContext.Request.Host.Value.Split(':');
                    int port = -1;
                    if (algo.Length == 2)
                    {
                        port = int.Parse(algo[1]);
                    }
                    string url = string.Empty;
                    if (port != -1)
                    {
                        url = FileStorageRoutes.FileStorageRouteHelper(httpProtocol + "://" + fileStorageInfo.instanceName + ":" + port.ToString(), "{uniqueFileId}/files", uniqueFileId);
                    }
                    else
                    {
                        url = FileStorageRoutes.FileStorageRouteHelper(httpProtocol + "://" + fileStorageInfo.instanceName, "{uniqueFileId}/files", uniqueFileId);
                    }

                    // Blocks on the request. Any status other than 200 throws and names the URL.
                    HttpResponseMessage message = PostHelper.GetRequestAsStream(url).Result;
                    if (message.StatusCode != System.Net.HttpStatusCode.OK)
                    {
                        throw new Exception(string.Format("bad request from {0}", url));
                    }

                    Stream stream = message.Content.ReadAsStreamAsync().Result;

                    // The response is buffered into memory and rewound so callers read from the
                    // start.
                    MemoryStream memoryStream = new MemoryStream();
                    stream.CopyTo(memoryStream);

                    memoryStream.Position = 0;
                    fileEntry.FileStream = memoryStream;
                }
                return fileEntry;
            }

            return null;
        }

        /// <summary>
        /// Returns "" when no record matches or when the record belongs to another machine. The
        /// returned path is not checked for existence.
        /// </summary>
        public async Task<string> RetrieveFilePath(string uniqueFileId)
        {
            global::OBROVIK.DataAccess.Data.FileStorage.FileStorageInfo fileStorageInfo = null;
            string filePath = "";

            fileStorageInfo = _fileStorageDataAccess.GetFileStorageInfoByUniqueFileId(uniqueFileId);
            if (fileStorageInfo != null)
            {
                var fileEntry = new FileEntry()
                {
                    FileType = (FileType)fileStorageInfo.fileType
                };
                if (IsInstanceInCurrentMachine(fileStorageInfo.instanceName))
                {
                    string assemblyDirectory =
                        GetDirectoryPath(_directoryTable[(FileType)fileStorageInfo.fileType]);

                    if (!Directory.Exists(assemblyDirectory))
                    {
                        Directory.CreateDirectory(assemblyDirectory);
                    }
                    filePath = Path.Combine(assemblyDirectory, fileStorageInfo.fileName);
                }
            }

            return filePath;
        }

        /// <summary>
        /// Returns true only when the file existed on this machine and was deleted. This method
        /// leaves the database record in place.
        /// </summary>
        public async Task<bool> DeleteFile(string uniqueFileId)
        {
            global::OBROVIK.DataAccess.Data.FileStorage.FileStorageInfo fileStorageInfo = null;
            fileStorageInfo = _fileStorageDataAccess.GetFileStorageInfoByUniqueFileId(uniqueFileId);
            if (fileStorageInfo != null)
            {
                if (IsInstanceInCurrentMachine(fileStorageInfo.instanceName))
                {
                    string assemblyDirectory =
                        GetDirectoryPath(_directoryTable[(FileType)fileStorageInfo.fileType]);

                    if (!Directory.Exists(assemblyDirectory))
                    {
                        // Missing folder, missing file, unknown id or another machine all return
                        // false rather than throwing.
                        return false;
                    }

                    var filePath = Path.Combine(assemblyDirectory, fileStorageInfo.fileName);
                    if (!File.Exists(filePath))
                    {
                        return false;
                    }

                    try
                    {
                        File.Delete(filePath);
                    }
                    catch (Exception ex)
                    {
                        // Only a failing File.Delete throws; the message keeps the path and the
                        // inner exception text.
                        throw new Exception($"Unable to delete the file using FileStorage. Filepath: {filePath} Exception: {ex}");
                    }

                    return true;
                }

                return false;
            }

            return false;
        }

        private bool IsInstanceInCurrentMachine(string instanceName)
        {
            // Exact, case-sensitive comparison with the name saved when the file was stored.
            if (Environment.MachineName.ToString() == instanceName)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Lists every record regardless of which machine holds the file. No files are opened.
        /// </summary>
        public async Task<IEnumerable<FileEntryInfo>> EnumerateFiles()
        {
            var allFiles = _fileStorageDataAccess.GetAllFiles();
            var res = new List<FileEntryInfo>();
            foreach (var file in allFiles)
            {
                var fileEntry = new FileEntryInfo()
                {
                    Permissions = FilePermissions.Default,
                    StorageOptions = FileStorageOptions.Default,
                    UniqueFileId = file.uniqueFileId,
                    FileType = (FileType)file.fileType,
                    FriendlyFileName = file.fileName.Substring(file.fileName.IndexOf('_') + 1)
                };
                res.Add(fileEntry);
            }

            return res;
        }

        public async Task<IEnumerable<FileEntryInfo>> EnumerateFiles(FileType fileType)
        {
            // Filters by the type's integer value, the same value StoreFile saves.
            var allFiles = _fileStorageDataAccess.GetFilesByFileType((int)fileType);
            var res = new List<FileEntryInfo>();
            foreach (var file in allFiles)
            {
                var fileEntry = new FileEntryInfo()
                {
                    Permissions = FilePermissions.Default,
                    StorageOptions = FileStorageOptions.Default,
                    UniqueFileId = file.uniqueFileId,
                    FileType = (FileType)file.fileType,
                    FriendlyFileName = file.fileName.Substring(file.fileName.IndexOf('_') + 1)
                };
                res.Add(fileEntry);
            }

            return res;
        }

        /// <summary>
        /// Recomputed on every access. It comes from the assembly's CodeBase URI, unescaped so that
        /// %20 becomes a space, with the file name dropped.
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                UriBuilder uri = new UriBuilder(typeof(FileStorage).GetTypeInfo().Assembly.CodeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }

        /// <summary>
        /// Resolves a relative folder the same way StoreFile does: the parent of the assembly
        /// folder plus the relative path with platform separators.
        /// </summary>
        public static string GetDirectoryPath(string relativePath)
        {
            return Path.GetFullPath(Path.Combine(Path.GetFullPath(Path.Combine(AssemblyDirectory.ToString(), "..")), relativePath.Replace('\\', Path.DirectorySeparatorChar)));
        }
    }
}
