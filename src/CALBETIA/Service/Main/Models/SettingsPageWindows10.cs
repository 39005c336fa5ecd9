/*
 * Lists ms-settings: URIs, each of which opens one page of the Windows Settings app when launched;
 * the constant names do not always match the URI suffix, so search by the URI when looking for a
 * page.
 */
namespace CALBETIA.Service.Main.Models
{
    /// <summary>
    /// Public const values are compiled into each calling assembly, so changing one takes effect
    /// there only after that assembly is rebuilt.
    /// </summary>
    public sealed class SettingsPageWindows10
    {
        /// <summary>
        /// The three battery entries share the batterysaver prefix and differ only in the suffix
        /// after it.
        /// </summary>
        public const string BatterySaver = "ms-settings:batterysaver";
        public const string BatterySaverSettings = "ms-settings:batterysaver-settings";
        public const string BatteryUse = "ms-settings:batterysaver-usagedetails";
        public const string Bluetooth = "ms-settings:bluetooth";
        /// <summary>
        /// Distinct from PersonalizationColors, whose URI carries the personalization- prefix.
        /// </summary>
        public const string Colors = "ms-settings:colors";
        public const string DataUsage = "ms-settings:datausage";
        public const string DateAndTime = "ms-settings:dateandtime";
        public const string ClosedCaptioning = "ms-settings:easeofaccess-closedcaptioning";
        public const string HighContrast = "ms-settings:easeofaccess-highcontrast";
        public const string Magnifier = "ms-settings:easeofaccess-magnifier";
        public const string Narrator = "ms-settings:easeofaccess-narrator";
        public const string Keyboard = "ms-settings:easeofaccess-keyboard";
        /// <summary>
        /// This is the ease-of-access mouse page; MouseAndTouchpad opens mousetouchpad instead.
        /// </summary>
        public const string Mouse = "ms-settings:easeofaccess-mouse";
        public const string OtherOptionsEaseOfAccess = "ms-settings:easeofaccess-otheroptions";
        public const string Lockscreen = "ms-settings:lockscreen";
        public const string OfflineMaps = "ms-settings:maps";
        public const string AirplaneMode = "ms-settings:network-airplanemode";
        /// <summary>
        /// URI form of the proxy page; SettingsPageWindows keeps a shortcut file name for network
        /// proxy settings instead.
        /// </summary>
        public const string Proxy = "ms-settings:network-proxy";
        public const string Vpn = "ms-settings:network-vpn";
        public const string NotificationsAndActions = "ms-settings:notifications";
        public const string AccountInfo = "ms-settings:privacy-accountinfo";
        public const string Calendar = "ms-settings:privacy-calendar";
        public const string Contacts = "ms-settings:privacy-contacts";
        /// <summary>
        /// The name differs from the URI here: OtherDevices opens privacy-customdevices.
        /// </summary>
        public const string OtherDevices = "ms-settings:privacy-customdevices";
        public const string Feedback = "ms-settings:privacy-feedback";
        public const string Location = "ms-settings:privacy-location";
        public const string Messaging = "ms-settings:privacy-messaging";
        public const string Microphone = "ms-settings:privacy-microphone";
        public const string Motion = "ms-settings:privacy-motion";
        public const string Radios = "ms-settings:privacy-radios";
        public const string SpeechInkingAndTyping = "ms-settings:privacy-speechtyping";
        /// <summary>
        /// Camera maps to privacy-webcam, another case where the name and the URI suffix differ.
        /// </summary>
        public const string Camera = "ms-settings:privacy-webcam";
        public const string RegionAndLanguage = "ms-settings:regionlanguage";
        public const string Speech = "ms-settings:speech";
        public const string WindowsUpdate = "ms-settings:windowsupdate";
        /// <summary>
        /// WorkAccess opens the workplace page, not a page named after the constant.
        /// </summary>
        public const string WorkAccess = "ms-settings:workplace";
        public const string ConnectedDevices = "ms-settings:connecteddevices";
        public const string ForDevelopers = "ms-settings:developers";
        public const string Display = "ms-settings:display";
        public const string MouseAndTouchpad = "ms-settings:mousetouchpad";
        public const string Cellular = "ms-settings:network-cellular";
        public const string DialUp = "ms-settings:network-dialup";
        public const string DirectAccess = "ms-settings:network-directaccess";
        public const string Ethernet = "ms-settings:network-ethernet";
        public const string MobileHotspot = "ms-settings:network-mobilehotspot";
        /// <summary>
        /// WiFi opens network-wifi, while ManageWiFiSettings opens the separate
        /// network-wifisettings page.
        /// </summary>
        public const string WiFi = "ms-settings:network-wifi";
        public const string ManageWiFiSettings = "ms-settings:network-wifisettings";
        public const string OptionalFeatures = "ms-settings:optionalfeatures";
        /// <summary>
        /// FamilyAndOtherUsers opens otherusers.
        /// </summary>
        public const string FamilyAndOtherUsers = "ms-settings:otherusers";
        public const string Personalization = "ms-settings:personalization";
        public const string Backgrounds = "ms-settings:personalization-background";
        public const string PersonalizationColors = "ms-settings:personalization-colors";
        public const string Start = "ms-settings:personalization-start";
        public const string PowerAndSleep = "ms-settings:powersleep";
        public const string Proximity = "ms-settings:proximity";
        public const string ScreenRotation = "ms-settings:screenrotation";
        public const string SignInOptions = "ms-settings:signinoptions";
        public const string StorageSense = "ms-settings:storagesense";
        public const string Themes = "ms-settings:themes";
        public const string Typing = "ms-settings:typing";
        public const string TabletMode = "ms-settings:tabletmode";
        /// <summary>
        /// The privacy root page, distinct from the privacy- subpages listed above.
        /// </summary>
        public const string Privacy = "ms-settings:privacy";
    }
}
