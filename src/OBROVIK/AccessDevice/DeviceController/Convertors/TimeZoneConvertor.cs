/*
 * Translates between the text labels of time zones and the TIME_ZONE_TYPE enum used by the device
 * settings SOAP types. The constructor fills one dictionary that maps each label to an enum value.
 * Ui2Vo reads that dictionary forward by key. Vo2Ui scans it backward and keeps only labels that
 * appear in the device's own list. Several labels share one enum value, differing in offset or
 * wording, so the backward direction needs that list to choose one; both methods log and return
 * null instead of throwing when nothing matches.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.Utility.Common.Log;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Instances hold no state beyond the mapping built in the constructor, so one instance can
    /// serve any number of conversions in either direction.
    /// </summary>
    public class TimeZoneConvertor
    {
        /// <summary>
        /// Shared by all instances; both conversion methods write their failures here.
        /// </summary>
        private static readonly ILogger<TimeZoneConvertor> logger = Logger.Create<TimeZoneConvertor>();

        /// <summary>
        /// The empty dictionary from this initializer is replaced by the filled one in the
        /// constructor before any method can read it.
        /// </summary>
        private readonly Dictionary<string, TIME_ZONE_TYPE> _timeZoneMapping = new Dictionary<string, TIME_ZONE_TYPE>();

        public TimeZoneConvertor()
        {
            // The collection initializer calls Add for each entry, so every label must be unique;
            // a repeated key would make the constructor throw ArgumentException. Values may
            // repeat: MOSCOW, for example, has three labels ("+04:00 …", "+03:00 …" and "+03:00 …
            // (RTZ 2)"), so a device listing any of these wordings still resolves to the same enum
            // value.
            _timeZoneMapping = new Dictionary<string, TIME_ZONE_TYPE>()
            {
                { "-12:00 International Date Line West", TIME_ZONE_TYPE.DATELINE},
                { "-11:00 Universal Coordinated Time-11", TIME_ZONE_TYPE.UTC_M11},
                { "-10:00 Hawaii", TIME_ZONE_TYPE.HAWAII},
                { "-09:00 Alaska", TIME_ZONE_TYPE.ALASKA},
                { "-08:00 Baja California", TIME_ZONE_TYPE.PFIC_MEXICO},
                { "-08:00 Pacific Time (US & Canada)", TIME_ZONE_TYPE.PFIC_TIME},
                { "-07:00 Arizona", TIME_ZONE_TYPE.ARIZONA},
                { "-07:00 Chihuahua, La Paz, Mazatlan", TIME_ZONE_TYPE.CHIHUAHUA},
                { "-07:00 Mountain Time (US & Canada)", TIME_ZONE_TYPE.MTAIN_TIM},
                { "-06:00 Guadalajara, Mexico City, Monterrey", TIME_ZONE_TYPE.MEXICO_CI},
                { "-06:00 Saskatchewan", TIME_ZONE_TYPE.SASKATCHE},
                { "-06:00 Central America", TIME_ZONE_TYPE.CTL_AMERI},
                { "-06:00 Central Time (US & Canada)", TIME_ZONE_TYPE.CTL_TIME},
                { "-05:00 Indiana (East)", TIME_ZONE_TYPE.INDIANA},
                { "-05:00 Chetumal", TIME_ZONE_TYPE.CHETUMAL},
                { "-05:00 Bogota, Lima, Quito, Rio", TIME_ZONE_TYPE.BOGOT},
                { "-05:00 Bogota, Lima, Quito, Rio Branco", TIME_ZONE_TYPE.BOGOT},
                { "-05:00 Eastern Time (US & Canada)", TIME_ZONE_TYPE.ESTN_TIME},
                { "-04:30 Caracas", TIME_ZONE_TYPE.CARACAS},
                { "-04:00 Asuncion", TIME_ZONE_TYPE.PARAGUAY},
                { "-04:00 Cuiaba", TIME_ZONE_TYPE.CTL_BRAZIL},
                { "-04:00 Santiago", TIME_ZONE_TYPE.SANTIAGO},
                { "-04:00 Georgetown, La Paz, Manaus, San Juan", TIME_ZONE_TYPE.LA_PAZ},
                { "-04:00 Atlantic Time (Canada)", TIME_ZONE_TYPE.ATLN_TIME},
                { "-03:30 Newfoundland", TIME_ZONE_TYPE.NEWFOUND},
                { "-03:00 Cayenne, Fortaleza", TIME_ZONE_TYPE.SA_EAST},
                { "-03:00 Greenland", TIME_ZONE_TYPE.GREENLAND},
                { "-03:00 Salvador", TIME_ZONE_TYPE.SALVADOR},
                { "-03:00 Buenos Aires", TIME_ZONE_TYPE.BUENOS_AI},
                { "-03:00 Brasilia", TIME_ZONE_TYPE.BRASILIA},
                { "-03:00 Montevideo", TIME_ZONE_TYPE.MONTEVIDEO},
                { "-02:00 Universal Coordinated Time-02", TIME_ZONE_TYPE.UTC_M02},
                { "-02:00 Mid-Atlantic", TIME_ZONE_TYPE.MID_ATLAN},
                { "-01:00 Azores", TIME_ZONE_TYPE.AZORES},
                { "-01:00 Cape Verde Island", TIME_ZONE_TYPE.CAPE_VERD},
                { "GMT Casablanca", TIME_ZONE_TYPE.CASABLANC},
                { "GMT Greenwich Mean Time: Dublin, Edinburgh, Lisbon, London", TIME_ZONE_TYPE.GMT},
                { "GMT Monrovia, Reykjavik", TIME_ZONE_TYPE.GREENWICH},
                { "GMT Universal Coordinated Time", TIME_ZONE_TYPE.UTC},
                { "+01:00 Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna", TIME_ZONE_TYPE.AMSTERDAM},
                { "+01:00 Sarajevo, Skopje, Warsaw, Zagreb", TIME_ZONE_TYPE.SARAJEVO},
                { "+01:00 Brussels, Copenhagen, Madrid, Paris", TIME_ZONE_TYPE.BRUSSELS},
                { "+01:00 Belgrade, Bratislava, Budapest, Ljubljana, Prague", TIME_ZONE_TYPE.BELGRADE},
                { "+01:00 West Central Africa", TIME_ZONE_TYPE.WST_C_AFR},
                { "+01:00 Windhoek", TIME_ZONE_TYPE.WINDHOEK},
                { "+02:00 Windhoek", TIME_ZONE_TYPE.WINDHOEK},
                { "+02:00 Athens, Bucharest", TIME_ZONE_TYPE.ATHENS},
                { "+02:00 Athens, Bucharest, Istanbul", TIME_ZONE_TYPE.ATHENS},
                { "+02:00 Istanbul", TIME_ZONE_TYPE.ISTANBUL},
                { "+02:00 Jerusalem", TIME_ZONE_TYPE.JERUSALEM},
                { "+02:00 Cairo", TIME_ZONE_TYPE.CAIRO},
                { "+02:00 Kaliningrad (RTZ 1)", TIME_ZONE_TYPE.RTM01},
                { "+02:00 Damascus", TIME_ZONE_TYPE.DAMASCUS},
                { "+02:00 Tripoli", TIME_ZONE_TYPE.TRIPOLI},
                { "+02:00 Harare, Pretoria", TIME_ZONE_TYPE.HARARE},
                { "+02:00 Beirut", TIME_ZONE_TYPE.BEIRUT},
                { "+02:00 Helsinki, Kyiv,Riga,Sofia,Tallinn,Vilnius", TIME_ZONE_TYPE.HELSINKI},
                { "+02:00 Eastern Europe", TIME_ZONE_TYPE.EST_EU},
                { "+02:00 Minsk", TIME_ZONE_TYPE.MINSK},
                { "+03:00 Minsk", TIME_ZONE_TYPE.MINSK},
                { "+03:00 Minsk, Kaliningrad", TIME_ZONE_TYPE.KALININGRAD},
                { "+03:00 Kuwait, Riyadh", TIME_ZONE_TYPE.KUWAIT},
                { "+03:00 Nairobi", TIME_ZONE_TYPE.NAIROBI},
                { "+03:00 Baghdad", TIME_ZONE_TYPE.BAGHDAD},
                { "+03:00 Amman", TIME_ZONE_TYPE.AMMAN},
                { "+02:00 Amman", TIME_ZONE_TYPE.AMMAN},
                { "+03:30 Tehran", TIME_ZONE_TYPE.TEHRAN},
                { "+04:00 Abu Dhabi, Muscat", TIME_ZONE_TYPE.ABU_DHABI},
                { "+04:00 Izhevsk, Samara (RTZ 3)", TIME_ZONE_TYPE.RTM03},
                { "+04:00 Yerevan", TIME_ZONE_TYPE.YEREVAN},
                { "+04:00 Tbilisi", TIME_ZONE_TYPE.TBILISI},
                { "+03:00 Tbilisi", TIME_ZONE_TYPE.TBILISI},
                { "+04:00 Baku", TIME_ZONE_TYPE.BAKU},
                { "+04:00 Port Louis", TIME_ZONE_TYPE.MAURITIUS},
                { "+04:00 Moscow, St. Petersburg, Volgograd", TIME_ZONE_TYPE.MOSCOW},
                { "+03:00 Moscow, St. Petersburg, Volgograd", TIME_ZONE_TYPE.MOSCOW},
                { "+03:00 Moscow, St. Petersburg, Volgograd (RTZ 2)", TIME_ZONE_TYPE.MOSCOW},
                { "+04:30 Kabul", TIME_ZONE_TYPE.KABUL},
                { "+05:00 Islamabad, Karachi", TIME_ZONE_TYPE.ISLAMABAD},
                { "+05:00 Tashkent", TIME_ZONE_TYPE.WEST_ASIA},
                { "+05:00 Ashgabat, Tashkent", TIME_ZONE_TYPE.WEST_ASIA},
                { "+05:30 Sri Jayawardenepura", TIME_ZONE_TYPE.SRI_JAYAW},
                { "+05:30 Chennai, Kolkata, Mumbai, New Delhi", TIME_ZONE_TYPE.KOLKATA},
                { "+05:45 Kathmandu", TIME_ZONE_TYPE.KATHMANDU},
                { "+06:00 Astana", TIME_ZONE_TYPE.ASTANA},
                { "+06:00 Dhaka", TIME_ZONE_TYPE.BANGLADESH},
                { "+06:00 Ekaterinburg", TIME_ZONE_TYPE.EKATERINB},
                { "+05:00 Ekaterinburg (RTZ 4)", TIME_ZONE_TYPE.EKATERINB},
                { "+05:00 Ekaterinburg", TIME_ZONE_TYPE.EKATERINB},
                { "+06:30 Yangon (Rangoon)", TIME_ZONE_TYPE.RANGOON},
                { "+07:00 Bangkok,Hanoi, Jakarta", TIME_ZONE_TYPE.BANGKOK},
                { "+07:00 Novosibirsk", TIME_ZONE_TYPE.N_CTL_ASIA},
                { "+06:00 Novosibirsk", TIME_ZONE_TYPE.N_CTL_ASIA},
                { "+06:00 Novosibirsk (RTZ 5)", TIME_ZONE_TYPE.N_CTL_ASIA},
                { "+08:00 Beijing, Chongqing, Hong Kong, Urumqi", TIME_ZONE_TYPE.BEIJING},
                { "+08:00 Kuala Lumpur, Singapore", TIME_ZONE_TYPE.KUALA_LUM},
                { "+08:00 Perth", TIME_ZONE_TYPE.PERTH},
                { "+08:00 Taipei", TIME_ZONE_TYPE.TAIPEI},
                { "+08:00 Ulaanbaatar", TIME_ZONE_TYPE.ULANBTR},
                { "+08:00 Krasnoyarsk", TIME_ZONE_TYPE.KRASNOYAR},
                { "+07:00 Krasnoyarsk", TIME_ZONE_TYPE.KRASNOYAR},
                { "+07:00 Krasnoyarsk (RTZ 6)", TIME_ZONE_TYPE.KRASNOYAR},
                { "+09:00 Seoul", TIME_ZONE_TYPE.SEOUL},
                { "+09:00 Osaka, Sapporo, Tokyo", TIME_ZONE_TYPE.TOKYO},
                { "+09:00 Irkutsk", TIME_ZONE_TYPE.IRKUTSK},
                { "+08:00 Irkutsk", TIME_ZONE_TYPE.IRKUTSK},
                { "+08:00 Irkutsk (RTZ 7)", TIME_ZONE_TYPE.IRKUTSK},
                { "+09:30 Adelaide", TIME_ZONE_TYPE.ADELAIDE},
                { "+09:30 Darwin", TIME_ZONE_TYPE.DARWIN},
                { "+10:00 Canberra, Melbourne, Sydney", TIME_ZONE_TYPE.CANBERRA},
                { "+10:00 Guam, Port Moresby", TIME_ZONE_TYPE.GUAM},
                { "+10:00 Brisbane", TIME_ZONE_TYPE.BRISBANE},
                { "+10:00 Hobart", TIME_ZONE_TYPE.HOBART},
                { "+10:00 Yakutsk", TIME_ZONE_TYPE.YAKUTSK},
                { "+09:00 Yakutsk", TIME_ZONE_TYPE.YAKUTSK},
                { "+09:00 Yakutsk (RTZ 8)", TIME_ZONE_TYPE.YAKUTSK},
                { "+11:00 Solomon Is., New Caledonia", TIME_ZONE_TYPE.SOLOMON},
                { "+11:00 Chokurdakh (RTZ 10)", TIME_ZONE_TYPE.RTM10},
                { "+12:00 Anadyr, Petropavlovsk-Kamchatsky (RTZ 11)", TIME_ZONE_TYPE.RTM11},
                { "+10:00 Vladivostk", TIME_ZONE_TYPE.VLADIVOST},
                { "+11:00 Vladivostok", TIME_ZONE_TYPE.VLADIVOST},
                { "+10:00 Vladivostok, Magadan (RTZ 9)", TIME_ZONE_TYPE.VLADIVOST},
                { "+12:00 Auckland, Wellington", TIME_ZONE_TYPE.AUCKLAND},
                { "+12:00 Fiji, Kamchatka, Marshall Is.", TIME_ZONE_TYPE.FIJI},
                { "+12:00 Petropavlovsk-Kamchatsky", TIME_ZONE_TYPE.KAMCHATKA},
                { "+12:00 Magadan", TIME_ZONE_TYPE.MAGADAN},
                { "+10:00 Magadan", TIME_ZONE_TYPE.MAGADAN},
                { "+11:00 Magadan, Solomon Is., New Caledonia", TIME_ZONE_TYPE.MAGADAN},
                { "+12:00 Universal Coordinated Time+12", TIME_ZONE_TYPE.UTC_P12},
                { "+13:00 Nuku'alofa", TIME_ZONE_TYPE.NUKUALOF},
                { "+13:00 Samoa", TIME_ZONE_TYPE.SAMOA},
                { "-11:00 Samoa", TIME_ZONE_TYPE.SAMOA},
                { "+14:00 Kiritimati Island", TIME_ZONE_TYPE.KIRITIMATI}
            };
        }

        /// <summary>
        /// Maps a label to its boxed TIME_ZONE_TYPE by an exact, case-sensitive key match. For
        /// example, "+02:00 Amman" gives AMMAN, while "+02:00 amman" or a label with an extra space
        /// finds nothing and yields null.
        /// </summary>
        public object Ui2Vo(object value)
        {
            // A null input returns null at once, without logging.
            if (value != null)
            {
                // Stays null if the lookup below fails, and that null is what the caller then
                // receives.
                object result = null;
                try
                {
                    // The cast throws InvalidCastException for a non-string input, and the indexer
                    // throws KeyNotFoundException for an unknown label; both land in the catch
                    // below.
                    result = _timeZoneMapping[(string)value];
                }
                catch (Exception exception)
                {
                    // The failure is logged and swallowed, so callers must test the result for
                    // null rather than catch an exception.
                    logger.LogError($"Ui2Vo(): Exception caught for value: {value}", exception);
                }

                return result;
            }
            else return null;
        }

        /// <summary>
        /// Maps an enum value back to a label, limited to labels found in deviceTimeZones. Example:
        /// for MOSCOW with a list that holds only "+03:00 Moscow, St. Petersburg, Volgograd (RTZ
        /// 2)", the first two MOSCOW entries fail the Contains test, and that third label is
        /// returned. If the list holds none of the value's labels, the result is null.
        /// </summary>
        public object Vo2Ui(object value, List<string> deviceTimeZones)
        {
            TIME_ZONE_TYPE timeZoneValue;
            object result = null;
            // value must not be null: ToString runs outside the try, so a null throws to the
            // caller. TryParse accepts a member name or a numeric string, but its result is
            // ignored. Text that fails to parse therefore leaves timeZoneValue at the enum's zero
            // value, and the search goes on with that value.
            Enum.TryParse(value.ToString(), out timeZoneValue);

            try
            {
                // When more than one label for the value is also in the device list, the one
                // returned is whichever the dictionary enumerates first. With no match at all,
                // FirstOrDefault yields a default KeyValuePair whose Key is null. Contains
                // compares strings exactly, so device labels must match dictionary keys character
                // for character.
                result = _timeZoneMapping
                     .FirstOrDefault(x => x.Value == timeZoneValue && deviceTimeZones.Contains(x.Key))
                     .Key;
            }
            catch (Exception exception)
            {
                // Reached when deviceTimeZones is null, because Contains is called on it inside
                // the predicate; result then stays null.
                logger.LogError($"Vo2Ui(): Exception caught:", exception);
            }

            // Covers both a missing match and a caught exception, so a failure caused by an
            // exception is logged twice.
            if (result == null)
            {
                logger.LogError($"Vo2Ui(): the time zone is not found for device: {value}");
            }

            // Returns a string label boxed as object, or null.
            return result;
        }
    }
}
