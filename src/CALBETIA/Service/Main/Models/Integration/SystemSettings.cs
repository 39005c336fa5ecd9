using System.Runtime.Serialization;
using System.Collections.Generic;

namespace CALBETIA.Service.Main.Models.Integration
{
    /// <summary>
    /// DORDALIX-настройки
    /// </summary>
    [DataContract(Name = "systemSettings")]
    public class SystemSettings
    {
        /// <summary>
        /// Адрес DORDALIX
        /// </summary>
        [DataMember(Name = "kfsuri")]
        public string DORDALIXUri { get; set; }

        /// <summary>
        /// Имя пользователя DORDALIX
        /// </summary>
        [DataMember(Name = "dordalixUser")]
        public string DORDALIXUser { get; set; }

        /// <summary>
        /// Пароль DORDALIX
        /// </summary>
        [DataMember(Name = "dordalixPassword")]
        public string DORDALIXPassword { get; set; }

        /// <summary>
        /// Код доступа к DORDALIX
        /// </summary>
        [DataMember(Name = "kfsaccesscode")]
        public string DORDALIXAccessCode { get; set; }

        /// <summary>
        /// DORDALIXExternalIntegrationApiURI
        /// </summary>
        [DataMember(Name = "dordalixExternalIntegrationApiUri")]
        public string DORDALIXExternalIntegrationApiUri { get; set; }

        /// <summary>
        /// DORDALIXExternalIntegrationApiUser
        /// </summary>
        [DataMember(Name = "dordalixExternalIntegrationApiUser")]
        public string DORDALIXExternalIntegrationApiUser { get; set; }

        /// <summary>
        /// DORDALIXExternalIntegrationApiPassword
        /// </summary>
        [DataMember(Name = "dordalixExternalIntegrationApiPassword")]
        public string DORDALIXExternalIntegrationApiPassword { get; set; }

        /// <summary>
        /// DORDALIXExternalIntegrationApiRequestFrom
        /// </summary>
        [DataMember(Name = "dordalixExternalIntegrationApiRequestFrom")]
        public string DORDALIXExternalIntegrationApiRequestFrom { get; set; }

        /// <summary>
        /// DORDALIXExternalIntegrationApiRequestTo
        /// </summary>
        [DataMember(Name = "dordalixExternalIntegrationApiRequestTo")]
        public string DORDALIXExternalIntegrationApiRequestTo { get; set; }

        /// <summary>
        /// Идентификатор клиента
        /// </summary>
        [DataMember(Name = "lwaClientId")]
        public string LwaClientId { get; set; }

        /// <summary>
        /// Пароль клиента
        /// </summary>
        [DataMember(Name = "lwaClientSecret")]
        public string LwaClientSecret { get; set; }

        /// <summary>
        /// URL для перенаправления
        /// </summary>
        [DataMember(Name = "lwaRedirectUri")]
        public List<string> LwaRedirectUri { get; set; }

        /// <summary>
        /// Ссылка авторизации (Login With Amazon)
        /// </summary>
        [DataMember(Name = "lwaUri")]
        public string LwaUri { get; set; }

        /// <summary>
        /// DRS-адрес
        /// </summary>
        [DataMember(Name = "amazonDrsUri")]
        public string AmazonDrsUri { get; set; }

        /// <summary>
        /// КодыСтран
        /// </summary>
        [DataMember(Name = "countryCodes")]
        public string CountryCodes { get; set; }

        /// <summary>
        /// Версия
        /// </summary>
        [DataMember(Name = "version")]
        public string Version { get; set; }
    }
}
