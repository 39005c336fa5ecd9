namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Submit
{
    using DeviceUsersManagement.Users;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Microsoft.AspNetCore.Mvc;

    [DataContract(Name = "submitNetworkGroupModel")]
    public class SubmitUserModel
    {
        [FromForm(Name = "newUsers")]
        [DataMember(Name = "newUsers")]
        public List<DeviceUser> NewUsers { get; set; }

        [FromForm(Name = "editUser")]
        [DataMember(Name = "editUser")]
        public List<EditDeviceUser> EditUser { get; set; }

        [FromForm(Name = "deleteUsers")]
        [DataMember(Name = "deleteUsers")]
        public List<string> DeleteUsers { get; set; }

        /// <summary>
        /// Validates if the model is valid for device usermanagement submition.
        /// It would be a good practise to create individual model partial validation function instead of doing it in one place.
        /// But as a single point serves as an entry point for all the submit operation, (Like an API) it was added here.
        /// </summary>
        internal string IsValid()
        {
            if (this.NewUsers == null && this.EditUser == null && this.DeleteUsers == null)
            {
                return "User model is empty";
            }

            // Empty only when all three lists are present and empty. A mix of null and empty
            // lists, such as null new users with empty edit and delete lists, passes.
            if (NewUsers != null && !NewUsers.Any() && EditUser != null &&
                !EditUser.Any() && DeleteUsers != null && !DeleteUsers.Any())
            {
                return "User model is empty";
            }

            // A login may be in the new list or the edit list, not both. String == is ordinal, so
            // logins differing only in case pass. Duplicates within one list are not checked.
            if (EditUser != null && NewUsers != null && EditUser.Any(o => NewUsers.Any(b => b.UserLogin == o.UserLogin)))
            {
                return "Same login present in new and edit user list";
            }

            return null;
        }
    }
}
