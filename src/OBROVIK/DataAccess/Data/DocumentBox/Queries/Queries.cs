/*
 * Database-neutral SQL text for document boxes, domains and device quota info, plus a builder that
 * selects a chosen set of boxes. SelectBoxes appends an OR list of number/type pairs to
 * SelectBoxesByDeviceId. The caller binds @deviceId and @number{i}/@type{i} for each array index.
 * Both providers call SelectBoxes, while their other texts repeat these constants inline rather
 * than reference them.
 */
using System.Text;

using UtilityDocumentBox = OBROVIK.Utility.DomainModel.DocumentBox;

namespace OBROVIK.DataAccess.Data.DocumentBox.Queries
{
    internal static class Queries
    {
        #region Box

        /// <summary>
        /// Matches on device alone, so boxes of every type are deleted.
        /// </summary>
        public const string DeleteBoxes
            = @"
DELETE FROM ""DocumentBoxes""
WHERE ""device_id"" = @deviceId;";

        #endregion Box

        #region Domains

        public const string DeleteDomains
            = @"
DELETE FROM ""DeviceDomains""
WHERE ""device_id"" = @deviceId;";

        /// <summary>
        /// One execution adds one domain name for the device.
        /// </summary>
        public const string InsertDomain
            = @"
INSERT INTO ""DeviceDomains""
(""device_id"", ""name"")
VALUES
(@deviceId, @name);";

        #endregion Domains

        #region DocumentBox

        /// <summary>
        /// Values follow the column order one to one; the same parameter names are reused by
        /// UpdateBox.
        /// </summary>
        public const string InsertBox
            = @"
INSERT INTO ""DocumentBoxes""
(
    ""device_id"",
	""number"",
	""type"",
	""is_password_required"",
	""owner"",
	""authenticate_mode"",
	""domain"",
	""capacity"",
	""used_space"",
	""lifetime"",
	""is_shared"",
	""is_overwritable"",
	""sub_address"",
	""files_number"",
	""to_be_deleted_after_print"",
    ""to_be_deleted_after_send"",
    ""name"",
    ""password""
)
VALUES
(
    @deviceId,
    @number,
    @type,
    @isPasswordRequired,
    @owner,
    @authenticateMode,
    @domain,
    @capacity,
    @usedSpace,
    @lifetime,
    @isShared,
    @isOverwritable,
    @subAddress,
    @filesNumber,
    @toBeDeletedAfterPrint,
    @toBeDeletedAfterSend,
    @name,
    @password
);";

        #endregion DocumentBox

        #region DevicedocumentBoxInfo

        public const string InsertDeviceInfo
            = @"
INSERT INTO ""DeviceDocumentBoxInfos""
(""device_id"", ""box_max_quota"")
VALUES
(@deviceId, @boxMaxQuota);";

        #endregion DevicedocumentBoxInfo

        #region Select

        /// <summary>
        /// Only summary columns are read; password, capacity and the flag columns are omitted.
        /// </summary>
        public const string SelectBoxesByType
             = @"
SELECT
    ""device_id"" AS ""DeviceId"",
    ""number"" AS ""Number"",
    ""name"" AS ""Name"",
    ""owner"" AS ""Owner"",
    ""is_password_required"" AS ""IsPasswordRequired"",
    ""used_space"" AS ""UsedSpace"",
    ""files_number"" AS ""FilesNumber""    
FROM ""DocumentBoxes""
WHERE ""device_id"" = @deviceId AND 
      ""type"" = @type;";

        /// <summary>
        /// A null array throws when Length is read.
        /// </summary>
        public static string SelectBoxes(UtilityDocumentBox.LockedDocumentBox[] documentBoxes)
        {
            var _range = new StringBuilder();

            for (var i = 0; i < documentBoxes.Length; i++)
            {
                // For two boxes the list reads "(number = @number0 AND type = @type0)", "OR",
                // "(number = @number1 AND type = @type1)", one per line.
                _range.AppendLine($@"(""number"" = @number{i} AND ""type"" = @type{i})");

                if (i < documentBoxes.Length - 1)
                {
                    _range.AppendLine(@"OR");
                }
            }

            // The outer parentheses are needed because AND binds tighter than OR. Without them,
            // every pair after the first would match boxes of any device.
            return $@"{SelectBoxesByDeviceId} AND ({_range});";
        }    
        
        /// <summary>
        /// Ends without a semicolon so SelectBoxes can extend its WHERE clause; C# lets a const be
        /// used before its declaration.
        /// </summary>
        public const string SelectBoxesByDeviceId
            = @"
SELECT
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
WHERE ""device_id"" = @deviceId";
        

        /// <summary>
        /// The name column is returned under the alias "Domain".
        /// </summary>
        public const string SelectDomains
            = @"
SELECT ""name"" AS ""Domain""
FROM ""DeviceDomains""
WHERE ""device_id"" = @deviceId;";

        #endregion Select

        #region Delete

        /// <summary>
        /// Removes the quota row or rows of the device.
        /// </summary>
        public const string DeleteDeviceInfo
                = @"
DELETE FROM ""DeviceDocumentBoxInfos""
WHERE ""device_id"" = @deviceId;";

        #endregion Delete

        #region Update

        /// <summary>
        /// Number and type are only in WHERE, so this text cannot move a box to another number or
        /// type. No match means zero rows are changed.
        /// </summary>
        public const string UpdateBox
            = @"
UPDATE ""DocumentBoxes""
SET
    ""is_password_required"" = @isPasswordRequired,
    ""owner"" = @owner,
    ""authenticate_mode"" = @authenticateMode,
    ""domain"" = @domain,
    ""capacity"" = @capacity,
    ""used_space"" = @usedSpace,
    ""lifetime"" = @lifetime,
    ""is_shared"" = @isShared,
    ""is_overwritable"" = @isOverwritable,
    ""sub_address"" = @subAddress,
    ""files_number"" = @filesNumber,
    ""to_be_deleted_after_print"" = @toBeDeletedAfterPrint,
    ""to_be_deleted_after_send"" = @toBeDeletedAfterSend,
    ""name"" = @name,
    ""password"" = @password
WHERE
    ""device_id"" = @deviceId AND
    ""number"" = @number AND
    ""type"" = @type;";

        #endregion Update
    }
}
