/*
 * Rejects IPSec rules that set any of the listed IKE phase 1 or phase 2 options when the supported
 * parameters lack key 0x20285D. If that key is present, or the value is not an IList, every rule
 * passes. foreach casts each element to IPSecRule.
 */
using System.Collections;
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.Common;

namespace OBROVIK.AccessDevice.DeviceController.SupportedParametersValidators
{
    internal class IPSecRuleValidator : SupportedParametersBaseValidator
    {
        public override bool IsValid(object value)
        {
            var valueCollection = value as IList;
            if (valueCollection == null)
            {
                return true;
            }

            bool isValid = true;

            // Only the key's presence matters; the strings stored under it are never read.
            bool isEncrSuported = SupportedParameters.ContainsKey(0x20285D);
            foreach (IPSecRule item in valueCollection)
            {
                // &= keeps visiting the remaining rules, but the result can only move from true to
                // false. A rule passes only if every listed nullable option has no value.
                if (!isEncrSuported)
                {
                    isValid &= !item.IkePhase1.AES_CBC_192.HasValue && !item.IkePhase1.AES_CBC_256.HasValue;
                    isValid &= !item.IkePhase1.SHA256.HasValue && !item.IkePhase1.SHA384.HasValue && !item.IkePhase1.SHA512.HasValue && !item.IkePhase1.AES_XCBC.HasValue;

                    isValid &= !item.IkePhase2.AES_CBC_192.HasValue && !item.IkePhase2.AES_CBC_256.HasValue && !item.IkePhase2.AES_GCM_128.HasValue && !item.IkePhase2.AES_GCM_192.HasValue && !item.IkePhase2.AES_GCM_256.HasValue && !item.IkePhase2.AES_CTR.HasValue;
                    isValid &= !item.IkePhase2.SHA256.HasValue && !item.IkePhase2.SHA384.HasValue && !item.IkePhase2.SHA512.HasValue && !item.IkePhase2.AES_XCBC.HasValue && !item.IkePhase2.AES_GCM_128.HasValue && !item.IkePhase2.AES_GCM_192.HasValue && !item.IkePhase2.AES_GCM_256.HasValue && !item.IkePhase2.AES_GMAC_128.HasValue && !item.IkePhase2.AES_GMAC_192.HasValue && !item.IkePhase2.AES_GMAC_256.HasValue;
                }
            }

            return isValid;
        }
    }
}
