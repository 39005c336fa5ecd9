/*
 * Declares storage for maps and the devices placed on them. CreateMap returns an int. GetMapList
 * takes no argument, and every other member takes an int mapId to read or change a map's
 * background, options and device positions, or to delete the map or some of its devices.
 */
using OBROVIK.Utility.DomainModel.MapView;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IMapViewDataAccess
    {
        int CreateMap(MapInfo mapInfo);
        string GetBackgroundId(int mapId);
        IEnumerable<MapBaseInfo> GetMapList();
        IEnumerable<DeviceCoordinates> GetDevicePositions(int mapId);
        void AddDevice(int mapId, DeviceCoordinates deviceCoordinates);
        /// <summary>
        /// Moves one device already on the map; AddDevice above places a device together with its
        /// coordinates.
        /// </summary>
        void UpdateDevicePosition(int mapId, string deviceId, Coordinates coordinates);
        MapOptions GetMapOptions(int mapId);
        void UpdateMapOptions(int mapId, MapOptions options);
        void UpdateBackground(int mapId, string backgroundImageId);
        void DeleteMap(int mapId);
        void DeleteDevices(int mapId, IEnumerable<string> deviceIds);
    }
}
