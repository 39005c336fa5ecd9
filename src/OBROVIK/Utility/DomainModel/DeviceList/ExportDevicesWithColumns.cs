/*
 * Carries the columns, export format, client locale and explicit device IDs for exporting a chosen
 * set of devices.
 */
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.DeviceList
{
    public sealed class ExportDevicesWithColumns
    {
        public IEnumerable<ColumnsTypes> Columns { get; set; }

        public Enums.ExportFormat ExportFormat { get; set; }

        public string ClientLocale { get; set; }
        public IEnumerable<string> DeviceIds { get; set; }
    }
}
