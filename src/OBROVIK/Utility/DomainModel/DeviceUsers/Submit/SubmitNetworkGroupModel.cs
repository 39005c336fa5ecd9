/*
 * Request payload listing network groups to add, edit and delete, bound under the same names from
 * form fields and from data-contract serialization.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Groups;

namespace OBROVIK.Utility.DomainModel.DeviceUsers.Submit
{
    [DataContract(Name = "submitNetworkGroupModel")]
    public sealed class SubmitNetworkGroupModel
    {
        /// <summary>
        /// Any of the three lists may arrive null; NetworkGroupValidator treats null the same as
        /// empty.
        /// </summary>
        [DataMember(Name = "added")]
        [FromForm(Name = "added")]
        public IEnumerable<NetworkGroup> AddedGroups { get; set; }

        [DataMember(Name = "edited")]
        [FromForm(Name = "edited")]
        public IEnumerable<NetworkGroup> EditedGroups { get; set; }

        [DataMember(Name = "deleted")]
        [FromForm(Name = "deleted")]
        public IEnumerable<NetworkGroup> DeletedGroups { get; set; }
    }
}
