/*
 * Turns a dictionary of property results for one device, keyed by numeric property id, into a
 * DeviceCapability. PropertiesToExtract exposes the fixed id set the extractor works from, and
 * ExtractProperties reads each flag out of the results through the controller's helper calls. Most
 * flags come from GetBoolProperty, each given the text that counts as a match. SSL support is
 * judged locally from a vector result. Document box support is decided by IDeviceFilterService,
 * from the capability built so far plus one raw flag.
 */
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using System.Collections.Concurrent;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Service.Device.Filters.Abstract;

using Microsoft.Extensions.Logging;
using OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors
{
    public class CapabilityExtractor : ParallelPropertiesExtractor<DeviceCapability>
    {
        /// <summary>
        /// Resolved through the container only on first use, so constructing an extractor does no
        /// logger lookup.
        /// </summary>
        private readonly System.Lazy<ILogger<CapabilityExtractor>> lazyLogger = IoC.Instance().GetLazy<ILogger<CapabilityExtractor>>();	

		private ILogger<CapabilityExtractor> logger{ get { return lazyLogger.Value; } }

		/// <summary>
		/// Static, so every instance shares one set; because it is a HashSet, an id listed twice is
		/// stored once.
		/// </summary>
		private static readonly HashSet<int> propertiesToExtract = new HashSet<int>(){
            5006,
            5009,
            2104323,
            2104324,
            5095,
            5096,
            5011,
            2104326,
            5008,
            5096,
            5007,
            2104325
            ,31012
            ,20109
            ,6331
            ,2107386
            , 10234
            , 10200
        };
        public override HashSet<int> PropertiesToExtract{get{return propertiesToExtract;}}

        public CapabilityExtractor(IDeviceController controller, string ipAddress)
            : base(controller, ipAddress)
        {
        }

        public override DeviceCapability ExtractProperties(ConcurrentDictionary<int, RequestResult> hashResult)
        {
			logger.LogDebug("Start extract capabilities. Ip - {0}", ip);

            var capability = new DeviceCapability();

            // GetBoolProperty returns a nullable bool (the document box call below falls back with
            // ?? false), so each flag here may be left null rather than false.
            capability.IsColor = controller.GetBoolProperty(hashResult, 5006, "color");
            capability.IsSupportDuplex = controller.GetBoolProperty(hashResult, 5009, "yes");
            capability.IsSupportAddressBook = controller.GetBoolProperty(hashResult, 2104323, "yes");
            capability.IsSupportFax = controller.GetBoolProperty(hashResult, 5095, "yes");
            capability.IsSupportHddSsd = controller.GetBoolProperty(hashResult, 5011, "yes");
            capability.IsSupportJobLog = controller.GetBoolProperty(hashResult, 2104326, "yes");
            capability.IsSupportPunch = controller.GetBoolProperty(hashResult, 5008, "yes");
            capability.IsSupportScanner = controller.GetBoolProperty(hashResult, 5096, "yes");
            capability.IsSupportStaple = controller.GetBoolProperty(hashResult, 5007, "yes");
            capability.IsSupportUserList = controller.GetBoolProperty(hashResult, 2104325, "yes");
            capability.IsOptionalHddInstalled = controller.GetBoolProperty(hashResult, 6331, "yes");
            capability.IsScanExtensionActivated = controller.IsScanExtensionActivated(hashResult);
            capability.IsPdfSearchable = controller.IsPdfSearchable(hashResult);
            capability.IsSslSupported = IsSslSupported(hashResult);

			capability.IsSslEnabled = controller.IsSecuredProtocolEnabled(hashResult);
			// Must stay after the other flag assignments, because the filter service receives the
			// capability object already filled in; the raw 2104324 flag is passed separately and
			// counts as false when null.
			capability.IsSupportDocumentBox = IoC.Instance().Get<IDeviceFilterService>().IsDocumentBoxSupported(capability,
                controller.GetBoolProperty(hashResult, 2104324, "yes") ?? false);

			logger.LogDebug("Extract capabilities finished. Ip - {0}", ip);

            return capability;
        }

        /// <summary>
        /// Null means the id is absent from the results. Otherwise the result is true only when the
        /// entry is not null, its error code is 0 and its vector holds at least one entry; for
        /// example, error code 0 with an empty vector gives false.
        /// </summary>
        private bool? IsSslSupported(IDictionary<int, RequestResult> hashResult)
        {
            RequestResult result;
            if (!hashResult.TryGetValue(2107386, out result)) return null;
            return result != null && result.getError() == 0
                                  && result.VectorValue != null && result.VectorValue.Count > 0;
        }
    }
}
