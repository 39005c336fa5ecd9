/*
 * Turns rows from an open IDataReader into models through a caller-supplied per-row delegate, and
 * every converter in this folder uses it for its list reads and its single-row reads.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace OBROVIK.DataAccess.Data.DeviceUserManagement.Converter
{
    internal static class DbEntityConverter
    {
        internal static List<T> ModelsFrom<T>(IDataReader dataReader, Func<IDataReader, T> convertOneRow)
        {
            var deviceAdminInformation = new List<T>();
            while (dataReader.Read())
            {
                var itemInformation = convertOneRow(dataReader);
                deviceAdminInformation.Add(itemInformation);
            }
            return deviceAdminInformation;
        }

        internal static T ModelFrom<T>(IDataReader dataReader, Func<IDataReader, T> convertOneRow)
            where T: class
        {
            var deviceAdminInformation = default(T);
            // Only the first row is read and converted; any later rows stay unread, and an empty
            // result returns null.
            if (dataReader.Read())
            {
                deviceAdminInformation = convertOneRow(dataReader);
            }
            return deviceAdminInformation;
        }
    }
}
