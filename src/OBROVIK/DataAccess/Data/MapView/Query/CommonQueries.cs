/*
 * Holds SQL text that MapViewDataAccess reads through its query provider. Identifiers are
 * double-quoted to keep their exact case, and values arrive as @-named parameters.
 */
namespace OBROVIK.DataAccess.Data.MapView.Query
{
    internal class CommonQueries
    {
        internal const string SelectBackgroundId = @"SELECT ""background_id"" 
                FROM ""MapView""
                WHERE ""id"" = @map_id";

        /// <summary>
        /// The LEFT JOIN keeps maps that have no devices, and COUNT over "device_id" skips the
        /// resulting NULL. Such a map therefore reports devices_amount 0 rather than 1.
        /// </summary>
        internal const string SelectMapsBaseInfo = @"SELECT ""id"", ""name"", COUNT(""device_id"") AS ""devices_amount""
                FROM ""MapView"" LEFT JOIN ""MapViewDevices""
                ON ""MapView"".""id"" = ""MapViewDevices"".""map_id""
                GROUP BY ""id"", ""name""";

        internal const string SelectDevicePositions = @"SELECT ""device_id"", ""x_coordinate"", ""y_coordinate""
                FROM ""MapViewDevices""
                WHERE ""map_id"" = @map_id";

        /// <summary>
        /// Changes only an existing map and device pair. When nothing matches, zero rows are
        /// affected and UpdateDevicePosition throws.
        /// </summary>
        internal const string UpdateDevice = @"UPDATE ""MapViewDevices""
                SET ""x_coordinate"" = @x_coordinate,
                    ""y_coordinate"" = @y_coordinate
                WHERE ""map_id"" = @map_id
                AND ""device_id"" = @device_id";

        internal const string SelectMapOptions = @"SELECT ""name""
                    ,""show_image""
                    ,""show_model_name""
                    ,""show_ip_or_host""
                    ,""show_status""
                FROM ""MapView""
                WHERE ""id"" = @map_id";

        internal const string UpdateMapOptions = @"UPDATE ""MapView""
                SET ""name"" = @name,
                    ""show_image"" = @show_image,
                    ""show_model_name"" = @show_model_name,
                    ""show_ip_or_host"" = @show_ip_or_host,
                    ""show_status"" = @show_status
                WHERE ""id"" = @map_id";

        internal const string UpdateBackground = @"UPDATE ""MapView""
                SET ""background_id"" = @background_id
                WHERE ""id"" = @map_id";

        internal const string DeleteMap = @"DELETE FROM ""MapView""
                WHERE ""id"" = @map_id";

        internal const string DeleteDevices = @"DELETE FROM ""MapViewDevices""
                      WHERE ""map_id"" = @map_id
                        AND ""device_id"" IN (@deviceIds)";

    }
}
