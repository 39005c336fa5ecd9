using System;

namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys
{
    /// <summary>
    /// Authentication Type Enum
    /// </summary>
    public enum AuthenticationType
    {
        /// <summary>
        /// Local
        /// </summary>
        Local = 0,

        /// <summary>
        /// Network
        /// </summary>
        Network = 1
    }

}
