/*
 * Holds static lookup tables keyed by ColumnsTypes: Map turns a column into its snake_case name
 * string, BooleanColumns marks the columns that hold yes/no values, and DeletedDevicesColumns
 * names five columns grouped for deleted devices. MapFilterColumn reads Map, with one exception:
 * an IP address filtered by an IP range condition is redirected to the sortable_ip name. There is
 * no instance state; every member is static. The readonly fields only fix the references, so the
 * dictionary and sets themselves can still be changed at run time and any change is seen by every
 * caller.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Search;

namespace OBROVIK.Utility.DomainModel.DeviceList
{
    public class ColumnIdToDbNameConverter
    {
        /// <summary>
        /// Holds the same string as the TonerPrediction entry in Map, so both lead to the same
        /// name.
        /// </summary>
        public const string TonerPredictionComplexColumnName = "toner_prediction";
        public const string Status = "status";
        /// <summary>
        /// This name is not a value in Map; only MapFilterColumn returns it.
        /// </summary>
        public const string SortableIp = "sortable_ip";

        /// <summary>
        /// Any ColumnsTypes value without an entry here makes the indexer throw
        /// KeyNotFoundException, so a new column needs a line here before it can be mapped. The
        /// strings are used exactly as written, spelling included (for example
        /// "copier_total_scaned"), so editing one changes the name every lookup returns.
        /// </summary>
        public static readonly Dictionary<ColumnsTypes, string> Map = new Dictionary<ColumnsTypes, string>
        {
            {ColumnsTypes.Addressbook, "support_address_book"},
            {ColumnsTypes.AssetNumber, "asset_number"},
            {ColumnsTypes.BlackAndWhiteprintedpages, "total_black_white"},
            {ColumnsTypes.Browserfirmware, "browser_firmware"},
            {ColumnsTypes.ColorBlackAndWhite, "color_mono"},
            {ColumnsTypes.Copierprintedpages, "total_copier"},
            {ColumnsTypes.Copierscannedpages, "copier_total_scaned"},
            {ColumnsTypes.Description, "description"},
            {ColumnsTypes.Documentbox, "support_document_box"},
            {ColumnsTypes.Duplex, "support_duplexer"},
            {ColumnsTypes.FAX, "support_fax"},
            {ColumnsTypes.FAXfirmwarePort1, "fax_firmware_port1"},
            {ColumnsTypes.FAXfirmwarePort2, "fax_firmware_port2"},
            {ColumnsTypes.FAXscannedpages, "fax_total_scaned"},
            {ColumnsTypes.FAXiFAXprintedpages, "fax_black_and_white"},
            {ColumnsTypes.Fullcolorprintedpages, "total_full_color"},
            {ColumnsTypes.FullcolorprintedpagesLevel1, "full_color_level1"},
            {ColumnsTypes.FullcolorprintedpagesLevel2, "full_color_level2"},
            {ColumnsTypes.FullcolorprintedpagesLevel3, "full_color_level3"},
            {ColumnsTypes.HDDSSD, "support_hdd_ssd"},
            {ColumnsTypes.Hostname, "host_name" },
            {ColumnsTypes.HYPASEMDAPI, "hypas_emd_firmware"},
            {ColumnsTypes.IPAddress, "ip_address"},
            {ColumnsTypes.Joblog, "support_job_log"},
            {ColumnsTypes.Location, "sys_location"},
            {ColumnsTypes.MACaddress, "mac_address"},
            {ColumnsTypes.Modelname, "model_name"},
            {ColumnsTypes.NICfirmware, "nic_firmware"},
            {ColumnsTypes.Otherscannedpages, "other_total_scaned"},
            {ColumnsTypes.Panelfirmware, "panel_firmware"},
            {ColumnsTypes.Printspeed, "print_speed"},
            {ColumnsTypes.Printerprintedpages, "total_printed"},
            {ColumnsTypes.Punch, "support_punch"},
            {ColumnsTypes.Scan, "support_scanner"},
            {ColumnsTypes.Scannerfirmware, "scanner_firmware"},
            {ColumnsTypes.SerialNumber, "serial_number"},
            {ColumnsTypes.SingleColorprintedpages, "total_single_color"},
            {ColumnsTypes.Staple, "support_staple"},
            {ColumnsTypes.Status, "status"},
            {ColumnsTypes.Systemfirmware, "system_firmware"},
            {ColumnsTypes.TonerlevelBlack, "toner_level_black"},
            {ColumnsTypes.TonerlevelCyan, "toner_level_cyan"},
            {ColumnsTypes.TonerlevelYellow, "toner_level_yellow"},
            {ColumnsTypes.TonerlevelMagenta, "toner_level_magenta"},
            {ColumnsTypes.TotalMemory, "total_memory"},
            {ColumnsTypes.Totalprintedpages, "total_total"},
            {ColumnsTypes.Totalscannedpages, "total_scanned"},
            {ColumnsTypes.Userlist, "support_user_list"},
            {ColumnsTypes.DiscoveredOn, "discovered_on"},
            {ColumnsTypes.TonerPrediction, "toner_prediction" },
            {ColumnsTypes.Tags, "tag" },
            {ColumnsTypes.BaseModelName, "base_model_name" },
            {ColumnsTypes.AverageTonerLevel, "average_toner_level" },
            {ColumnsTypes.EngineFirmware, "engine_firmware" },
            {ColumnsTypes.ServerUrl, "server_url" },
            {ColumnsTypes.ManagementStatus, "registered_to_dordalix" },
            {ColumnsTypes.IsLocalDeviceAgent, "is_local_device_agent" },
            {ColumnsTypes.BrandName, "oem_brand_name" },
            {ColumnsTypes.BlackTonerRemainingDays, "toner_exch_perd_black" },
            {ColumnsTypes.CyanTonerRemainingDays, "toner_exch_perd_cyan" },
            {ColumnsTypes.YellowTonerRemainingDays, "toner_exch_perd_yellow" },
            {ColumnsTypes.MagentaTonerRemainingDays, "toner_exch_perd_magenta" },
            {ColumnsTypes.CertificateEnrolled, "enrolled_certificates_count" },
            {ColumnsTypes.CertificateExpirationDate, "enrolled_certificates_min_date" }
        };

        /// <summary>
        /// Picks the name to filter on for a column under a given condition. Examples: IPAddress
        /// with InRangeIpV4 or InRangeIpV6 gives "sortable_ip"; IPAddress with any other condition
        /// gives "ip_address"; Status with any condition gives "status".
        /// </summary>
        public static string MapFilterColumn(ColumnsTypes column, Condition condition)
        {
            if (column == ColumnsTypes.IPAddress)
            {
                // Only the two range conditions switch names; every other condition on an IP
                // address keeps the plain ip_address name.
                if (condition == Condition.InRangeIpV4 || condition == Condition.InRangeIpV6)
                {
                    return SortableIp;
                }
            }

            // Throws KeyNotFoundException for a column that has no Map entry.
            return Map[column];
        }

        /// <summary>
        /// Twelve columns, each also a key in Map; ColorBlackAndWhite and IsLocalDeviceAgent sit
        /// here next to the support_ feature flags.
        /// </summary>
        public static readonly HashSet<ColumnsTypes> BooleanColumns = new HashSet<ColumnsTypes>
        {
            ColumnsTypes.Addressbook,
            ColumnsTypes.ColorBlackAndWhite,
            ColumnsTypes.Documentbox,
            ColumnsTypes.Duplex,
            ColumnsTypes.FAX,
            ColumnsTypes.HDDSSD,
            ColumnsTypes.Joblog,
            ColumnsTypes.Punch,
            ColumnsTypes.Scan,
            ColumnsTypes.Staple,
            ColumnsTypes.Userlist,
            ColumnsTypes.IsLocalDeviceAgent
        };

        /// <summary>
        /// Each of these five columns has a Map entry, so mapping any of them through Map succeeds.
        /// </summary>
        public static readonly HashSet<ColumnsTypes> DeletedDevicesColumns = new HashSet<ColumnsTypes>
        {
            ColumnsTypes.Modelname,
            ColumnsTypes.SerialNumber,
            ColumnsTypes.IPAddress,
            ColumnsTypes.Description,
            ColumnsTypes.Hostname
        };
    }
}
