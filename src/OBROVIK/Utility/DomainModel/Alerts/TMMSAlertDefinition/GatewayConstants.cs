/*
 * Exposes a fixed set of DecodedAlert values as named static fields and as one read-only list
 * built from them.
 */
using OBROVIK.Utility.DomainModel.Device.Alerts.Enum;

namespace OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition
{
    public static class GatewayConstants
    {
        public static readonly DecodedAlert UnknownBlackTonerCartridgeInstalledAlert =
            DecodedAlert.UnknownBlackTonerCartridgeInstalled;

        public static readonly DecodedAlert UnknownCyanTonerCartridgeInstalledAlert =
            DecodedAlert.UnknownCyanTonerCartridgeInstalled;

        public static readonly DecodedAlert UnknownMagentaTonerCartridgeInstalledAlert =
            DecodedAlert.UnknownMagentaTonerCartridgeInstalled;

        public static readonly DecodedAlert UnknownYellowTonerCartridgeInstalledAlert =
            DecodedAlert.UnknownYellowTonerCartridgeInstalled;

        public static readonly DecodedAlert TonerLevelReachedCriticalValueAlert =
            DecodedAlert.TonerLevelReachedCriticalValue;

        /// <summary>
        /// Each call wraps a new five-element array in a ReadOnlyCollection, so callers cannot add,
        /// remove or replace items and no instance is shared between calls. The order is the black,
        /// cyan, magenta and yellow unknown-cartridge alerts, then the critical toner level alert.
        /// </summary>
        public static System.Collections.ObjectModel.ReadOnlyCollection<DecodedAlert> GetAlerts() =>
            new System.Collections.ObjectModel.ReadOnlyCollection<DecodedAlert>(
                new[]
                {
                    UnknownBlackTonerCartridgeInstalledAlert,
                    UnknownCyanTonerCartridgeInstalledAlert,
                    UnknownMagentaTonerCartridgeInstalledAlert,
                    UnknownYellowTonerCartridgeInstalledAlert,
                    TonerLevelReachedCriticalValueAlert,
                }
            );
    }
}
