/*
 * Holds the Firebird-specific SQL text: single-row lookups limited with FIRST 1, and a row-locking
 * select built at runtime. SelectForUpdate adds one OR-joined number/type pair per box to a device
 * filter. The caller must therefore bind @deviceId plus @number{i} and @type{i} for every index of
 * the array it passed.
 */
using System;
using System.Text;

using UtilityDocumentBox = OBROVIK.Utility.DomainModel.DocumentBox;

namespace OBROVIK.DataAccess.Data.DocumentBox.Queries
{
    internal static class FirebirdQueries
    {
        #region DeviceDocumentBoxInfo

        /// <summary>
        /// FIRST 1 is Firebird's row limit, so at most one quota value comes back for the device.
        /// </summary>
        public const string SelectDeviceInfo
            = @"
SELECT FIRST 1 ""box_max_quota"" AS ""BoxMaxQuota""
FROM ""DeviceDocumentBoxInfos""
WHERE ""device_id"" = @deviceId;";

        #endregion DeviceDocumentBoxInfo

        #region DocumentBox

        public const string SelectBox
            = @"
SELECT FIRST 1
    ""device_id"" AS ""DeviceId"",
    ""number"" AS ""Number"",
    ""type"" AS ""Type"",
    ""is_password_required"" AS ""IsPasswordRequired"",
    ""owner"" AS ""Owner"",
    ""authenticate_mode"" AS ""AuthenticateMode"",
    ""domain"" AS ""Domain"",
    ""capacity"" AS ""Capacity"",
    ""used_space"" AS ""UsedSpace"",
    ""lifetime"" AS ""Lifetime"",
    ""is_shared"" AS ""IsShared"",
    ""is_overwritable"" AS ""IsOverwritable"",
    ""sub_address"" AS ""SubAddress"",
    ""files_number"" AS ""FilesNumber"",
    ""to_be_deleted_after_print"" AS ""ToBeDeletedAfterPrint"",
    ""to_be_deleted_after_send"" AS ""ToBeDeletedAfterSend"",
    ""name"" AS ""Name"",
    ""password"" AS ""Password""
FROM ""DocumentBoxes""
WHERE
    ""device_id"" = @deviceId AND
    ""number"" = @number AND
    ""type"" = @type;";

        /// <summary>
        /// Has no trailing semicolon, so SelectForUpdate can append the AND clause and the lock
        /// suffix.
        /// </summary>
        private const string SelecBoxes
            = @"
SELECT ""number""
FROM ""DocumentBoxes""
WHERE ""device_id"" = @deviceId ";

        public static string SelectForUpdate(UtilityDocumentBox.DocumentBox[] documentBoxes)
        {
            var _range = new StringBuilder();

            // A null array throws NullReferenceException here. Two boxes yield "(number = @number0
            // AND type = @type0)", then "OR", then the @number1/@type1 pair, each on its own line;
            // no OR follows the last pair.
            for (var i = 0; i < documentBoxes.Length; i++)
            {
                _range.AppendLine($@"(""number"" = @number{i} AND ""type"" = @type{i})");

                if (i < documentBoxes.Length - 1)
                {
                    _range.AppendLine(@"OR");
                }
            }

            // With no boxes there is no number/type filter, so every box row of the device is
            // selected and locked.
            if (documentBoxes.Length == 0)
            {
                return $@"
SELECT ""number""
FROM ""DocumentBoxes""
WHERE ""device_id"" = @deviceId  FOR UPDATE WITH LOCK;";
            }

            // FOR UPDATE WITH LOCK makes Firebird lock each selected row for the current
            // transaction; the parentheses keep the OR list inside the device filter.
            return $@"{SelecBoxes} AND ({_range}) FOR UPDATE WITH LOCK;";
        }

        #endregion DocumentBox    
    }
}
