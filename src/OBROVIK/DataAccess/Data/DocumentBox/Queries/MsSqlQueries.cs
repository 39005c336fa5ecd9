/*
 * Holds the SQL Server-specific SQL text: single-row lookups limited with TOP 1, and a locking
 * count built at runtime from the box array. SelectForUpdate adds one number/type pair per box.
 * The caller must therefore bind @deviceId plus @number{i} and @type{i} for each index.
 */
using System.Text;

using UtilityDocumentBox = OBROVIK.Utility.DomainModel.DocumentBox;

namespace OBROVIK.DataAccess.Data.DocumentBox.Queries
{
    internal static class MsSqlQueries
    {
        #region DeviceDocumentBoxInfo

        /// <summary>
        /// TOP 1 is SQL Server's row limit, where the Firebird text uses FIRST 1.
        /// </summary>
        public const string SelectDeviceInfo
            = @"
SELECT TOP 1 ""box_max_quota"" AS ""BoxMaxQuota""
FROM ""DeviceDocumentBoxInfos""
WHERE ""device_id"" = @deviceId;";

        #endregion DeviceDocumentBoxInfo

        #region DocumentBox

        public const string SelectBox
            = @"
SELECT TOP 1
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
        /// The UPDLOCK hint takes update locks on the rows read and holds them until the
        /// transaction ends. This query returns one count, not the box numbers.
        /// </summary>
        private const string SelecBoxes
            = @"
SELECT COUNT(*)
FROM ""DocumentBoxes"" WITH (UPDLOCK) 
WHERE ""device_id"" = @deviceId ";

        public static string SelectForUpdate(UtilityDocumentBox.DocumentBox[] documentBoxes)
        {
            var _range = new StringBuilder();

            // Two boxes give "(number = @number0 AND type = @type0)", "OR" and the @number1/@type1
            // pair on three lines. A null array throws here.
            for (var i = 0; i < documentBoxes.Length; i++)
            {
                _range.AppendLine($@"(""number"" = @number{i} AND ""type"" = @type{i})");

                if (i < documentBoxes.Length - 1)
                {
                    _range.AppendLine(@"OR");
                }
            }

            // With an empty array, every box of the device is counted and locked, and the text has
            // no terminating semicolon.
            if (documentBoxes.Length == 0)
            {
                return SelecBoxes;
            }

            // The parentheses keep the OR list bound to the device filter, because AND binds
            // tighter than OR.
            return $@"{SelecBoxes} AND ({_range});";
        }

        #endregion DocumentBox    
    }
}
