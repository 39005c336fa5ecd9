using System.Text.RegularExpressions;

namespace CALBETIA.Service.Main.Models
{
    /// <summary>
    /// Константи шляхів до ресурсів REST-сервісу
    /// </summary>
    public sealed class MainServiceRoutes
    {
        #region Core

        /// <summary>
        /// url корневого ресурса
        /// </summary>
        public const string Root = "main-service";

        #endregion //Core

        #region Work with device

        /// <summary>
        /// url для работы с устройствами
        /// </summary>
        public const string Devices = "devices";

        /// <summary>
        /// url для запроса информации об устройстве
        /// </summary>
        public const string DeviceInfo = "devices/device-info";

        /// <summary>
        /// url для добавления устройства
        /// </summary>
        public const string DeviceInfoNoUrlCheck = "devices/device-info-no-url-check";

        #endregion Device info

        #region Common settings

        /// <summary>
        /// url для получения и изменения параметров подключения к устройству
        /// </summary>
        public const string ConnectionSettings = "devices/{deviceId}/connection-settings";

        #endregion Common settings

        #region Discovery manager

        /// <summary>
        /// url для начала поиска устройств
        /// </summary>
        public const string Discover = "discovery-manager/discover";

        /// <summary>
        /// url для получения статуса поиска устройств
        /// </summary>
        public const string DiscoveryStatus = "discovery-manager/status/{taskId}";

        /// <summary>
        /// url для получения последних настроек поиска устройств
        /// </summary>
        public const string DefaultSettings = "discovery-manager/discovery-settings";

        /// <summary>
        /// url для отмены поиска устройств
        /// </summary>
        public const string CancelDiscovery = "discovery-manager/cancel/{taskId}";

        /// <summary>
        /// url для получения найденных устройств
        /// </summary>
        public const string DiscoveredDevices = "discovery-manager/discovered-devices/{taskId}";

        #endregion //Discovery manager

        #region DeviceRegistration
        
        /// <summary>
        /// url для регистрации устройства в DORDALIX
        /// </summary>
        public const string DordalixRegisterDevice = "device-registration/dordalix/register-device";

        /// <summary>
        /// url для удаления устройства в DORDALIX
        /// </summary>
        public const string DordalixUnregisterDevice = "device-registration/dordalix/unregister-device";
        
        /// <summary>
        /// url для регистрации в DORDALIX устройств из Amazon DRS
        /// </summary>
        public const string DrsRegisterDeviceInDordalix = "device-registration/drs/register-device-in-dordalix/{taskId}";

        /// <summary>
        /// url для обновления информации об устройстве в Amazon DRS
        /// </summary>
        public const string DrsUpdateDeviceInfo = "device-registration/drs/update-device";
        
        #endregion //DeviceRegistration

        #region Task

        /// <summary>
        /// url для получения хода выополнения задачи
        /// </summary>
        public const string GetOperationProgress = "task/operation-progress";

        #endregion Task

        #region Settings

        /// <summary>
        /// url для вызова диалога для настройки прокси-сервера в системе
        /// </summary>
        public const string ProxySetupDialog = "proxy-settings-dialog";

        #endregion //Settings

        #region FirmwareDeviceController

        /// <summary>
        /// url для обновления прошивки устройства 
        /// </summary>
        public const string FirmwareUpgrade = "devices/upgrade";

        /// <summary>
        /// url для скачивания пакета конкретной прошивки
        /// </summary>
        public const string DownloadPackage = "firmwares/{modelName}/download";

        /// <summary>
        /// url для получения детальной информации по прошивке
        /// </summary>
        public const string DownloadResultDetails = "firmwares/details/{taskId}";

        #endregion //Firmware

        #region Authentication

        /// <summary>
        /// url для входа
        /// </summary>
        public const string Login = "login";

        /// <summary>
        /// url для выхода
        /// </summary>
        public const string Logout = "logout";

        #endregion //Authentication

        #region SupportedModelsController

        /// <summary>
        /// A separate root segment used in place of Root for the supported-models routes.
        /// </summary>
        public const string SupportedModelServiceRoot = "supported-models-service";
        
        /// <summary>
        /// url для получения списка поддерживаемых моделей и их прошивок из DORDALIX Amazon
        /// </summary>
        public const string GetSupportedModels = "models";

        /// <summary>
        /// Определяет поддерживается ли модель из domain' а
        /// </summary>
        public const string IsSupported = "issupported";

        #endregion //SupportedModelsController

        #region DrsDeviceInfoController

        /// <summary>
        /// The {serialNumber} placeholder is filled by FormatRoute when GetRoute is given a
        /// resource id.
        /// </summary>
        public const string DrsDetailPerDevice = "devices/{serialNumber}/drs-detail";

        #endregion //DrsDeviceInfoController

        #region AppConfiguration

        public const string AppInfo = "configuration/info";

        public const string OpenUrl = "open-url";

        #endregion

        /// <summary>
        /// Склеить базовый адрес и маршрут
        /// </summary>
        /// <param name="baseAddress">Базовый адрес</param>
        /// <param name="route">Маршрут</param>
        /// <returns>Адрес ресурса</returns>
        internal static string FormatRout(string baseAddress, string route)
        {
            if (baseAddress[baseAddress.Length - 1] == '/')
            {
                return $"{baseAddress}{route}";
            }
            return $"{baseAddress}/{route}";
        }

        /// <summary>
        /// Склеить базовый адрес, маршрут и ключи ресурса
        /// </summary>
        /// <param name="baseAddress">Базовый адрес</param>
        /// <param name="route">Маршрут</param>
        /// <param name="urlParam">Параметр ресурса</param>
        /// <returns>Адрес ресурса</returns>
        internal static string FormatRoute(string baseAddress, string route, object urlParam)
        {
            string re = FormatRout(baseAddress, route);
            // Every {…} placeholder in the whole joined address is replaced with the same value,
            // including any braces in baseAddress. For example,
            // "devices/{serialNumber}/drs-detail" with "X1" becomes "devices/X1/drs-detail". A
            // null urlParam throws on ToString, and the value is inserted without URL escaping.
            re = new Regex(@"\{(.*?)\}").Replace(re, urlParam.ToString());

            return re;
        }

        public static string GetMainUrl(string baseAddress)
        {
            return FormatRout(baseAddress, Root);
        }

        /// <summary>
        /// With no resourceId, placeholders such as {taskId} are left in the returned address as
        /// they are.
        /// </summary>
        public static string GetRoute(string baseAddress, string resourceRoute, string resourceId = null)
        {
            if (resourceId == null)
            {
                return FormatRout(baseAddress, resourceRoute);
            }
            // The resourceId is substituted into every placeholder of the route.
            return FormatRoute(baseAddress, resourceRoute, resourceId);
        }

    }
}
