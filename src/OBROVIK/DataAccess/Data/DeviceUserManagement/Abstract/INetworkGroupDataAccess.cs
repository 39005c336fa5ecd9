using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Authentication;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Groups;

namespace OBROVIK.DataAccess.Data.DeviceUserManagement.Abstract
{
    /// <summary>
    /// Interface for network group operations at database level
    /// </summary>
    public interface INetworkGroupDataAccess
    {
        /// <summary>
        /// Selects network groups for a device with defined id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <returns>Choosen device network groups</returns>
        IEnumerable<NetworkGroup> SelectNetworkGroups(string deviceId);

        /// <summary>
        /// Inserts or updates network groups for a device with defined id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <param name="groups">Network group collection to save</param>
        bool SaveNetworkGroups(string deviceId, IEnumerable<NetworkGroup> groups);

        /// <summary>
        /// Removes network groups for a device with defined id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <param name="groupIds">Group id collection to remove</param>
        void RemoveNetworkGroups(string deviceId, IEnumerable<uint> groupIds);

        /// <summary>
        /// Removes all network groups for a device
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        void RemoveNetworkGroupsAll(string deviceId);

        /// <summary>
        /// Selects device authentication settings for a device with defined id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <returns>Authentication settings</returns>
        DeviceAuthenticationSettings SelectDeviceAuthenticationSettings(string deviceId);

        /// <summary>
        /// Inserts or updates device authentication settings for a device with defined id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <param name="settings">Authentication settings</param>
        bool SaveDeviceAuthenticationSettings(string deviceId, DeviceAuthenticationSettings settings);

        /// <summary>
        /// Removes device authentication settings for a device with defined id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        void RemoveDeviceAuthenticationSettings(string deviceId);

        /// <summary>
        /// Selects network groups general settings for a device with defined id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        /// <returns>Choosen device network groups</returns>
        NetworkGroupSettings SelectNetworkGroupSettings(string deviceId);

        /// <summary>
        /// Removes network groups general settings for a device with defined id.
        /// </summary>
        /// <param name="deviceId">Device unique identifier</param>
        void RemoveNetworkGroupSettings(string deviceId);
    }
}
