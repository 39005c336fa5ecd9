/*
 * Supplies the Firebird SQL for document boxes, domains and per-device quota info through the
 * QueryProvider contract. Most texts are written inline here. The single-row selects and the
 * locking select come from FirebirdQueries, and the multi-box select comes from the shared
 * Queries.SelectBoxes. Statements use named parameters such as @deviceId, so callers bind them by
 * these names.
 */
using OBROVIK.DataAccess.DbController.Abstract;

using UtilityDocumentBox = OBROVIK.Utility.DomainModel.DocumentBox;

namespace OBROVIK.DataAccess.Data.DocumentBox.Queries
{
    /// <summary>
    /// Holds no state; every member only returns SQL text.
    /// </summary>
    internal class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        #region Public Properties

        /// <summary>
        /// Filters on device only, so boxes of every type belonging to the device are removed.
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
        /// Inserts one domain name per execution, so a list of domains needs one run per name.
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
        /// The parameter list follows the column list one to one. Adding a column means changing
        /// both lists, UpdateBox and the select texts that read boxes.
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
        /// Returns a reduced column set without password, capacity or the flag columns, for listing
        /// the boxes of one type.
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
        /// Aliases name to "Domain", so the result column is read under that name.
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
        /// Device, number and type appear only in WHERE, so they identify the row and this
        /// statement cannot change them. If no row matches, nothing is updated and no error is
        /// raised.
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
        /// Delegates because the single-row syntax (FIRST 1) differs from the MS SQL text.
        /// </summary>
        public override string SelectDeviceInfo
        {
            get
            {
                return FirebirdQueries.SelectDeviceInfo;
            }
        }   

        public override string SelectBox
        {
            get { return FirebirdQueries.SelectBox; }
        }

        /// <summary>
        /// Reads every column of every box of the device. Unlike the other texts here, it ends
        /// without a semicolon.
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
        /// The text's length and parameters depend on the array; see FirebirdQueries for how they
        /// are named.
        /// </summary>
        public override string SelectForUpdate(UtilityDocumentBox.DocumentBox[] documentBoxes)
        {
            return FirebirdQueries.SelectForUpdate(documentBoxes);
        }

        /// <summary>
        /// Uses the shared builder, whose OR-list filter is written the same way for both
        /// databases.
        /// </summary>
        public override string SelectBoxes(UtilityDocumentBox.LockedDocumentBox[] documentBoxes)
        {
            return Queries.SelectBoxes(documentBoxes);
        }

        #endregion Public Methods       
    }    
}
