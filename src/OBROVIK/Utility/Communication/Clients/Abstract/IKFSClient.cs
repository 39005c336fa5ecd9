/*
 * Declares the calls to the cloud API for one device: reading its registration, and posting the
 * registration itself, its alerts, consumables and counters. Each call carries an
 * AccessTokenRequest and can go through an optional proxy.
 */
using OBROVIK.Utility.Communication.Proxy;
using OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition;
using OBROVIK.Utility.DomainModel.Consumables.TMMSConsumableDefinition;
using OBROVIK.Utility.DomainModel.Counters.TMMSCounterDefinition;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration;
using OBROVIK.Utility.DomainModel.Gateway;
using System;
using System.Threading.Tasks;

namespace OBROVIK.Utility.Communication.Clients.Abstract
{
    /// <summary>
    /// Client of the cloud API that devices and their data are registered with.
    /// </summary>
    public interface IKFSClient
    {
        /// <summary>
        /// A settable callback taking a string; implementations decide when it is invoked.
        /// </summary>
        Action<string> UpdateAccessTokenCallback { get; set; }
        Task<GetDeviceResponse> GetDevice(string deviceId, AccessTokenRequest request, OBROVIKProxy proxy = null);
        /// <summary>
        /// The mode is optional and passed through as text; the result reports success as a bool.
        /// </summary>
        Task<bool> PostDevice(DeviceRegistrationRequest device, AccessTokenRequest request, string mode = null, OBROVIKProxy proxy = null);
        /// <summary>
        /// Alerts, consumables and counters are all addressed by the device id, beside the request
        /// body.
        /// </summary>
        Task<bool> PostAlerts(PostAlertRequest alerts, string deviceId, AccessTokenRequest request, OBROVIKProxy proxy = null);
        Task<bool> PostConsumables(PostConsumablesRequest consumables, string deviceId, AccessTokenRequest request, OBROVIKProxy proxy = null);
        Task<bool> PostCounters(PostCountersRequest counters, string deviceId, AccessTokenRequest request, OBROVIKProxy proxy = null);
    }
}
