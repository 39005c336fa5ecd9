/*
 * Unpacks an uploaded firmware zip into a new directory under a "firmware" folder in the current
 * working directory, and later finds the NWDL file in it. ExtractPackage names the directory after
 * the current tick count and finds the archive folder holding the first entry whose file name
 * contains NWDL. It passes that folder to the zip service as the extraction filter, and on any
 * failure removes the new directory and rethrows. GetNwdlFilePath and DeleteExtractedPackage act
 * on directories laid out this way.
 */
using OBROVIK.Utility.Common.Compression.Abstract;
using System;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.Worker.FirmwareUpgrade.Services.Abstract;

namespace OBROVIK.Worker.FirmwareUpgrade.Services
{
    /// <summary>
    /// Service to support work with local zip packages for FW upgrade
    /// </summary>
    public class LocalFirmareExtractor : ILocalFirmwareExtractor
    {
        private readonly IZipService _zipService;
        private readonly ILogger<LocalFirmareExtractor> _log;

        public LocalFirmareExtractor(IZipService zipService, ILogger<LocalFirmareExtractor> log)
        {
            this._zipService = zipService;
            this._log = log;
        }

        public DirectoryInfo ExtractPackage(Stream package)
        {
            DirectoryInfo directoryInfo = null;
            try
            {
                // Naming by tick count keeps extractions made at different moments in separate
                // folders.
                string dirPath = DateTime.Now.Ticks.ToString();
                directoryInfo = Directory.CreateDirectory(this.GetDirectoryPath(dirPath));

                // Runs before extraction, so a package with no NWDL entry throws
                // InvalidDataException and never reaches ExtractToFileSystem.
                string filterPath = this.GetMasterFilePath(package);
                this._zipService.ExtractToFileSystem(package, directoryInfo.FullName, filterPath);
                return directoryInfo;
            }
            catch (Exception ex)
            {
                this._log.LogError("FWU package files were not saved. " + ex);
                try
                {
                    // directoryInfo is null only when creating the directory failed, leaving
                    // nothing to remove; a failed delete is only logged, and the original
                    // exception is still rethrown.
                    if (directoryInfo != null) Directory.Delete(directoryInfo.FullName, true);
                }
                catch (Exception exc)
                {
                    this._log.LogError("FWU package files directory wasn`t deleted. " + exc);
                }
                throw;
            }
        }

        public string GetDirectoryPath(string directoryName)
        {
            // A null name yields null instead of an exception, and GetNwdlFilePath relies on this
            // before it touches the disk.
            if (directoryName == null)
            {
                this._log.LogDebug("FWU package directory was not found");
                return null;
            }

            return Path.Combine(Path.Combine(Directory.GetCurrentDirectory(), "firmware"), directoryName);
        }

        public string GetNwdlFilePath(string directoryName)
        {
            string dirPath = this.GetDirectoryPath(directoryName);
            if (dirPath != null && Directory.Exists(dirPath))
            {
                // The match runs on the whole path and takes the first file in enumeration order
                // whose path contains NWDL; subfolders are not searched.
                var fileWithCriteria = Directory.EnumerateFiles(dirPath).FirstOrDefault(f => f.Contains("NWDL"));
                if (fileWithCriteria != null)
                {
                    return Path.Combine(dirPath, fileWithCriteria);
                }
            }

            return null;
        }

        public void DeleteExtractedPackage(DirectoryInfo directory)
        {
            directory.Delete(true);
        }

        private string GetMasterFilePath(Stream package)
        {
            // Example: an entry pkg/fw/NWDL_a.bin yields pkg/fw, and an entry at the archive root
            // yields an empty string; a missing or blank name throws.
            string name = this._zipService.GetFileNames(package).FirstOrDefault(x => Path.GetFileName(x).Contains("NWDL"));

            if (string.IsNullOrWhiteSpace(name))
            {
                throw new InvalidDataException("Package file structure is invalid");
            }

            return Path.GetDirectoryName(name);
        }
    }
}
