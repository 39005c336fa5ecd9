/*
 * Serves stored files over one authenticated GET endpoint. Routing is tied to
 * FileStorageServiceDescriptor, and unhandled exceptions go through the controller's exception
 * filter. The action asks the injected file store for the file, waits for that lookup to finish,
 * and streams the file's bytes back.
 */
using System;
using System.IO;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;

namespace OBROVIK.Service.FileStorage.Controllers
{
    [Authorize]
    [ApplicationRoute(typeof(FileStorageServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(FileStorageController))]
    public class FileStorageController : Controller
    {
        private ILogger<FileStorageController> logger;
        private IFileStorage FileStorageInstance;
        public FileStorageController(ILogger<FileStorageController> logger, IFileStorage fileStorage)
        {
            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }

            this.logger = logger;
            this.FileStorageInstance = fileStorage;
        }

        /// <summary>
        /// For example, a GET to "abc123/files" under the service route passes "abc123" as
        /// uniqueFileId.
        /// </summary>
        [HttpGet]
        [Route("{uniqueFileId}/files")]
        [Produces(typeof(FileStreamResult))]
        [VersionsAttribute("v0.9")]
        public IActionResult GetFilesByUniqueId(string uniqueFileId)
        {
            // The lookup is awaited synchronously through Result. FileStreamResult disposes the
            // stream once the response is written. The generic binary content type makes clients
            // treat the body as raw bytes.
            FileStreamResult file = new
            FileStreamResult(FileStorageInstance.RetrieveFile(uniqueFileId).Result.
            FileStream, "application/octet-stream");
            return file;
        }
    }
}
