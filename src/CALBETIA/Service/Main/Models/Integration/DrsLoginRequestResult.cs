using System.Runtime.Serialization;

namespace CALBETIA.Service.Main.Models.Integration
{
    /// <summary>
    /// Класс для работы с авторизаций
    /// </summary>
    [DataContract(Name = "loginRequestResult")]
    public class DrsLoginRequestResult
    {
        /// <summary>
        /// Логин
        /// </summary>
        [DataMember(Name = "login")]
        public string Login { get; set; }

        /// <summary>
        /// Результат входа
        /// </summary>
        [DataMember(Name = "result")]
        public UILoginResult Result { get; set; }
    }
}
