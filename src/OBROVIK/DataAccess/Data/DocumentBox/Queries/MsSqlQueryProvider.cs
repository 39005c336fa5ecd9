/*
 * Supplies the SQL Server SQL for document boxes, domains and per-device quota info through the
 * QueryProvider contract. The single-row selects and the locking count come from MsSqlQueries,
 * because their syntax is dialect-specific. The multi-box select comes from the shared
 * Queries.SelectBoxes. The inline texts match the Firebird provider word for word, so a schema
 * change has to be made in both.
 */
using OBROVIK.DataAccess.DbController.Abstract;

using UtilityDocumentBox = OBROVIK.Utility.DomainModel.DocumentBox;

namespace OBROVIK.DataAccess.Data.DocumentBox.Queries
{
    /// <summary>
    /// Keeps no fields; members just hand back SQL strings.
    /// </summary>
    internal class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        #region Public Properties

        /// <summary>
        /// Has no type filter, so every box of the device goes, whatever its type.
        /// </summary>
        public override string DeleteBoxes
        {
            get
            {
                return @"
DELETE FROM ""DocumentBoxes""
WHERE ""device_id"" = @deviceId;";
            }
        }

        public override string DeleteDomains
        {
            get
            {
                return @"
DELETE FROM ""DeviceDomains""
WHERE ""device_id"" = @deviceId;";
            }
        }

        /// <summary>
        /// Writes one device/domain pair per execution.
        /// </summary>
        public override string InsertDomain
        {
            get
            {
                return @"
INSERT INTO ""DeviceDomains""
(""device_id"", ""name"")
VALUES
(@deviceId, @name);";
            }
        }

        /// <summary>
        /// Each @-parameter lines up with the column at the same position; keep both lists in step
        /// when editing.
        /// </summary>
        public override string InsertBox
        {
            get
            {
                return @"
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
            }
        }

        /// <summary>
        /// Stores one box_max_quota value for the device; SelectDeviceInfo reads it back with TOP
        /// 1.
        /// </summary>
        public override string InsertDeviceInfo
        {
            get
            {
                return @"
INSERT INTO ""DeviceDocumentBoxInfos""
(""device_id"", ""box_max_quota"")
VALUES
(@deviceId, @boxMaxQuota);";
            }
        }

        /// <summary>
        /// Lists boxes of one type with only summary columns; password, capacity and flags are left
        /// out.
        /// </summary>
        public override string SelectBoxesByType
        {
            get
            {
                return @"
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
            }
        }

        /// <summary>
        /// The alias "Domain" is the column name readers of the result will see.
        /// </summary>
        public override string SelectDomains
        {
            get
            {
                return @"
SELECT ""name"" AS ""Domain""
FROM ""DeviceDomains""
WHERE ""device_id"" = @deviceId;";
            }
        }

        public override string DeleteDeviceInfo
        {
            get
            {
                return @"
DELETE FROM ""DeviceDocumentBoxInfos""
WHERE ""device_id"" = @deviceId;";
            }
        }

        /// <summary>
        /// The key columns (device, number, type) are used only to find the row. A box's number or
        /// type cannot be changed through this text.
        /// </summary>
        public override string UpdateBox
        {
            get
            {
                return @"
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
            }
        }

        /// <summary>
        /// Taken from MsSqlQueries because it relies on TOP 1.
        /// </summary>
        public override string SelectDeviceInfo
        {
            get
            {
                return MsSqlQueries.SelectDeviceInfo;
            }
        }

        public override string SelectBox
        {
            get { return MsSqlQueries.SelectBox; }
        }

        /// <summary>
        /// Returns all columns for all boxes of the device, with no terminating semicolon.
        /// </summary>
        public override string SelectBoxesByDeviceId
        {
            get
            {
                return @"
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
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Returns a count query under UPDLOCK rather than a list of numbers, so callers get a
        /// single scalar back.
        /// </summary>
        public override string SelectForUpdate(UtilityDocumentBox.DocumentBox[] documentBoxes)
        {
            return MsSqlQueries.SelectForUpdate(documentBoxes);
        }

        public override string SelectBoxes(UtilityDocumentBox.LockedDocumentBox[] documentBoxes)
        {
            return Queries.SelectBoxes(documentBoxes);
        }

        #endregion Public Methods     
    }    
}
