using System;
using OBROVIK.Utility.DomainModel.Device.Enums;

namespace OBROVIK.Utility.DomainModel.Device.Filtter
{
    /// <summary>
    /// Carries only the device facts that filtering needs; every property can be left null or
    /// default, and the helper methods handle that.
    /// </summary>
    public class DeviceFilterInfo
    {
        private const string JalrovikBrand = "jalrovik";

        public string DeviceId { get; set; }

        public string ModelName { get; set; }

        public string BaseModelName { get; set; }

        public bool IsDeleted { get; set; }

        public string BrandName { get; set; }

        public DeviceStatus Status { get; set; }

        /// <summary>
        /// True if the device is connected via a local device agent
        /// </summary>
        public bool IsConnectedViaLocalDeviceAgent { get; set; }

        /// <summary>
        /// Check Device's Brand is Jalrovik or not
        /// </summary>
        public bool IsJalrovik()
        {
            // ToLower follows the current culture, so the brand matches "jalrovik" in any letter
            // case. A null brand counts as not Jalrovik.
            return BrandName != null && BrandName.ToLower().Equals(JalrovikBrand);
        }

        /// <summary>
        /// Check if the brand name is Jalrovik or not
        /// </summary>
        public static bool IsJalrovik(string brandName)
        {
            return brandName != null && brandName.ToLower().Equals(JalrovikBrand);
        }

        /// <summary>
        /// Get the model name of the device, preferring the base model name when set
        /// </summary>
        public string GetResultModelName()
        {
            // An empty base model name counts as unset, so ModelName is returned, and that may
            // itself be null.
            if (!string.IsNullOrEmpty(BaseModelName))
            {
                return BaseModelName;
            }
            return ModelName;
        }
    }
}
