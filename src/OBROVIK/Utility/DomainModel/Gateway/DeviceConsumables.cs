using System;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway
{
    /// <summary>
    /// Stores consumables level values as reported by the device to the gateway.
    /// </summary>
    public class DeviceConsumables
    {
        /// <summary>
        /// Gets or sets black toner level.
        /// </summary>
        public int? Black { get; set; }

        /// <summary>
        /// Gets or sets black toner part number.
        /// </summary>
        public string BlackTonerName { get; set; }

        /// <summary>
        /// Gets or sets magenta toner level.
        /// </summary>
        public int? Magenta { get; set; }

        /// <summary>
        /// Gets or sets magenta toner part number.
        /// </summary>
        public string MagentaTonerName { get; set; }

        /// <summary>
        /// Gets or sets cyan toner level.
        /// </summary>
        [DataMember(Name = "cyan")]
        public int? Cyan { get; set; }

        /// <summary>
        /// Gets or sets cyan toner part number.
        /// </summary>
        public string CyanTonerName { get; set; }

        /// <summary>
        /// Gets or sets yellow toner level.
        /// </summary>
        public int? Yellow { get; set; }

        /// <summary>
        /// Gets or sets yellow toner part number.
        /// </summary>
        public string YellowTonerName { get; set; }

        /// <summary>
        /// Gets or sets waste toner level.
        /// </summary>
        public int? Waste { get; set; }

        /// <summary>
        /// Gets or sets waste toner part number.
        /// </summary>
        public string WasteTonerName { get; set; }

        /// <summary>
        /// Gets or some marker line that represents date and time than an entry is added.
        /// </summary>
        public DateTime DateAdded { get; set; }
    }
}
