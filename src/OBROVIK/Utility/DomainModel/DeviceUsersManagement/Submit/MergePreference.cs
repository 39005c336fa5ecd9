using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;

namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Submit
{
    /// <summary>
    /// Merge Preference
    /// </summary>
    public enum MergePreference
    {
        /// <summary>
        /// Default
        /// </summary>
        Default = 0,

        /// <summary>
        /// Full Overwrite
        /// </summary>
        FullOverwrite = 1,

        /// <summary>
        /// Smart Merge
        /// </summary>
        SmartMerge = 2
    }
}
