/*
 * Stores and reads map views and the device positions placed on them. Each public method opens its
 * own database controller from Settings and ConnectionString, builds parameters through
 * MapViewDbParamsHelper, and runs one statement from _queryProvider. Reads pass a
 * MapViewConverters function to db.Select to shape the result. Writes use ExecuteNonQuery and
 * treat zero affected rows as a missing map or device, reported as ArgumentException.
 * Duplicate-key errors from SQL Server or Firebird are recognised by error number or code and
 * turned into ConstraintException. No state is kept between calls apart from the query provider
 * picked at construction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.MapView.Converters;
using OBROVIK.DataAccess.Data.MapView.Helpers;
using OBROVIK.DataAccess.Data.MapView.Query;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.DomainModel.MapView;

namespace OBROVIK.DataAccess.Data.MapView
{
    public class MapViewDataAccess : BaseDataAccess, IMapViewDataAccess
    {
        /// <summary>
        /// Shared by every instance. Only the stack trace of a caught key violation is written to
        /// it.
        /// </summary>
        private static readonly ILogger<MapViewDataAccess> _logger = Logger.Create<MapViewDataAccess>();
        /// <summary>
        /// Supplies the SQL text for the configured database type. It is set once in the
        /// constructor and read by every method.
        /// </summary>
        private readonly QueryProvider _queryProvider;

        /// <summary>
        /// The factory is given the SQL Server and Firebird provider types together with Settings,
        /// and resolves one provider from them. Statement text can therefore differ by backend
        /// while the method bodies stay the same.
        /// </summary>
        public MapViewDataAccess()
        => _queryProvider = DbController.DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);

        public int CreateMap(MapInfo mapInfo)
        {
            // A new controller is created for each call and disposed when the block ends, so no
            // connection is shared between methods or calls.
            using (var db = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = MapViewDbParamsHelper.CreateMapParams(db, mapInfo);
                try
                {
                    // The insert returns the new map's generated id as its single scalar value,
                    // for example through Firebird's RETURNING "id". The cast expects an int.
                    return (int)db.ExecuteScalar(_queryProvider.InsertMap, parameters);
                }
                catch (Exception e) when ((e is SqlException sqlEx && sqlEx.Number == SqlKeyViolation)
                                       || (e is FbException fbEx && fbEx.ErrorCode == FbKeyViolation))
                {
                    // Only duplicate-key errors reach this point; any other database error leaves
                    // the method unchanged. The provider-specific error is replaced so that
                    // callers see a ConstraintException whatever the backend.
                    _logger.LogError(e.StackTrace);
                    throw new ConstraintException($"Name {mapInfo.Name} is already exists");
                }
            }
        }

        public string GetBackgroundId(int mapId)
        {
            using (var db = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = MapViewDbParamsHelper.CreateMapIdParams(db, mapId);
                // The converter reads the result set and decides what is returned when the map has
                // no row.
                return db.Select(_queryProvider.SelectBackgroundId,
                                 parameters,
                                 MapViewConverters.BackgroundIdFrom);
            }
        }

        public IEnumerable<MapBaseInfo> GetMapList()
        {
            using (var db = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return db.Select(_queryProvider.SelectMapsBaseInfo,
                                 MapViewConverters.MapsBaseInfoFrom);
            }
        }

        public IEnumerable<DeviceCoordinates> GetDevicePositions(int mapId)
        {
            using (var db = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = MapViewDbParamsHelper.CreateMapIdParams(db, mapId);
                return db.Select(_queryProvider.SelectDevicePositions,
                                 parameters,
                                 MapViewConverters.DevicePositionsFrom);
            }
        }

        public void AddDevice(int mapId, DeviceCoordinates deviceCoordinates)
        {
            using (var db = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = MapViewDbParamsHelper.CreateDeviceParams(db,
                                                                          mapId,
                                                                          deviceCoordinates.DeviceId,
                                                                          deviceCoordinates.Coordinates);
                // The statement inserts or updates. Adding a device that is already on the map
                // therefore moves it instead of failing, and the affected-row count is not
                // checked.
                db.ExecuteNonQuery(_queryProvider.InsertOrUpdateDevice, parameters);
            }
        }

        public void UpdateDevicePosition(int mapId, string deviceId, Coordinates coordinates)
        {
            using (var db = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = MapViewDbParamsHelper.CreateDeviceParams(db, mapId, deviceId, coordinates);
                // Zero affected rows means no row matched both the map id and the device id.
                // Unlike AddDevice, this update never creates a row.
                if (db.ExecuteNonQuery(_queryProvider.UpdateDevice, parameters) == 0)
                {
                    throw new ArgumentException($"Device {deviceId} does not exist on the map {mapId}");
                }
            }
        }

        public MapOptions GetMapOptions(int mapId)
        {
            using (var db = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = MapViewDbParamsHelper.CreateMapIdParams(db, mapId);
                return db.Select(_queryProvider.SelectMapOptions,
                                 parameters,
                                 MapViewConverters.MapOptionsFrom);
            }
        }

        public void UpdateMapOptions(int mapId, MapOptions options)
        {
            using (var db = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = MapViewDbParamsHelper.CreateOptionsParams(db, mapId, options);

                try
                {
                    // The ArgumentException thrown here is neither a SqlException nor an
                    // FbException, so it passes the filter below uncaught. Only a key violation is
                    // reported as a duplicate name.
                    if (db.ExecuteNonQuery(_queryProvider.UpdateMapOptions, parameters) == 0)
                    {
                        throw new ArgumentException($"Map {mapId} does not exist");
                    }
                }
                catch (Exception e) when ((e is SqlException sqlEx && sqlEx.Number == SqlKeyViolation)
                                       || (e is FbException fbEx && fbEx.ErrorCode == FbKeyViolation))
                {
                    _logger.LogError(e.StackTrace);
                    throw new ConstraintException($"Name {options.Name} is already exists");
                }
            }
        }

        public void UpdateBackground(int mapId, string backgroundImageId)
        {
            using (var db = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = MapViewDbParamsHelper.CreateUpdateBackgroundParams(db, mapId, backgroundImageId);
                if (db.ExecuteNonQuery(_queryProvider.UpdateBackground, parameters) == 0)
                {
                    throw new ArgumentException($"Map {mapId} does not exist");
                }
            }
        }

        public void DeleteMap(int mapId)
        {
            using (var db = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = MapViewDbParamsHelper.CreateMapIdParams(db, mapId);
                if (db.ExecuteNonQuery(_queryProvider.DeleteMap, parameters) == 0)
                {
                    throw new ArgumentException($"Map {mapId} does not exist");
                }
            }
        }

        public void DeleteDevices(int mapId, IEnumerable<string> deviceIds)
        {
            using (var db = DbController.DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The ids are copied to an array and passed, together with the DeleteDevices text,
                // to the helper. The helper returns the query to run alongside its parameter
                // array, because the single @deviceIds placeholder has to cover every id.
                var queryWithParamsArray = MapViewDbParamsHelper.CreateDeleteDevicesParams(db, mapId,
                                                                                           deviceIds.ToArray(),
                                                                                           _queryProvider.DeleteDevices);
                // There is no row-count check, so ids that are not on the map are ignored
                // silently.
                db.ExecuteNonQuery(queryWithParamsArray.Query, queryWithParamsArray.ParametersArray);
            }
        }
    }
}
