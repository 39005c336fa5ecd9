/*
 * Firebird-specific SQL for inserting a map and for inserting or updating a device position.
 */
namespace OBROVIK.DataAccess.Data.MapView.Query
{
    internal class FirebirdQueries
    {
        /// <summary>
        /// RETURNING "id" yields the generated key as a single value, which CreateMap reads with
        /// ExecuteScalar.
        /// </summary>
        internal const string InsertMap = @"INSERT INTO ""MapView""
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

        /// <summary>
        /// With no MATCHING clause, UPDATE OR INSERT matches on the table's primary key. It updates
        /// the coordinates of an existing row or adds a new one.
        /// </summary>
        internal const string InsertOrUpdateDevice = @"UPDATE OR INSERT INTO ""MapViewDevices""
                          (""map_id""
                          ,""device_id""
                          ,""x_coordinate""
                          ,""y_coordinate"")
                      VALUES
                          (@map_id
                          ,@device_id
                          ,@x_coordinate
                          ,@y_coordinate);";
    }
}
