namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users
{
    using Microsoft.AspNetCore.Mvc;
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines the context for support service to edit device users.
    /// </summary>
    [DataContract(Name = "editUser")]
    public class EditDeviceUser : DeviceUser
    {
        /// <summary>
        /// The property name differs from the bound name isPasswordChanged. Keep both attribute
        /// names when renaming the property.
        /// </summary>
        [FromForm(Name = "isPasswordChanged")]
        [DataMember(Name = "isPasswordChanged")]
        public bool IsChangePassword { get; set; }

        /// <summary>
        /// This is used to generate a login.
        /// </summary>
        [FromForm(Name = "userNewLogin")]
        [DataMember(Name = "userNewLogin")]
        public string UserNewLogin { get; set; }
    }
}
