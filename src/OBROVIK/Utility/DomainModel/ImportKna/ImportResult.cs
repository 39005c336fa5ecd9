/*
 * Tallies an import's outcome: device and user counts, whether SMTP and security settings were
 * imported, and imported device ids.
 */
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.ImportKna
{
    public class ImportResult
    {
        public int DevicesImported { get; set; }

        public int DevicesSkipped { get; set; }

        public int DevicesTotal { get; set; }

        public int UsersImported { get; set; }

        public int UsersSkipped { get; set; }

        public int UsersTotal { get; set; }

        public bool SmtpImported { get; set; }

        public bool SecurityImported { get; set; }

        /// <summary>
        /// Not initialized here, so it is null until a caller assigns a set.
        /// </summary>
        public HashSet<string> ImportedDevicesIds { get; set; }
    }
}
