/*
 * Holds the file name of a .settingcontent-ms shortcut for network proxy settings.
 */
namespace CALBETIA.Service.Main.Models
{
    public sealed class SettingsPageWindows
    {
        public const string NetworkProxy = "AAA_SettingsPageNetworkProxy.settingcontent-ms";
    }
}
