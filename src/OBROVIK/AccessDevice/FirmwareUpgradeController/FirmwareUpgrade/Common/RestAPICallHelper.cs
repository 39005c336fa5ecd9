/*
 * Posts a JSON body of device IDs and wanted property kinds to the given route through one shared
 * HttpClient, then reads the answer as a list of property rows. A non-success status code throws
 * HttpRequestException before the body is read.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Common
{
    /// <summary>
    /// Reads device property rows from the device service (POST devices/properties).
    /// </summary>
    internal static class RestAPICallHelper
    {
        /// <summary>
        /// One instance serves every call for the life of the program.
        /// </summary>
        private static readonly HttpClient client = new HttpClient();

        public static async Task<IEnumerable<PropertyRow>> GetPropertyRows(string route, IEnumerable<string> deviceIds, IEnumerable<DevicePropertiesEnum> properties)
        {
            var request = new DevicePropertiesRequest { DeviceIds = deviceIds, Properties = properties };
            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            using (var response = await client.PostAsync(route, content))
            {
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                // A response body of JSON null gives a null result rather than an empty list.
                return JsonConvert.DeserializeObject<List<PropertyRow>>(json);
            }
        }
    }
}
