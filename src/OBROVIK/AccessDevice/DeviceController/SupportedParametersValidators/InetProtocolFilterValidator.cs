/*
 * Rejects IPv4Filter entries that enable a protocol the device does not list as supported. Each
 * subclass names the SupportedParameters key that holds the device's supported protocol names.
 * That list is read on first use and cached for the life of the instance. Values that are not an
 * IList pass.
 */
using System.Collections.Generic;
using System.Linq;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.Common;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace OBROVIK.AccessDevice.DeviceController.SupportedParametersValidators
{
    internal abstract class InetProtocolFilterValidator : SupportedParametersBaseValidator
    {
        /// <summary>
        /// These names must match the strings the device returns exactly, because List.Contains
        /// compares ordinally and case-sensitively.
        /// </summary>
        public const string LPD = "LPD";
        public const string FTP = "FTP";
        public const string IPP = "IPP";
        public const string HTTP = "HTTP";
        public const string SNMP = "SNMP";
        public const string RAW_PORT = "RAW_PORT";
        public const string IPPS = "IPPS";
        public const string HTTPS = "HTTPS";
        public const string ThinPrint = "ThinPrint";

        private List<string> _supportedIPFilters;

        protected abstract int SupportedIPFiltersPropertyId { get; }

        /// <summary>
        /// Uses the dictionary indexer, so a missing key throws KeyNotFoundException, and
        /// Initialize must fill SupportedParameters first. Once cached, later changes to
        /// SupportedParameters are not seen.
        /// </summary>
        protected List<string> SupportedIPFilters
        {
            get
            {
                if (_supportedIPFilters == null)
                {
                    _supportedIPFilters = SupportedParameters[SupportedIPFiltersPropertyId];
                }
                return _supportedIPFilters;
            }
        }

        public override bool IsValid(object value)
        {
            bool isValid = true;

            var valueCollection = value as System.Collections.IList;
            if (valueCollection != null)
            {
                // Each support flag is looked up once, before the loop, rather than once per item.
                var isLPDSupported = SupportedIPFilters.Contains(LPD);
                var isFTPSupported = SupportedIPFilters.Contains(FTP);
                var isIPPSupported = SupportedIPFilters.Contains(IPP);
                var isIPPSsupported = SupportedIPFilters.Contains(IPPS);
                var isHTTPSupported = SupportedIPFilters.Contains(HTTP);
                var isHTTPSsupported = SupportedIPFilters.Contains(HTTPS);
                var isSNMPSupported = SupportedIPFilters.Contains(SNMP);
                var isRAW_PORTsupported = SupportedIPFilters.Contains(RAW_PORT);
                var isThinPrintSupported = SupportedIPFilters.Contains(ThinPrint);

                // foreach casts each element to IPv4Filter and throws on any other type. The first
                // item that enables an unsupported protocol stops the scan with false. For
                // example, if only HTTP and SNMP are supported, an item with FTP set fails.
                foreach (IPv4Filter item in valueCollection)
                {
                    if ((item.LPD && !isLPDSupported) || (item.FTP && !isFTPSupported) || (item.IPP && !isIPPSupported) ||
                        (item.IPPS && !isIPPSsupported) || (item.HTTP && !isHTTPSupported) || (item.HTTPS && !isHTTPSsupported) ||
                        (item.SNMP && !isSNMPSupported) || (item.RAW_PORT && !isRAW_PORTsupported) || (item.THINPRINT && !isThinPrintSupported))
                    {
                        isValid = false;
                        break;
                    }
                }
            }

            return isValid;
        }
    }
}
