/*
 * Declares the gateway's data contract: reading agent settings, creating and deleting an agent,
 * and storing an access token. It also covers device registration state, both for all devices and
 * for one device, and per-device reads of adaptor parameters, consumables, counters, alerts,
 * optional functions, option units and applications. The consumables read names its Gateway return
 * type in full.
 */
using OBROVIK.DataAccess.Data.DeviceRegistration.Models;
using OBROVIK.DataAccess.Data.Gateway.Model;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Alerts;
using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;
using OBROVIK.Utility.DomainModel.Gateway;
using OBROVIK.Utility.DomainModel.HyPASApplications;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IGatewayDataAccess
    {
        AgentSettingsInfo GetAgentSettings();

        int CreateAgent(CreateAgent request);

        bool DeleteAgent(string agentId);

        int UpdateAccessToken(string accessToken);

        /// <summary>
        /// Parameterless, as opposed to UpdateSpecificDeviceRegistrationStatus, which targets one
        /// device id. Both return an int.
        /// </summary>
        int UpdateDeviceRegistrationStatus();

        List<string> GetOBROVIKRegisteredDevices();

        DeviceRegistrationModel GetDeviceRegistrationInfo(string deviceId);

        DeviceAdaptorParams GetDeviceAdaptorParams(string deviceId);

        OBROVIK.Utility.DomainModel.Gateway.DeviceConsumables GetCurrentDeviceConsumables(string deviceId);

        DeviceCounters GetDeviceCounters(string deviceId);

        IEnumerable<CurrentDeviceAlert> GetCurrentDeviceAlerts(string deviceId);

        int UpdateSpecificDeviceRegistrationStatus(string deviceId);

        List<OptionalFunction> GetOptionalFunctions(string deviceId);
    
        List<DeviceOptionUnit> GetDeviceOptionUnit(string deviceId);

        List<HyPASApplication> GetHyPASApplications(string deviceId);
    }
}
