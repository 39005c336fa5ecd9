using System;
using System.Runtime.Serialization;

namespace CALBETIA.Service.Main.Models.Integration
{
    /// <summary>
    /// Информация о устройсве
    /// </summary>
    [DataContract(Name = "deviceDrsInfo")]
    public class DeviceDrsInfo
    {
        /// <summary>
        /// Токен доступа к Amazon Drs
        /// </summary>
        [DataMember(Name = "accessToken")]
        public string AccessToken { get; set; }

        /// <summary>
        /// Дата запроса к Amazon Drs
        /// </summary>
        [DataMember(Name = "accessTokenRequestedOn")]
        public DateTime AccessTokenRequestedOn { get; set; }

        /// <summary>
        /// Время действия токена
        /// </summary>
        [DataMember(Name = "accessTokenExpiresIn")]
        public int AccessTokenExpiresIn { get; set; }

        /// <summary>
        /// Токен для получения доступа к Amazon Drs
        /// </summary>
        [DataMember(Name = "refreshToken")]
        public string RefreshToken { get; set; }
    }
}
