/*
 * Downloads a firmware package over HTTP into memory, stores it in file storage, and reads its
 * metadata. The metadata comes from unpacking the package to a temporary directory, asking the
 * extractor for the firmware file path, parsing it with a FirmwareController, and then deleting
 * the directory. DownloadFirmwarePackage drives that path: GetStreamAsync, then
 * StoreFileInFileStorage, then GetFirmwareUpgradeInfo, which merges the parsed firmware and the
 * storage result into a FirmwareUpgradeInfo. Separately, GetMasterFileStream pulls one NWDL entry
 * out of a zip into memory. UpdateDeviceFirmware reads firmware properties from a live device
 * controller and saves them under a device id.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.FirmwareUpgradeController;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.FirmwareUpgrade.Services.Abstract;
using FileType = OBROVIK.Utility.FileStorage.Models.FileType;

namespace OBROVIK.Worker.FirmwareUpgrade.Assets
{
    public class DrsDeviceHelper
    {
        private readonly IFileStorage _fileStorage;
        private readonly ILocalFirmwareExtractor _localExtractor;
        private readonly IDeviceWorkerDataAccess _deviceWorkerDataAccess;
        private readonly ILogger<DrsDeviceHelper> _logger;

        /// <summary>
        /// Resolves each dependency from the IoC service locator; the other constructor takes them
        /// directly.
        /// </summary>
        public DrsDeviceHelper()
        {
            _fileStorage = IoC.Instance().Get<IFileStorage>();
            _localExtractor = IoC.Instance().Get<ILocalFirmwareExtractor>();
            _deviceWorkerDataAccess = IoC.Instance().Get<IDeviceWorkerDataAccess>();
            _logger = IoC.Instance().Get<ILogger<DrsDeviceHelper>>();
        }

        public DrsDeviceHelper(IFileStorage fileStorage, ILocalFirmwareExtractor localExtractor, IDeviceWorkerDataAccess deviceWorkerDataAccess, ILogger<DrsDeviceHelper> logger)
        {
            _fileStorage = fileStorage;
            _localExtractor = localExtractor;
            _deviceWorkerDataAccess = deviceWorkerDataAccess;
            _logger = logger;
        }

        /// <summary>
        /// Divides by 1,048,576 in float arithmetic, so 5,242,880 bytes gives 5.0 and 1,572,864
        /// gives 1.5; callers cast the result to long, truncating it to whole megabytes.
        /// </summary>
        public static double ConvertBytesToMegabytes(long bytes)
        {
            return bytes / (1024f * 1024f);
        }

        /// <summary>
        /// Buffers the whole response body into a MemoryStream that the caller owns and must
        /// dispose. The returned stream is left positioned at its end, so it must be rewound before
        /// reading. A non-success HTTP status throws from EnsureSuccessStatusCode.
        /// </summary>
        public async Task<Stream> GetStreamAsync(string uri)
        {
            _logger.LogDebug($"GetStreamAsync({uri}) started");

            // ResponseHeadersRead returns once headers arrive, so the body is read in chunks below
            // instead of being buffered by HttpClient first.
            using (HttpClient httpClient = new HttpClient())
            using (HttpResponseMessage response = await httpClient.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead))
            {
                response.EnsureSuccessStatusCode();

                // With no Content-Length header the total is 0, so progress lines show the running
                // count over 0 MB.
                var totalBytes = response.Content.Headers.ContentLength.HasValue && response.Content.Headers.ContentLength.Value != -1
                    ? response.Content.Headers.ContentLength.Value
                    : 0;
                var mbytesTotal = (long)ConvertBytesToMegabytes(totalBytes);

                using (Stream inputStream = await response.Content.ReadAsStreamAsync())
                {
                    // Not wrapped in using, since it is returned to the caller.
                    MemoryStream outputStream = new MemoryStream();
                    long totalBytesRead = 0;
                    long readCount = 0;

                    byte[] buffer = new byte[8192];
                    bool isMoreToRead = true;
                    int bytesRead;
                   
                    do
                    {
                        bytesRead = await inputStream.ReadAsync(buffer, 0, buffer.Length);

                        // A zero-byte read marks the end of the stream and ends the loop.
                        if (bytesRead == 0)
                        {
                            isMoreToRead = false;
                        }
                        else
                        {
                            await outputStream.WriteAsync(buffer, 0, bytesRead);

                            // Megabytes before this chunk is counted; comparing with the value
                            // after it logs once per whole megabyte crossed. For example,
                            // 1,040,384 bytes is 0 MB, and adding 8,192 reaches 1,048,576, which
                            // is 1 MB, so one line is logged.
                            var mbytesRead = (long)ConvertBytesToMegabytes(totalBytesRead);

                            totalBytesRead += bytesRead;
                            readCount += 1;

                            var mbytesTransfered = (long)ConvertBytesToMegabytes(totalBytesRead);

                            if (mbytesTransfered > mbytesRead)
                            {
                                _logger.LogDebug(
                                    $"GetStreamAsync() Total downloaded: {mbytesTransfered:n0}/{mbytesTotal:n0} MB. Total reads: {readCount}.");
                            }
                            
                        }
                    }
                    while (isMoreToRead);

                    _logger.LogDebug($"GetStreamAsync({uri}) finished");

                    return outputStream;
                }
            }
        }

        /// <summary>
        /// Returns null instead of throwing on any failure in download, storage or parsing, after
        /// logging the exception.
        /// </summary>
        public async Task<FirmwareUpgradeInfo> DownloadFirmwarePackage(string uri)
        {
            try
            {
                //Download package
                var firmwareZip = await GetStreamAsync(uri);

                // Disposes the downloaded buffer once storage and metadata extraction are done.
                using (firmwareZip)
                {
                    //Store package local
                    firmwareZip.Seek(0, SeekOrigin.Begin);
                    // The rewind just before this is needed because GetStreamAsync leaves the
                    // position at the end.
                    var storeFileResult = await StoreFileInFileStorage(firmwareZip, Path.GetFileName(uri));

                    return GetFirmwareUpgradeInfo(firmwareZip, storeFileResult);
                }
            }
            catch (Exception exception)
            {
                _logger.LogError($"DownloadFirmwarePackage({uri}) failed. Exception: {exception}");
            }

            return null;
        }

        public async Task<StoreFileResult> StoreFileInFileStorage(Stream stream, string friendlyFileName)
        {
            return await _fileStorage.StoreFile(new FileDescriptor { FileStream = stream, FileType = FileType.Package, FriendlyFileName = friendlyFileName });
        }

        /// <summary>
        /// The stream goes to the temporary extractor. The parsed firmware is then combined with
        /// storeFileResult, which supplies the uploaded file name and the package id.
        /// </summary>
        public FirmwareUpgradeInfo GetFirmwareUpgradeInfo(Stream stream, StoreFileResult storeFileResult)
        {
            _logger.LogDebug("GetFirmwareUpgradeInfo() started");

            var firmware = TemporaryExtractPackageZipAndGetInfo(stream);
            var info = GetFirmwareUpgradeInfo(storeFileResult, firmware);

            _logger.LogDebug($"GetFirmwareUpgradeInfo() returned {info.Serialize()}");

            return info;
        }

        /// <summary>
        /// The finally block removes the extracted directory even if locating or parsing the
        /// firmware file throws. If ExtractPackage itself throws, directory stays null and nothing
        /// is deleted.
        /// </summary>
        private Firmware TemporaryExtractPackageZipAndGetInfo(Stream firmwareZip)
        {
            Firmware firmware;
            DirectoryInfo directory = null;

            try
            {
                directory = _localExtractor.ExtractPackage(firmwareZip);

                var firmwareFilePath = _localExtractor.GetNwdlFilePath(directory.FullName);

                var firmwareController = new FirmwareController();
                var upgradeSource = new UpgradeSource(firmwareFilePath);

                firmware = firmwareController.GetFirmware(upgradeSource);
            }
            finally
            {
                if (directory != null)
                {
                    _localExtractor.DeleteExtractedPackage(directory);
                }
            }

            return firmware;
        }

        /// <summary>
        /// UpgradeConflictedDevices defaults to true, and the public overload never passes it, so
        /// on that path it is always true.
        /// </summary>
        private FirmwareUpgradeInfo GetFirmwareUpgradeInfo(StoreFileResult storeFileResult, Firmware firmware, bool upgradeConflictedDevices = true)
        {

            var firmwareUpgradeInfo = new FirmwareUpgradeInfo()
            {
                Model = firmware.Model,
                Version = firmware.Version,
                Type = firmware.Type,
                Category = firmware.Category,
                CompLogic = firmware.CompLogic,
                Status = (int)firmware.Status,
                RawData = firmware.RawData,
                FirmwareFileInfoName = firmware.FirmwareFileInfoName,
                FirmwareFileInfoFullName = firmware.FirmwareFileInfoFullName,
                FirmwareUploadedFilename = storeFileResult.FriendlyFileName,
                FirmwareBinaryFileInfoName = firmware.FirmwareBinaryFileInfoName,
                ResetVersion = firmware.ResetVersion,
                Optional = firmware.Optional,
                UpgradeConflictedDevices = upgradeConflictedDevices,
                PackageId = storeFileResult.UniqueFileIdentifier
            };

            return firmwareUpgradeInfo;
        }

        /// <summary>
        /// Copies the first entry whose name contains "NWDL" (case-sensitive) into a MemoryStream
        /// rewound to its start, or returns null when no entry matches. The copy is needed because
        /// disposing the ZipArchive, opened here without leaveOpen, also closes zippedStream.
        /// </summary>
        public Stream GetMasterFileStream(Stream zippedStream)
        {
            Stream result = null;

            using (System.IO.Compression.ZipArchive zipArchive = new System.IO.Compression.ZipArchive(zippedStream))
            {
                foreach (var entry in zipArchive.Entries)
                {
                    if (!entry.Name.Contains("NWDL"))
                        continue;

                    result = new MemoryStream();
                    using (var entryStream = entry.Open())
                    {
                        entryStream.CopyTo(result);
                    }
                    result.Seek(0, SeekOrigin.Begin);
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns false when extraction or the data-access call throws; the exception is logged,
        /// not rethrown.
        /// </summary>
        public bool UpdateDeviceFirmware(string deviceId, IDeviceController controller)
        {
            var resultValue = false;
            // Starts as an empty object so the log in finally can serialize it even if
            // ExtractProperties throws.
            var deviceFirmware = new DeviceFirmware();

            try
            {
                // Reads the firmware properties from the device through the controller and its IP
                // address.
                var extractor = new FirmwareExtractor(controller, controller.IpAddress);

                deviceFirmware = extractor.ExtractProperties();

                // The result is whatever the data access reports for saving these properties under
                // deviceId.
                resultValue = _deviceWorkerDataAccess.UpdateDeviceFirmware(deviceId, deviceFirmware);
            }
            catch (Exception exception)
            {
                _logger.LogError($"UpdateDeviceFirmware({deviceId}) has failed. Exception: {exception}");
            }
            finally
            {
                _logger.LogInformation($"UpdateDeviceFirmware({deviceId}) returned {resultValue}. Device firmware: {deviceFirmware.Serialize()}");
            }

            return resultValue;
        }
    }
}
