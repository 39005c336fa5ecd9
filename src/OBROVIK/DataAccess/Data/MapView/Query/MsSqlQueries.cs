/*
 * SQL Server versions of the two map view statements whose syntax differs from the Firebird ones.
 */
namespace OBROVIK.DataAccess.Data.MapView.Query
{
    internal class MsSqlQueries
    {
        internal const string InsertOrUpdateDevice =
            @"UPDATE [MapViewDevices]
                SET [x_coordinate] = @x_coordinate,
                    [y_coordinate] = @y_coordinate
                WHERE [map_id] = @map_id
                AND [device_id] = @device_id;
                      
                IF @@ROWCOUNT = 0
                    INSERT INTO [MapViewDevices]
                         ([map_id]
                         ,[device_id]
                         ,[x_coordinate]
                         ,[y_coordinate]
                      )
                      VALUES
                         (@map_id
                         ,@device_id
                         ,@x_coordinate
                         ,@y_coordinate
                      );";

        /// <summary>
        /// OUTPUT INSERTED.id has to stand between the column list and VALUES; it returns the new
        /// map id as a result row.
        /// </summary>
        internal static string InsertMap = 
            @"INSERT INTO [MapView]
                       ([name]
                       ,[background_id]
                       ,[show_image]
                       ,[show_model_name]
                       ,[show_ip_or_host]
                       ,[show_status])

                    OUTPUT INSERTED.id
                
                    VALUES
                       (@name
                       ,@background_id
                       ,@show_image               
                       ,@show_model_name
                       ,@show_ip_or_host
                       ,@show_status
                    )";
    }
}
