using System;

namespace OBROVIK.Utility.DomainModel.Device.Alerts.Enum
{
    /// <summary>
    /// Enumeration for Alert SeverityLevel as per RFC 3805
    /// </summary>
	public enum AlertSeverityLevel
	{
		Other = 1,
		/// <summary>
		/// Unspecified (100) lies outside the standard values.
		/// </summary>
		Critical = 3,
		Warning = 4,
		WarningBinaryChangeEvent = 5,
		Unspecified = 100
	}
}
