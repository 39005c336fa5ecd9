/*
 * Firebird SQL text for the map view tables, with double-quoted identifiers and @-prefixed
 * parameters. MapView holds one row per map with its name, background and display flags;
 * MapViewDevices holds device positions per map.
 */
namespace OBROVIK.DataAccess.Data.MapView.Query
{
    using DbController.Abstract;

    internal class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        /// <summary>
        /// RETURNING "id" hands back the generated map id as the statement's result, so no second
        /// query is needed to learn it.
        /// </summary>
        internal override string InsertMap =>
            @"INSERT INTO ""MapView""
                        (""name""
                       ,""background_id""
                       ,""show_image""
                       ,""show_model_name""
                       ,""show_ip_or_host""
                       ,""show_status""
                    )
                    VALUES
                       (@name
                       ,@background_id
                       ,@show_image
                       ,@show_model_name
                       ,@show_ip_or_host
                       ,@show_status
                    )
                    RETURNING ""id""";

        internal override string SelectBackgroundId =>
            @"SELECT ""background_id"" 
                FROM ""MapView""
                WHERE ""id"" = @map_id";

        /// <summary>
        /// The LEFT JOIN keeps maps that have no devices, and COUNT of device_id skips the
        /// resulting NULL, so such maps show 0.
        /// </summary>
        internal override string SelectMapsBaseInfo =>
            @"SELECT ""id"", ""name"", COUNT(""device_id"") AS ""devices_amount""
                FROM ""MapView"" LEFT JOIN ""MapViewDevices""
                ON ""MapView"".""id"" = ""MapViewDevices"".""map_id""
                GROUP BY ""id"", ""name""";

        internal override string SelectDevicePositions =>
            @"SELECT ""device_id"", ""x_coordinate"", ""y_coordinate""
                FROM ""MapViewDevices""
                WHERE ""map_id"" = @map_id";

        /// <summary>
        /// Without a MATCHING clause Firebird matches the existing row by the table's primary key,
        /// updating its coordinates or inserting a new row.
        /// </summary>
        internal override string InsertOrUpdateDevice =>
            @"UPDATE OR INSERT INTO ""MapViewDevices""
                          (""map_id""
                          ,""device_id""
                          ,""x_coordinate""
                          ,""y_coordinate"")
                      VALUES
                          (@map_id
                          ,@device_id
                          ,@x_coordinate
                          ,@y_coordinate);";

        /// <summary>
        /// Unlike InsertOrUpdateDevice, this changes only an existing position and affects no row
        /// when the device is not on the map.
        /// </summary>
        internal override string UpdateDevice =>
            @"UPDATE ""MapViewDevices""
                SET ""x_coordinate"" = @x_coordinate,
                    ""y_coordinate"" = @y_coordinate
                WHERE ""map_id"" = @map_id
                AND ""device_id"" = @device_id";

        internal override string SelectMapOptions =>
            @"SELECT ""name""
                    ,""show_image""
                    ,""show_model_name""
                    ,""show_ip_or_host""
                    ,""show_status""
                FROM ""MapView""
                WHERE ""id"" = @map_id";

        internal override string UpdateMapOptions =>
            @"UPDATE ""MapView""
                SET ""name"" = @name,
                    ""show_image"" = @show_image,
                    ""show_model_name"" = @show_model_name,
                    ""show_ip_or_host"" = @show_ip_or_host,
                    ""show_status"" = @show_status
                WHERE ""id"" = @map_id";

        internal override string UpdateBackground =>
            @"UPDATE ""MapView""
                SET ""background_id"" = @background_id
                WHERE ""id"" = @map_id";

        /// <summary>
        /// Removes only the MapView row; this statement itself leaves the MapViewDevices rows
        /// untouched.
        /// </summary>
        internal override string DeleteMap =>
            @"DELETE FROM ""MapView""
                WHERE ""id"" = @map_id";

        /// <summary>
        /// The map_id condition limits the delete to one map, so the same device on another map
        /// keeps its position.
        /// </summary>
        internal override string DeleteDevices =>
            @"DELETE FROM ""MapViewDevices""
                      WHERE ""map_id"" = @map_id
                        AND ""device_id"" IN (@deviceIds)";
    }
}
