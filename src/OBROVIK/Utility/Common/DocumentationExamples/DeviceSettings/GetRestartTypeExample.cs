/*
 * Gives the documentation a sample restart-type result: one device that needs a hard restart.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models;

namespace OBROVIK.Utility.Common.DocumentationExamples.DeviceSettings
{
    public class GetRestartTypeExample : IProvideExamples
    {
        public object GetExamples()
        {
            return new[] { new RestartTypeResult("deviceId", DeviceSettingsRestartMode.HARD_RESTART) };
        }
    }
}
