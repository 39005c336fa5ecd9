/*
 * Holds one shared CommunicationSettingConverter, created once when the class is first used and
 * handed out through a static read-only property.
 */
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace CALBETIA.Service.Main.Assets.Converters
{
    /// <summary>
    /// ConverterRepository
    /// </summary>
    public sealed class ConverterRepository
    {
        #region private

        public static CommunicationSettingConverter CommunicationSettingConverter => _communicationSettingConverter;
        private static readonly CommunicationSettingConverter _communicationSettingConverter = new CommunicationSettingConverter();

        #endregion
    }
}
