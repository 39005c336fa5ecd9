/*
 * Declares, as abstract read-only properties, the sixteen SQL texts that every database dialect
 * must provide; MsSqlQueryProvider and FirebirdQueryProvider each override all of them. Callers
 * read a text from a provider instance and pair it with a DbParamsHelper array. This works because
 * both dialects use the same placeholder names.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.DeviceSettings.Query
{
    abstract internal class QueryProvider : IQueryProviderType
    {
        internal abstract string SelectDeviceSettings { get; }
        internal abstract string SelectAdvancedDeviceSettings { get; }
        internal abstract string InsertOrUpdateDeviceSettings { get; }
        internal abstract string InsertOrUpdateAdvancedDeviceSettings { get; }
        internal abstract string InsertOrUpdateFirmwares { get; }
        internal abstract string InsertOrUpdateDeviceCapability { get; }
        internal abstract string SelectDeviceSettingsProperties { get; }
        internal abstract string InsertMessageBoardItem { get; }
        internal abstract string DeleteMessageBoardItems { get; }
        internal abstract string InsertOrUpdateDeviceMessageBoard { get; }
        internal abstract string SelectDeviceMessageBoard { get; }
        internal abstract string SelectMessageBoardItems { get; }
        internal abstract string SelectMessageHistory { get; }
        internal abstract string DeleteMessageBoardHistory { get; }
        internal abstract string InsertMessageHistory { get; }
        internal abstract string SelectMessageBoardItemsByIds { get; }
    }
}
