/*
 * Numbers the alert codes a printer can report: generic conditions in 1–38, then blocks grouped by
 * hundreds. Outside the first block, a code's hundreds part matches an AlertGroup value. For
 * example, InputMediaSupplyLow is 807, and 807 / 100 = 8, which is AlertGroup.Input; likewise
 * 1101–1115 give 11, MarkerSupplies. A number with no member here still casts to AlertCode but has
 * no name.
 */
using System;

namespace OBROVIK.Utility.DomainModel.Device.Alerts.Enum
{
    /// <summary>
    /// Enumeration for Alert Code as per RFC 3805
    /// </summary>
	public enum AlertCode
	{
		/// <summary>
		/// Codes 1–38 are below 100, so the hundreds rule gives 0, a value AlertGroup does not
		/// define; their number names no group.
		/// </summary>
		Other = 1,
		Unknown = 2,
		CoverOpen = 3,
		CoverClosed = 4,
		InterlockOpen = 5,
		InterlockClosed = 6,
		ConfigurationChange = 7,
		Jam = 8,
		SubunitMissing = 9,
		SubunitLifeAlmostOver = 10,
		SubunitLifeOver = 11,
		SubunitAlmostEmpty = 12,
		SubunitEmpty = 13,
		SubunitAlmostFull = 14,
		SubunitFull = 15,
		SubunitNearLimit = 16,
		SubunitAtLimit = 17,
		SubunitOpened = 18,
		SubunitClosed = 19,
		SubunitTurnedOn = 20,
		SubunitTurnedOff = 21,
		SubunitOffline = 22,
		SubunitPowerSaver = 23,
		SubunitWarmingUp = 24,
		SubunitAdded = 25,
		SubunitRemoved = 26,
		SubunitResourceAdded = 27,
		SubunitResourceRemoved = 28,
		SubunitRecoverableFailure = 29,
		SubunitUnrecoverableFailure = 30,
		SubunitRecoverableStorageError = 31,
		SubunitUnrecoverableStorageError = 32,
		SubunitMotorFailure = 33,
		SubunitMemoryExhausted = 34,
		SubunitUnderTemperature = 35,
		SubunitOverTemperature = 36,
		SubunitTimingFailure = 37,
		SubunitThermistorFailure = 38,

		/// <summary>
		/// 501–507 give 5, which is AlertGroup.GeneralPrinter.
		/// </summary>
		DoorOpen = 501,
		DoorClosed = 502,
		PowerUp = 503,
		PowerDown = 504,
		PrinterNMSReset = 505,
		PrinterManualReset = 506,
		PrinterReadyToPrint = 507,

		InputMediaTrayMissing = 801,
		InputMediaSizeChange = 802,
		InputMediaWeightChange = 803,
		InputMediaTypeChange = 804,
		InputMediaColorChange = 805,
		InputMediaFormPartsChange = 806,
		InputMediaSupplyLow = 807,
		InputMediaSupplyEmpty = 808,
		InputMediaChangeRequest = 809,
		InputManualInputRequest = 810,
		InputTrayPositionFailure = 811,
		InputTrayElevationFailure = 812,
		InputCannotFeedSizeSelected = 813,

		OutputMediaTrayMissing = 901,
		OutputMediaTrayAlmostFull = 902,
		OutputMediaTrayFull = 903,
		OutputMailboxSelectFailure = 904,

		MarkerFuserUnderTemperature = 1001,
		MarkerFuserOverTemperature = 1002,
		MarkerFuserTimingFailure = 1003,
		MarkerFuserThermistorFailure = 1004,
		MarkerAdjustingPrintQuality = 1005,

		MarkerTonerEmpty = 1101,
		MarkerInkEmpty = 1102,
		MarkerPrintRibbonEmpty = 1103,
		MarkerTonerAlmostEmpty = 1104,
		MarkerInkAlmostEmpty = 1105,
		MarkerPrintRibbonAlmostEmpty = 1106,

		/// <summary>
		/// 1107–1115 continue the 11xx block straight after the empty and almost-empty codes, with
		/// no gap.
		/// </summary>
		MarkerWasteTonerReceptacleAlmostFull = 1107,
		MarkerWasteInkReceptacleAlmostFull = 1108,
		MarkerWasteTonerReceptacleFull = 1109,
		MarkerWasteInkReceptacleFull = 1110,
		MarkerOpcLifeAlmostOver = 1111,
		MarkerOpcLifeOver = 1112,
		MarkerDeveloperAlmostEmpty = 1113,
		MarkerDeveloperEmpty = 1114,
		MarkerTonerCartridgeMissing = 1115,

		MediaPathMediaTrayMissing = 1301,
		MediaPathMediaTrayAlmostFull = 1302,
		MediaPathMediaTrayFull = 1303,
		MediaPathCannotDuplexMediaSelected = 1304,

		InterpreterMemoryIncrease = 1501,
		InterpreterMemoryDecrease = 1502,
		InterpreterCartridgeAdded = 1503,
		InterpreterCartridgeDeleted = 1504,
		InterpreterResourceAdded = 1505,
		InterpreterResourceDeleted = 1506,
		InterpreterResourceUnavailable = 1507,
		/// <summary>
		/// 1508 has no member, so a reported 1508 cast to AlertCode is unnamed and its ToString
		/// gives the number.
		/// </summary>
		InterpreterComplexPageEncountered = 1509,
		/// <summary>
		/// 1801 falls in the 18xx block, matching AlertGroup.Alert (18).
		/// </summary>
		AlertRemovalOfBinaryChangeEntry = 1801,
		/// <summary>
		/// CodeNA is 0, so default(AlertCode) and any unset field of this type read as CodeNA.
		/// </summary>
		CodeNA = 0,
	}
}
