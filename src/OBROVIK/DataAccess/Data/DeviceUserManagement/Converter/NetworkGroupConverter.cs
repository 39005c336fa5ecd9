/*
 * Builds NetworkGroup objects from a data reader, including their job-authorization flags and
 * restriction enums, and numbers them by position. GetNetworkGroups converts every row through
 * GetNetworkGroup. It then assigns a 1-based Index in the order the reader returned the rows.
 */
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Enums;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Groups;

namespace OBROVIK.DataAccess.Data.DeviceUserManagement.Converter
{
    internal sealed class NetworkGroupConverter
    {
        internal static IList<NetworkGroup> GetNetworkGroups(IDataReader dataReader)
        {
            var groups = DbEntityConverter.ModelsFrom(dataReader, GetNetworkGroup);

            // Index comes from position, not from the database: three rows get 1, 2 and 3 in
            // reader order, so any change in row order changes the numbering.
            var groupIndex = 1;
            foreach (var group in groups)
            {
                group.Index = groupIndex++;
            }

            return groups;
        }

        private static NetworkGroup GetNetworkGroup(IDataReader reader)
        {
            // GroupId is stored as a signed int and cast to uint here, and
            // CreateNetworkGroupDbParams casts it back to int when writing. A true access_level
            // maps to Administrator and a false one to User. JobAuthorizationSettings uses a
            // nested initializer without new, so it fills the object that the NetworkGroup
            // constructor already holds. If that property were null, this would throw
            // NullReferenceException.
            return new NetworkGroup
            {
                GroupId = (uint) reader.GetInt32(reader.GetOrdinal("network_group_id")),
                Name = reader.GetString(reader.GetOrdinal("name")),
                AccessLevel = reader.GetBoolean(reader.GetOrdinal("access_level")) ? AccessLevel.Administrator : AccessLevel.User,
                JobAuthorizationSettings =
                {
                    IsMonoPrintPermitted = reader.GetBoolean(reader.GetOrdinal("is_mono_print_permitted")),
                    IsColorPrintPermitted = reader.GetBoolean(reader.GetOrdinal("is_color_print_permitted")),
                    IsMonoCopyPermitted = reader.GetBoolean(reader.GetOrdinal("is_mono_copy_permitted")),
                    IsSingleColorCopyPermitted = reader.GetBoolean(reader.GetOrdinal("is_single_color_copy_permitted")),
                    IsFullColorCopyPermitted = reader.GetBoolean(reader.GetOrdinal("is_full_color_copy_permitted")),
                    IsSendPermitted = reader.GetBoolean(reader.GetOrdinal("is_send_permitted")),
                    IsFaxTxPermitted = reader.GetBoolean(reader.GetOrdinal("is_fax_tx_permitted")),
                    IsStoringInBoxPermitted = reader.GetBoolean(reader.GetOrdinal("is_storing_in_box_permitted")),
                    IsStoringInMemoryPermitted = reader.GetBoolean(reader.GetOrdinal("is_storing_in_memory_permitted")),
                    DuplexRestriction = reader.GetEnum<DuplexRestriction>("duplex_restriction"),
                    CombineRestriction = reader.GetEnum<CombineRestriction>("combine_restriction"),
                    EcoPrintRestriction = reader.GetEnum<EcoPrintRestriction>("eco_print_restriction")
                }
            };
        }
    }
}
