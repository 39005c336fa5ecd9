/*
 * Turns data reader rows from the map view queries into domain objects, reading each column by
 * name. Single-row readers return null when there is no row; list readers return an empty list in
 * that case.
 */
namespace OBROVIK.DataAccess.Data.MapView.Converters
{
    using global::System.Collections.Generic;
    using global::System.Data;
    using Utility.DomainModel.MapView;

    internal class MapViewConverters
    {
        /// <summary>
        /// Reads only the first row, matching SelectBackgroundId, which filters by a single map id.
        /// </summary>
        internal static string BackgroundIdFrom(IDataReader reader)
        {
            if (!reader.Read())
            {
                return null;
            }

            return reader.GetString(reader.GetOrdinal("background_id"));
        }

        /// <summary>
        /// devices_amount is the COUNT from SelectMapsBaseInfo, so a map without devices yields 0
        /// here.
        /// </summary>
        internal static IEnumerable<MapBaseInfo> MapsBaseInfoFrom(IDataReader reader)
        {
            var maps = new List<MapBaseInfo>();

            while (reader.Read())
            {
                var map = new MapBaseInfo();
                map.Id = reader.GetInt32(reader.GetOrdinal("id"));
                map.Name = reader.GetString(reader.GetOrdinal("name"));
                map.DevicesAmount = reader.GetInt32(reader.GetOrdinal("devices_amount"));

                maps.Add(map);
            }

            return maps;
        }

        /// <summary>
        /// Each row becomes one device with its X and Y map coordinates read as doubles.
        /// </summary>
        internal static IEnumerable<DeviceCoordinates> DevicePositionsFrom(IDataReader reader)
        {
            var positions = new List<DeviceCoordinates>();

            while (reader.Read())
            {
                var position = new DeviceCoordinates();
                position.DeviceId= reader.GetString(reader.GetOrdinal("device_id"));
                position.Coordinates = new Coordinates
                {
                    XCoordinate = reader.GetDouble(reader.GetOrdinal("x_coordinate")),
                    YCoordinate = reader.GetDouble(reader.GetOrdinal("y_coordinate"))
                };

                positions.Add(position);
            }

            return positions;
        }

        /// <summary>
        /// Returns null for an unknown map id; the background id is not part of these options and
        /// is read by BackgroundIdFrom.
        /// </summary>
        internal static MapOptions MapOptionsFrom(IDataReader reader)
        {
            if (reader.Read())
            {
                return new MapOptions
                {
                    Name = reader.GetString(reader.GetOrdinal("name")),
                    ShowDeviceImage = reader.GetBoolean(reader.GetOrdinal("show_image")),
                    ShowModelname = reader.GetBoolean(reader.GetOrdinal("show_model_name")),
                    ShowIpOrHost = reader.GetBoolean(reader.GetOrdinal("show_ip_or_host")),
                    ShowStatus = reader.GetBoolean(reader.GetOrdinal("show_status"))
                };
            }

            return null;
        }
    }
}
