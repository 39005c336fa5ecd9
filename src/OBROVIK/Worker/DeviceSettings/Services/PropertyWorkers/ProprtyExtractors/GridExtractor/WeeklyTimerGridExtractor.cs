/*
 * Reads the device's weekly energy-saving timers and turns each into a grid row of five converted
 * cells: weekday, stop-timer enable and time, and start-timer enable and time. The device's off
 * timer maps to the stop cells and its on timer to the start cells. A failed or unusable read
 * gives an empty list instead of null, so that case never reaches the null path that Extract uses
 * for exceptions.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Constants;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor.Abstract;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Converters;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.GridExtractor
{
    internal class WeeklyTimerGridExtractor 
        : BaseGridExtractor, IGridPropertyExtractor
	{
        internal WeeklyTimerGridExtractor(
			IDeviceController controller, 
			DeviceSettingsUIConverter converter,
			Dictionary<int, PropertyMapEntry> propFromXml)
			: base(controller, converter, propFromXml)
        {

        }

        protected override List<DeviceSettingsValues> ExtractValues()
		{
			var weeklySettings = GetTimers();

		    var result = new List<DeviceSettingsValues>();

            // GetTimers returns null both on a device error and when the value is not a timer
            // sequence. Both cases give an empty grid.
            if (weeklySettings == null)
		    {
                return result;
            }

            foreach (var timer in weeklySettings)
            {
                // Each cell's key and its map lookup id are the same ExtractorTimerId. Int32
                // fields skip the map and become decimal text, and other fields need a map entry
                // or become null.
                result.Add(
                    new DeviceSettingsValues()
                    {
                        {
                            (int) ExtractorTimerId.
                                WeekDay, ConvertToUi(
                                (int) ExtractorTimerId.WeekDay,
                                timer.DayOfTheWeek)
                        },
                        {
                            (int) ExtractorTimerId.
                                EnableStopTimer, ConvertToUi(
                                (int) ExtractorTimerId.EnableStopTimer,
                                timer.OffTimerEnabled)
                        },
                        {
                            (int) ExtractorTimerId.
                                StopTimerTime,
                            ConvertToUi(
                                (int) ExtractorTimerId.StopTimerTime,
                                timer.OffTimerTime)
                        },
                        {
                            (int) ExtractorTimerId.
                                EnableStartTimer, ConvertToUi(
                                (int) ExtractorTimerId.EnableStartTimer,
                                timer.OnTimerEnabled)
                        },
                        {
                            (int) ExtractorTimerId.
                                StartTimerTime, ConvertToUi(
                                (int) ExtractorTimerId.StartTimerTime,
                                timer.OnTimerTime)
                        }
                    }
                );

            }

            return result;
		}

		private System.Collections.Generic.IEnumerable<EnergySavingTimer> GetTimers()
		{
			// The request uses the fixed number 30000 rather than a PropertyId constant, and the
			// warning logs it as the key.
			var propertyId = 30000;

			// isError is called on the result of the as cast, so the controller is expected to
			// return a RequestResult for this property.
			var requestResult = controller
				.GetProperty(propertyId)
				as RequestResult;

			// On error the device's ErrorString is logged as a warning and null is returned, with
			// no exception raised.
			if (requestResult.isError())
			{
				logger.LogWarning(
					"GetTimers error key=<{0}>, error string=<{1}>",
					propertyId,
					requestResult.ErrorString);
				return null;
			}

			var rawValue = requestResult.getValue();
            // A value that is not a sequence of EnergySavingTimer becomes null here without any
            // log, and ExtractValues then returns an empty list.
            return (rawValue as IEnumerable <EnergySavingTimer>);
		}
	}
}
