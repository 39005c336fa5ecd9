/*
 * Holds one stored toner row: nullable levels for each colour and waste, a required Added time and
 * an optional ValueUpdated time.
 */
using System;

namespace OBROVIK.DataAccess.Data.Device.Models
{
    internal class TonerModel
    {
        public int Id { get; set; }

        public int? Black { get; set; }

        public int? Magenta { get; set; }

        public int? Cyan { get; set; }

        public int? Yellow { get; set; }

        public int? Waste { get; set; }

        public DateTime Added { get; set; }

        public DateTime? ValueUpdated { get; set; }
    }
}
