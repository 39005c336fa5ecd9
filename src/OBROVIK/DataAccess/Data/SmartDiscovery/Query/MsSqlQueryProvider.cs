/*
 * Supplies SQL Server text for the same six statements as the Firebird provider, written as
 * verbatim strings with bracketed or bare identifiers. Parameter names and selected column names
 * are kept the same, so the shared parameter helper and converter work with either database.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.SmartDiscovery.Query
{
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        public override string AddSmartDiscovery => @"
                            INSERT INTO [SmartDiscoveryHistory]
                            ([task_id], [before_count], [before_ts])
                            VALUES
                            (@taskId, @beforeCount, @beforeTs)
                        ";

        public override string DisconnectedDeviceCount => @" 
                            SELECT COUNT(*) FROM Device AS D WHERE D.[status] = 12  
                        ";

        /// <summary>
        /// The converter reads device_id, ip_address, sortable_ip and status by name, so those
        /// aliases must stay as they are.
        /// </summary>
        public override string GetDeviceIps => @"
                            SELECT Device.device_id, DeviceBaseInfo.ip_address, DeviceBaseInfo.sortable_ip, Device.status FROM Device 
                            INNER JOIN DeviceBaseInfo ON Device.device_id = DeviceBaseInfo.device_id
                       ";

        public override string GetSmartDiscoveryResults => @"SELECT before_count, before_ts, after_count, after_ts FROM SmartDiscoveryHistory WHERE (after_count IS NOT NULL OR after_ts IS NOT NULL) AND before_ts > @timeAfter";

        public override string UnresolvedTaskIds => @" 
                            SELECT task_id 
                            FROM SmartDiscoveryHistory AS SDH 
                            WHERE SDH.[after_count] IS NULL
                            AND SDH.[after_ts] IS NULL
                       ";

        public override string UpdateSmartDiscovery => @"
                            UPDATE SmartDiscoveryHistory
                            SET  [after_count] = @afterCount, [after_ts] = @afterTs
                            WHERE [task_id] = @taskId
                       ";
    }
}
