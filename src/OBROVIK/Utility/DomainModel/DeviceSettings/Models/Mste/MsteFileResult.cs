/*
 * Pairs a stream with its MsteFileType, file name and an optional DeviceSettingsUICategory; all
 * four are set once in the constructor and can't be changed from outside.
 */
using System;
using System.IO;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Mste.Enum;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Mste
{
    public class MsteFileResult
    {
        /// <summary>
        /// category defaults to null when no UI category applies.
        /// </summary>
        public MsteFileResult(Stream stream, MsteFileType type, string fileName, DeviceSettingsUICategory? category = null)
        {
            Stream = stream;
            Type = type;
            FileName = fileName;
            Category = category;
        }

        public Stream Stream { get; private set; }
        public MsteFileType Type { get; private set; }
        public DeviceSettingsUICategory? Category { get; private set; }
        public string FileName { get; private set; }
    }
}
