/*
 * Holds a fixed score per device property or alert name in one static, writable dictionary.
 * Identity and configuration properties weigh 1, while ConnectionStatus and every paper-jam,
 * staple-jam, waste-toner, tray and disk condition weigh 10.
 */
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Polling.Models
{
    public class DevicePropertyWeights
    {
        /// <summary>
        /// Keys compare case-sensitively under the default comparer, and reading a missing key
        /// through the indexer throws KeyNotFoundException. A repeated key in this initializer
        /// would throw during type initialization, because each entry goes through Add.
        /// </summary>
        public static Dictionary<string, int> Weights = new Dictionary<string, int>() {
                { "CopierBlackAndWhite", 1 },
                { "SystemFirmware", 1 },
                { "IpAddress", 1 },
                { "SysLocation", 1 },
                { "ConnectionStatus", 10 },
                { "MacAddress", 1 },
                { "PaperJamInsideCover", 10 },
                { "PaperJamInTheFinisher", 10 },
                { "InsufficientHardDiskSpaceIsPreventingTheCurrentJobFromBeingProcessed", 10 },
                { "BecauseTheFaceupTrayIsClosedThePrintJobCannotBeSentToIt", 10 },
                { "WasteTonerBoxOverflow", 10 },
                { "StapleJam", 10 },
                { "PaperJam", 10 },
                { "APaperJamHasOccurredInsideThePrintingSystem", 10 },
                { "APaperJamHasOccurredInTheBackSidePaperPathOfThePrintingSystem", 10 },
                { "APaperJamHasOccurredInThePrintingSystemSideCover", 10 },
                { "APaperJamHasOccurredInThePaperFeeder", 10 },
                { "APaperJamHasOccurred", 10 },
                { "APaperJamHasOccurredInTheMPTray", 10 },
                { "APaperJamHasOccurredInsideThePaperSorter", 10 },
                { "APaperJamHasOccurredInThePaperSorter", 10 },
                { "APaperJamHasOccurredInTheDuplexUnit", 10 },
                { "APaperJamHasOccurredInTheStacker", 10 },
                { "APaperJamHasOccurredInTheManualPaperFeeder", 10 },
                { "APaperJamHasOccurredInTheEnvelopeFeederOrTheUniversalFeeder", 10 },
                { "APaperJamHasOccurredInThePaperFeedUnit", 10 },
                { "ThereIsAPaperJamInTheMPTray", 10 },
                { "APaperJamHasOccurredInTheSorterstacker", 10 },
                { "APaperJamHasOccurredInTheFeederUnit", 10 },
                { "APaperJamHasOccurredInTheOptionalDuplexer", 10 },
                { "APaperJamHasOccurredInThePrintingSystem", 10 },
            };

    }
}
