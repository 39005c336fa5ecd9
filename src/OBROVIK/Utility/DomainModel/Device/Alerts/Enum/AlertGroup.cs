/*
 * Numbers the groups an alert can belong to. The values 2 and 19–29 have no member, and 0, the
 * default, names none; the members 30–33 sit apart from 1–18.
 */
using System;

namespace OBROVIK.Utility.DomainModel.Device.Alerts.Enum
{
    /// <summary>
    /// Enumeration for Alert Group as per RFC 3805
    /// </summary>
	public enum AlertGroup
	{
		Other = 1,
		HostResourcesMIBStorageTable = 3,
		HostResourcesMIBDeviceTable = 4,
		GeneralPrinter = 5,
		Cover = 6,
		Localization = 7,
		Input = 8,
		Output = 9,
		Marker = 10,
		MarkerSupplies = 11,
		MarkerColorant = 12,
		MediaPath = 13,
		Channel = 14,
		Interpreter = 15,
		ConsoleDisplayBuffer = 16,
		ConsoleLights = 17,
		Alert = 18,

		FinDevice = 30,
		FinSupply = 31,
		FinSupplyMediaInput = 32,
		FinAttribute = 33
	}
}
