/*
 * Works out which document box types a device supports and returns them as a list of BoxType
 * values. The adaptor-params overload obtains a controller and passes it to the controller
 * overload. That overload adds CustomBox whenever maxQuota is not negative. Only when the
 * capability reports fax support does it go on to add either SubAddress or FaxBox, and
 * FaxPollingBox if the polling query finds it. Each of the two query methods reads one numbered
 * device property through the controller and tests its vector entries for a fixed string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;
using OBROVIK.Utility.DomainModel.DocumentBox.Enums;
using OBROVIK.Utility.DomainModel.Device;

namespace OBROVIK.AccessDevice.DocumentBoxController
{
    public class DocumentBoxHelper
    {
        public static List<BoxType> GetSupportedTypes(DeviceAdaptorParams adaptorParams, DeviceCapability capability, int maxQuota)
        {
            IDeviceController controller = (IDeviceController)DeviceController.DeviceController.GetController(adaptorParams);
            return GetSupportedTypes(controller, capability, maxQuota);
        }

        public static List<BoxType> GetSupportedTypes(IDeviceController controller, DeviceCapability capability, int maxQuota)
        {
            var types =
                new List<BoxType>();

            // A maxQuota of -1 or any other negative value leaves CustomBox out, while 0 and above
            // include it.
            if (maxQuota > -1)
            {
                types.Add(BoxType.CustomBox);
            }

            // A null IsSupportFax counts as no fax support, so the list then holds at most
            // CustomBox.
            if (capability.IsSupportFax.HasValue && capability.IsSupportFax.Value == true)
            {
                // SubAddress replaces FaxBox rather than joining it. With sub-address and polling
                // support the result is CustomBox, SubAddress, FaxPollingBox.
                types.Add(IsSubAddressSupported(controller) ? BoxType.SubAddress : BoxType.FaxBox);
                if (IsFaxPollingSupported(controller))
                {
                    types.Add(BoxType.FaxPollingBox);
                }
            }
            return types;
        }

        public static bool IsSubAddressSupported(IDeviceController controller)
        {
            bool ret = false;
            RequestResult result = (RequestResult)controller.GetProperty(2104343);
            if (result.VectorValue != null && result.VectorValue.Count > 0)
            {
                // Only the first entry is read, and the match is exact and case-sensitive. An
                // empty or null vector gives false.
                ret = (string)result.VectorValue[0] == "Yes";
            }
            return ret;
        }

        public static bool IsFaxPollingSupported(IDeviceController controller)
        {
            IEnumerable<string> boxes = null;
            RequestResult result = (RequestResult)controller.GetProperty(2104282);
            if (result.VectorValue != null && result.VectorValue.Count > 0)
            {
                // Entries are cast to string lazily, so a non-string entry throws
                // InvalidCastException only when Contains enumerates it.
                boxes = result.VectorValue.ToArray().Select(x => (string)x);
            }
            return boxes != null && boxes.Contains("FAX Polling Box");
        }
    }
}
