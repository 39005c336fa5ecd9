namespace CALBETIA.Service.Main.Models
{
    /// <summary>
    /// The name of the environment variable that points to the per-user local AppData folder.
    /// </summary>
    public class MicrosoftEnvironmentVariable
    {
        /// <summary>
        /// Путь к локальному хранилищу AppData на конкретном устройстве
        /// </summary>
        public const string LocalAppData = "LocalAppData";
    }
}
