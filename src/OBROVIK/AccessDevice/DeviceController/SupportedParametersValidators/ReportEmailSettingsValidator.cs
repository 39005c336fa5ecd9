/*
 * Removes unsupported event report options from ReportEmailSetting items instead of rejecting
 * them. For each mapper in PropertyMapper.EVENT_REPORT_ITEM_PROPERTIES, an option that is set is
 * cleared to null if its supported-parameter id is absent from SupportedParameters. The value
 * passed in is therefore changed in place.
 */
using System.Collections;
using OBROVIK.AccessDevice.DeviceController.Types;
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController.Convertors;
using OBROVIK.Utility.Common;

namespace OBROVIK.AccessDevice.DeviceController.SupportedParametersValidators
{
    internal class ReportEmailSettingsValidator : SupportedParametersBaseValidator
    {        
        public override bool IsValid(object value)
        {
            bool isValid = true;
            var valueCollection = value as IList;

            if (valueCollection != null)
            {
                // Validate always returns true, so every item is visited and any IList yields
                // true. An element that is not a ReportEmailSetting makes the cast throw.
                foreach (ReportEmailSetting item in valueCollection)
                {
                    isValid &= Validate(item);
                    if (!isValid)
                    {
                        break;
                    }
                }
            }

            return isValid;
        }

        private bool Validate(ReportEmailSetting reportEmailSettings)
        {
            bool isValid = true;

            foreach (var propertymMapper in PropertyMapper.EVENT_REPORT_ITEM_PROPERTIES)
            {
                var isPropSet = propertymMapper.UIValueGetter.Invoke(reportEmailSettings.EventReportItems);
                // Options that are already unset are left as they are; only set options can be
                // cleared.
                if (isPropSet.HasValue)
                {
                    var id = SupportedParameters.ContainsKey(propertymMapper.SupportedParametersPropertyId);
                    if (!id)
                    {
                        propertymMapper.UIValueSetter.Invoke(reportEmailSettings.EventReportItems, null);
                    }
                }
            }


            return isValid;
        }
    }
}
