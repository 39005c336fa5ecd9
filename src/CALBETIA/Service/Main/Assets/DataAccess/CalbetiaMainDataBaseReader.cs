/*
 * Turns rows from an IDataReader into the models used by the data access class, advancing the
 * reader itself. ModelsFrom reads rows until the reader is exhausted, and ModelFrom reads at most
 * one. The Read and Get methods pass per-row converters to them, and each converter reads the
 * current row by column name.
 */
using CALBETIA.Service.Main.Models;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Gateway;
using System;
using System.Collections.Generic;
using System.Data;

namespace CALBETIA.Service.Main.Assets.DataAccess
{
    public sealed class CalbetiaMainDataBaseReader
    {
        #region internal

        /// <summary>
        /// Calls convertOneRow once per remaining row and keeps row order; a reader with no rows
        /// gives an empty list, never null.
        /// </summary>
        internal static IList<T> ModelsFrom<T>(IDataReader dataReader, Func<IDataReader, T> convertOneRow)
        {
            List<T> result = new List<T>();
            while (dataReader.Read())
            {
                T data = convertOneRow(dataReader);
                result.Add(data);
            }
            return result;
        }

        /// <summary>
        /// Reads only the first row and leaves any further rows unread, returning null when the
        /// reader has no rows.
        /// </summary>
        internal static T ModelFrom<T>(IDataReader dataReader, Func<IDataReader, T> convertOneRow) where T : class
        {
            T value = null;
            if (dataReader.Read())
            {
                value = convertOneRow(dataReader);
            }
            return value;
        }

        internal static IEnumerable<DeviceInformation> ReadDevices(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, ReadDeviceInformation);
        }

        /// <summary>
        /// device_id is read with GetString and must not be NULL, while the name, address and
        /// firmware columns go through nullable helpers; status is converted to DeviceStatus.
        /// </summary>
        internal static DeviceInformation ReadDeviceInformation(IDataReader dataReader)
        {
            return new DeviceInformation
            {
                DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id")),
                BaseModelName = dataReader.GetStringNullable("base_model_name"),
                IpAddress = dataReader.GetStringNullable("ip_address"),
                HostName = dataReader.GetStringNullable("host_name"),
                ModelName = dataReader.GetStringNullable("model_name"),
                SerialNumber = dataReader.GetStringNullable("serial_number"),
                Status = dataReader.GetEnum<OBROVIK.Utility.DomainModel.Device.Enums.DeviceStatus>("status"),
                SystemFirmware = dataReader.GetStringNullable("system_firmware"),
                EngineFirmware = dataReader.GetStringNullable("engine_firmware"),
                Consumables = ReadDeviceConsumables(dataReader)
            };
        }

        /// <summary>
        /// Reads the toner levels and container names from the same current row, so it relies on
        /// the query selecting all ten toner columns. The levels are nullable integers.
        /// </summary>
        internal static DeviceConsumables ReadDeviceConsumables(IDataReader dataReader)
        {
            return new DeviceConsumables
            {
                Black = dataReader.GetIntNullable("toner_level_black"),
                BlackTonerName = dataReader.GetStringNullable("toner_container_name_black"),
                Magenta = dataReader.GetIntNullable("toner_level_magenta"),
                MagentaTonerName = dataReader.GetStringNullable("toner_container_name_magenta"),
                Cyan = dataReader.GetIntNullable("toner_level_cyan"),
                CyanTonerName = dataReader.GetStringNullable("toner_container_name_cyan"),
                Yellow = dataReader.GetIntNullable("toner_level_yellow"),
                YellowTonerName = dataReader.GetStringNullable("toner_container_name_yellow"),
                Waste = dataReader.GetIntNullable("toner_level_waste"),
                WasteTonerName = dataReader.GetStringNullable("toner_container_name_waste")
            };
        }

        internal static IEnumerable<DateTime> ReadDevicesDiscoveredOnTime(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, ReadDeviceDiscoveredOnTime);
        }

        /// <summary>
        /// discovered_on must not be NULL, since GetDateTime is used without a null check.
        /// </summary>
        internal static DateTime ReadDeviceDiscoveredOnTime(IDataReader dataReader)
        {
            return dataReader.GetDateTime(dataReader.GetOrdinal("discovered_on"));
        }

        internal static IEnumerable<string> ReadDeviceIds(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, GetDeviceId);
        }

        /// <summary>
        /// Returns the id from the first row only, or null when there is none.
        /// </summary>
        internal static string ReadDeviceId(IDataReader dataReader)
        {
            return ModelFrom(dataReader, GetDeviceId);
        }

        /// <summary>
        /// Shared by ReadDeviceIds and ReadDeviceId; the column must be named device_id and must
        /// not be NULL.
        /// </summary>
        internal static string GetDeviceId(IDataReader dataReader)
        {
            return dataReader.GetString(dataReader.GetOrdinal("device_id"));
        }
        #endregion

    }
}
