/*
 * Contract for unpacking a firmware package stream to a local directory, resolving paths inside
 * it, and deleting it.
 */
using System.IO;

namespace OBROVIK.Worker.FirmwareUpgrade.Services.Abstract
{
    public interface ILocalFirmwareExtractor
    {
        DirectoryInfo ExtractPackage(Stream package);
        string GetDirectoryPath(string directoryName);
        string GetNwdlFilePath(string directoryName);
        void DeleteExtractedPackage(DirectoryInfo directory);
    }
}
