using System;

namespace OBROVIK.Utility.DomainModel.Device.Alerts.Enum
{
    /// <summary>
    /// Enumeration for Alert TrainingLevel as per RFC 3805
    /// </summary>
	public enum AlertTrainingLevel
	{
		/// <summary>
		/// Numbers are the standard values; keep them fixed.
		/// </summary>
		Other = 1,
		Unknown = 2,
		Untrained = 3,
		Trained = 4,
		FieldService = 5,
		Management = 6,
		NoInterventionRequired = 7
	}
}
