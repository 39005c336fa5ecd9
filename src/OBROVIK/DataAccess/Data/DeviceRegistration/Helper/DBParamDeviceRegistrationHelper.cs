/*
 * Builds the parameter arrays that the device registration statements bind, named to match their
 * @deviceId and @status placeholders.
 */
using System.Data;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.Device.Enums;

namespace OBROVIK.DataAccess.Data.DeviceRegistration.Helper
{
    public class DBParamDeviceRegistrationHelper : BaseDbParamsHelper
    {
        internal static IDbDataParameter[] CreateDeviceIdDbParams(IDbController dbController, string deviceId)
        {
            return new[] { dbController.CreateParameter("deviceId", deviceId)};
        }

        /// <summary>
        /// The enum value goes to CreateParameter as is, so the stored form of the status is left
        /// to the controller.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateStatusParams(IDbController dbController, string deviceId, DeviceStatus status)
        {
            return new[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("status", status)
        };
        }
    }
}
