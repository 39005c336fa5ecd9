/*
 * Builds the parameter arrays for the map queries. These cover creating a map, referring to a map
 * by id, placing a device at given coordinates, changing a map's display options or its
 * background, and removing a set of devices from a map. Each helper makes its parameters through
 * the given controller. The names must match the placeholders in the matching query, and most
 * arrays share map_id. The delete helper alone returns an IDbDataParameterForList, because the
 * number of device ids varies from call to call.
 */
namespace OBROVIK.DataAccess.Data.MapView.Helpers
{
    using DbController.Common;
    using DbController.Controller;
    using DbController.Models;
    using global::System.Data;
    using Utility.DomainModel.MapView;

    /// <summary>
    /// Derives from BaseDbParamsHelper, which supplies the CreateListParams that
    /// CreateDeleteDevicesParams calls.
    /// </summary>
    internal class MapViewDbParamsHelper : BaseDbParamsHelper
    {
        /// <summary>
        /// Used with InsertMap. The map id is not included because the database generates it.
        /// </summary>
        internal static IDbDataParameter[] CreateMapParams(IDbController dbController, MapInfo mapInfo)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("name", mapInfo.Name),
                dbController.CreateParameter("background_id", mapInfo.BackgroundImageId),
                dbController.CreateParameter("show_image", mapInfo.ShowDeviceImage),
                dbController.CreateParameter("show_model_name", mapInfo.ShowModelname),
                dbController.CreateParameter("show_ip_or_host", mapInfo.ShowIpOrHost),
                dbController.CreateParameter("show_status", mapInfo.ShowStatus)
            };
        }

        /// <summary>
        /// A single map_id parameter, for queries that touch only one map, such as the lookups
        /// MapViewConverters reads back.
        /// </summary>
        internal static IDbDataParameter[] CreateMapIdParams(IDbController dbController, int mapId)
        {
            return new IDbDataParameter[] { dbController.CreateParameter("map_id", mapId) };
        }

        /// <summary>
        /// Coordinates is read without a null check. The two values are doubles, which matches the
        /// GetDouble calls in DevicePositionsFrom that read them back.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceParams(IDbController dbController, int mapId, string deviceId, Coordinates coordinates)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("map_id", mapId),
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("x_coordinate", coordinates.XCoordinate),
                dbController.CreateParameter("y_coordinate", coordinates.YCoordinate)
            };
        }

        /// <summary>
        /// Used with UpdateMapOptions. The background is changed separately, through
        /// UpdateBackground.
        /// </summary>
        internal static IDbDataParameter[] CreateOptionsParams(IDbController dbController, int mapId, MapOptions options)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("map_id", mapId),
                dbController.CreateParameter("name", options.Name),
                dbController.CreateParameter("show_image", options.ShowDeviceImage),
                dbController.CreateParameter("show_model_name", options.ShowModelname),
                dbController.CreateParameter("show_ip_or_host", options.ShowIpOrHost),
                dbController.CreateParameter("show_status", options.ShowStatus)
            };
        }

        internal static IDbDataParameter[] CreateUpdateBackgroundParams(IDbController dbController, int mapId, string backgroundId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("map_id", mapId),
                dbController.CreateParameter("background_id", backgroundId)
            };
        }

        internal static IDbDataParameterForList CreateDeleteDevicesParams(IDbController dbController, int mapId, string[] deviceIds, string query)
        {
            // map_id goes in as the fixed parameter that accompanies the variable list of device
            // ids.
            var mandantrotyParams = new IDbDataParameter[]
            {
                dbController.CreateParameter("map_id", mapId)
            };

            return CreateListParams(dbController, deviceIds, "@deviceIds", query, mandantrotyParams);
        }
    }
}
