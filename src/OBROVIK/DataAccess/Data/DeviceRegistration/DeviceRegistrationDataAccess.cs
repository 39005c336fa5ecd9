/*
 * Runs the device registration statements against the database that the settings select. The
 * constructor creates one query provider, and every method reads its SQL text from it. Each method
 * opens its own controller in a using block, builds parameters through
 * DBParamDeviceRegistrationHelper and runs one statement, so the connection is disposed before the
 * method returns. Parameter names built by the helper must match the placeholders in both
 * dialects' SQL.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.DeviceRegistration.Converter;
using OBROVIK.DataAccess.Data.DeviceRegistration.Helper;
using OBROVIK.DataAccess.Data.DeviceRegistration.Query;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.DataAccess.DbController;
using OBROVIK.Utility.DomainModel.Device.Enums;

namespace OBROVIK.DataAccess.Data.DeviceRegistration
{
    public class DeviceRegistrationDataAccess : BaseDataAccess, IDeviceRegistrationDataAccess
    {
        /// <summary>
        /// Set once in the constructor from Settings, with the MS SQL and Firebird provider types
        /// offered as the choices; shared by all three methods.
        /// </summary>
        private QueryProvider queryProvider;
        public DeviceRegistrationDataAccess() :base()
        {
            queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        public string GetDeviceBrandName(string deviceId)
        {
            string deviceBrandName = null;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dBParameter = DBParamDeviceRegistrationHelper.CreateDeviceIdDbParams(dbController, @deviceId);
                // The converter is handed the reader. It yields the last row's brand_name, or an
                // empty string when no row matches, so an unknown id gives empty text.
                deviceBrandName = dbController.Select(queryProvider.SelectBrandName, dBParameter,
                    DeviceRegistrationConverter.GetDeviceBrandName);
            }
            return deviceBrandName;
        }

        public int UpdateDeviceRegistrationStatus(string deviceId)
        {
            int result;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dBParameter = DBParamDeviceRegistrationHelper.CreateDeviceIdDbParams(dbController, @deviceId);
                // The count from ExecuteNonQuery is returned unchanged, so 0 means no Device row
                // had this id.
                result = dbController.ExecuteNonQuery(queryProvider.UpdateDeviceRegistrationStatus, dBParameter);
            }
            return result;
        }

        public bool UpdateDeviceStatus(string deviceId, DeviceStatus status)
        {
            int result;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dBParameter = DBParamDeviceRegistrationHelper.CreateUpdateStatusParams(dbController, deviceId, status);
                result = dbController.ExecuteNonQuery(queryProvider.UpdateDeviceStatusQuery, dBParameter);
            }

            // Any positive count means success; 0, when no device matched, gives false.
            return result > 0;
        }
    }
}
