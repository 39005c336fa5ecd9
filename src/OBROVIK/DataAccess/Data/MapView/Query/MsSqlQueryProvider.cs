/*
 * SQL Server query text for the map view, the counterpart of the Firebird provider. The map insert
 * and the device position upsert come from MsSqlQueries because their syntax differs; the other
 * statements are written as for Firebird, relying on SQL Server reading double-quoted names as
 * identifiers while QUOTED_IDENTIFIER is on.
 */
namespace OBROVIK.DataAccess.Data.MapView.Query
{
    using DbController.Abstract;

    internal class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        /// <summary>
        /// Returns the new id through OUTPUT INSERTED.id in place of Firebird's RETURNING clause.
        /// </summary>
        internal override string InsertMap => MsSqlQueries.InsertMap;

        internal override string SelectBackgroundId =>
            @"SELECT ""background_id"" 
                FROM ""MapView""
                WHERE ""id"" = @map_id";

        /// <summary>
        /// Same grouping as for Firebird: a map with no devices appears with a devices_amount of 0.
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
        /// Runs as one batch of an UPDATE and a conditional INSERT, standing in for Firebird's
        /// UPDATE OR INSERT.
        /// </summary>
        internal override string InsertOrUpdateDevice => MsSqlQueries.InsertOrUpdateDevice;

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

        internal override string DeleteMap =>
            @"DELETE FROM ""MapView""
                WHERE ""id"" = @map_id";

        internal override string DeleteDevices =>
            @"DELETE FROM ""MapViewDevices""
                      WHERE ""map_id"" = @map_id
                        AND ""device_id"" IN (@deviceIds)";
    }
}
