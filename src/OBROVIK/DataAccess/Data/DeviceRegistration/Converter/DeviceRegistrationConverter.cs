/*
 * Turns the rows of a brand-name query into a single string for the device registration data
 * access.
 */
using System.Data;
using OBROVIK.Utility.DomainModel.Device.Enums;

namespace OBROVIK.DataAccess.Data.DeviceRegistration.Converter
{
    public class DeviceRegistrationConverter
    {
        internal static string GetDeviceBrandName(IDataReader dataReader)
        {      
            var deviceBrandName= string.Empty;

            // Every row is read and the last row's brand_name is kept; with no rows the empty
            // string is returned.
            while (dataReader.Read())
            {
                deviceBrandName = dataReader.GetString(dataReader.GetOrdinal("brand_name"));
            }
            return deviceBrandName;
        }
    }
}
