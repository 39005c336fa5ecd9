/*
 * Maps rows of an IDataReader into device alert objects, counts and single timestamps. Each public
 * method advances the reader itself with Read(), so the caller passes a reader positioned before
 * the first row, and the reader is used up afterwards. Results are built eagerly into lists, even
 * where the return type is IEnumerable. Enum and nullable columns go through the GetEnum and
 * *Nullable extension methods. The other columns use GetOrdinal with a typed getter, so a missing
 * column or a DBNull value in them makes the read fail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.Device.Alerts;
using OBROVIK.Utility.DomainModel.Device.Alerts.Enum;

namespace OBROVIK.DataAccess.Data.Device
{
    /// <summary>
    /// Holds no state; every method works only on the reader it is given.
    /// </summary>
    public static class DeviceAlertConverter 
    {
        /// <summary>
        /// Получение объектов оповещений из базы данных 
        /// </summary>
        /// <param name="dataReader">Представляет результаты запроса из источника данных</param>
        /// <returns>Список оповещений</returns>
        internal static List<DeviceAlert> AlertsListFrom(IDataReader dataReader)
        {
            // Stays empty and is returned as an empty list, not null, when the query yields no
            // rows.
            var allAlerts = new List<DeviceAlert>();
            while (dataReader.Read()) 
            {
                // OneAlertFrom reads only the row that Read() just made current, which is why it
                // is called inside the loop.
                var deviceAlert = OneAlertFrom(dataReader);
                allAlerts.Add(deviceAlert);
            }
            return allAlerts;
        }

        /// <summary>
        /// Получение количеств измененных в базе данных оповещений
        /// </summary>
        /// <param name="dataReader">Представляет результаты запроса из источника данных</param>
        /// <returns>Количество измененных оповещений</returns>
        internal static int AmountOfUpdatedAlertsFrom(IDataReader dataReader)
        {
            // Returned as 0 when the result set has no rows.
            var amount = 0;
            while (dataReader.Read()) 
            {
                // Overwritten on every row, so the last row wins: rows with amounts 3 and then 5
                // return 5.
                amount = dataReader.GetInt32(dataReader.GetOrdinal("amount"));
            }
            return amount;
        }

        /// <summary>
        /// Reads the alert columns shared with OneAlertFrom, without the completion flag, end time,
        /// decoded parameter or page counters. The list is filled completely before it is returned.
        /// </summary>
        internal static IEnumerable<CurrentDeviceAlert> ConvertCurrentDeviceAlerts(IDataReader dataReader)
        {
            var allCurrentAlerts = new List<CurrentDeviceAlert>();
            while (dataReader.Read()) 
            {
                var currentDeviceAlert = new CurrentDeviceAlert
                {
                    Code = dataReader.GetEnum<AlertCode>("code"),
                    Description = dataReader.GetString(dataReader.GetOrdinal("description")),
                    Group = dataReader.GetEnum<AlertGroup>("group"),
                    GroupIndex = dataReader.GetInt32(dataReader.GetOrdinal("group_index")),
                    Location = dataReader.GetInt32(dataReader.GetOrdinal("location")),
                    SeverityLevel = dataReader.GetEnum<AlertSeverityLevel>("severity_level"),
                    TrainingLevel = dataReader.GetEnum<AlertTrainingLevel>("training_level"),
                    ReceiveTime = dataReader.GetDateTime(dataReader.GetOrdinal("receive_time")),
                };
                 allCurrentAlerts.Add(currentDeviceAlert);
            }
            return allCurrentAlerts;
        }

        /// <summary>
        /// Reads the same columns as ConvertCurrentDeviceAlerts, plus the decoded code and three
        /// counters. The counters stay null when their columns hold DBNull.
        /// </summary>
        internal static IEnumerable<CurrentDeviceAlertWithCounters> ConvertCurrentDeviceAlertsWithCounters(IDataReader dataReader)
        {
            var allCurrentAlertsWithCounters = new List<CurrentDeviceAlertWithCounters>();
            while (dataReader.Read())
            {
                var currentDeviceAlert = new CurrentDeviceAlertWithCounters
                {
                    Code = dataReader.GetEnum<AlertCode>("code"),
                    Description = dataReader.GetString(dataReader.GetOrdinal("description")),
                    Group = dataReader.GetEnum<AlertGroup>("group"),
                    GroupIndex = dataReader.GetInt32(dataReader.GetOrdinal("group_index")),
                    Location = dataReader.GetInt32(dataReader.GetOrdinal("location")),
                    SeverityLevel = dataReader.GetEnum<AlertSeverityLevel>("severity_level"),
                    TrainingLevel = dataReader.GetEnum<AlertTrainingLevel>("training_level"),
                    ReceiveTime = dataReader.GetDateTime(dataReader.GetOrdinal("receive_time")),
                    CodeDecoded = dataReader.GetEnum<DecodedAlert>("code_decoded"),
                    ColorLifeCountTotal = dataReader.GetLongNullable("color_life_count_total"),
                    LifeCountTotal = dataReader.GetLongNullable("life_count_total"),
                    TotalTotal = dataReader.GetLongNullable("total_total")
                    
                };
                allCurrentAlertsWithCounters.Add(currentDeviceAlert);
            }
            return allCurrentAlertsWithCounters;
        }

        /// <summary>
        /// Gives the receive_time of the last row, but stops at the first DBNull and returns
        /// whatever was read before it. For rows t1, t2, NULL, t3 the result is t2. No rows, or a
        /// NULL in the first row, gives null.
        /// </summary>
        internal static DateTime? ConvertAlertPollingDataToDatime(IDataReader dataReader)
        {
            DateTime? alertPollingDateTime = null;
            while (dataReader.Read()) 
            {
                // The ordinal is looked up again on every row; the result is the same each time.
                int columnPosition = dataReader.GetOrdinal("receive_time");
                if (dataReader.IsDBNull(columnPosition)) { return alertPollingDateTime; }

                alertPollingDateTime = dataReader.GetDateTime(columnPosition);
            }
            return alertPollingDateTime;
        }

        /// <summary>
        /// Same pattern as ConvertAlertPollingDataToDatime, applied to post_alerts_result_time: the
        /// last value is returned, reading stops at the first DBNull, and no rows give null.
        /// </summary>
        internal static DateTime? ConvertAlertPostingDataToDatime(IDataReader dataReader)
        {
            DateTime? alertPostingDateTime = null;
            while (dataReader.Read()) 
            {
                int columnPosition = dataReader.GetOrdinal("post_alerts_result_time");
                if (dataReader.IsDBNull(columnPosition)) { return alertPostingDateTime; }

                alertPostingDateTime = dataReader.GetDateTime(columnPosition);
            }
            return alertPostingDateTime;
        }

        #region Auxiliary Methods

        /// <summary>
        /// Reads only the current row and never calls Read(), so the caller must have positioned
        /// the reader first. Decoded parameter, end time, total pages and sys up time may be DBNull
        /// and become null. Every other column must hold a value.
        /// </summary>
        private static DeviceAlert OneAlertFrom(IDataReader dataReader)
        {
            return new DeviceAlert
                {
                    Code = dataReader.GetEnum<AlertCode>("code"),
                    DecodedCode = dataReader.GetEnum<DecodedAlert>("code_decoded"),
                    AlertMessageParameter = dataReader.GetStringNullable("decoded_parameter"),
                    Description = dataReader.GetString(dataReader.GetOrdinal("description")),
                    Group = dataReader.GetEnum<AlertGroup>("group"),
                    GroupIndex = dataReader.GetInt32(dataReader.GetOrdinal("group_index")),
                    IsCompleted = dataReader.GetBoolean(dataReader.GetOrdinal("is_completed")),
                    Location = dataReader.GetInt32(dataReader.GetOrdinal("location")),
                    SeverityLevel = dataReader.GetEnum<AlertSeverityLevel>("severity_level"),
                    TrainingLevel = dataReader.GetEnum<AlertTrainingLevel>("training_level"),
                    ReceiveTime = dataReader.GetDateTime(dataReader.GetOrdinal("receive_time")),
                    EndTime = dataReader.GetDateTimeNullable("end_time"),
                    TotalPageCount = dataReader.GetLongNullable("total_pages"),
                    SysUpTime = dataReader.GetIntNullable("sys_up_time")
                };
        }
        #endregion
    }
}
