/*
 * Base class for validators that check values against parameter lists read from the device.
 * Initialize must run before IsValid: it stores the controllers and fills SupportedParameters
 * through the SNMP controller, with at most one entry per id in the property's
 * SupportedParametersIds. Setting DeviceController wraps it in a new BaseDevicePropertyGetter,
 * which subclasses use for device queries.
 */
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController.SoapDeviceController.TorlelinValueObjectValidators;
using OBROVIK.Utility.Common;
using Microsoft.Extensions.Logging;

namespace OBROVIK.AccessDevice.DeviceController.SupportedParametersValidators
{
    internal abstract class SupportedParametersBaseValidator : ISupportedParameteValidator
    {
        protected KmwsDeviceController.KmwsProperty KmwsProperty;
        protected SnmpDeviceController SnmpDeviceController;
        protected KmwsDeviceController SoapController;
        protected BaseDevicePropertyGetter DevicePropertyGetter;
        protected Dictionary<int, List<string>> SupportedParameters;

        /// <summary>
        /// The getter reads through DevicePropertyGetter, so reading it before any set throws
        /// NullReferenceException.
        /// </summary>
        public IDeviceController DeviceController
        {
            set
            {
                DevicePropertyGetter = new BaseDevicePropertyGetter(value);
            }

            get
            {
                return DevicePropertyGetter.DeviceController;
            }
        }

        public void Initialize(KmwsDeviceController.KmwsProperty kmwsProperty, SnmpDeviceController snmpDeviceController, KmwsDeviceController wsdlController)
        {
            SoapController = wsdlController;
            KmwsProperty = kmwsProperty;
            SnmpDeviceController = snmpDeviceController;
            // The dictionary is recreated on each call, so calling Initialize again discards
            // earlier entries.
            SupportedParameters = new Dictionary<int, List<string>>();
            if (kmwsProperty.SupportedParametersIds != null && kmwsProperty.SupportedParametersIds.Count > 0)
            {
                foreach (int item in kmwsProperty.SupportedParametersIds)
                {
                    // The cast assumes a RequestResult. Ids that return an error, or neither a
                    // vector nor a non-empty string, get no entry, so ContainsKey is false for
                    // them.
                    RequestResult wresult = (RequestResult)snmpDeviceController.GetProperty(item);
                    if (!wresult.isError())
                    {
                        // A vector value takes priority over the string value. Elements are stored
                        // as ToString text in their original order, which RangeValidator and
                        // LogicalPrinterValidator rely on to read min and max from indexes 0 and
                        // 1.
                        if (wresult.VectorValue != null)
                        {
                            List<string> strlist = new List<string>();
                            foreach (object obj in wresult.VectorValue)
                            {
                                strlist.Add(obj.ToString());
                            }
                            // Dictionary.Add throws if SupportedParametersIds repeats an id that
                            // already has an entry.
                            SupportedParameters.Add(item, strlist);
                        }
                        else if (!string.IsNullOrEmpty(wresult.StringValue))
                        {
                            List<string> tmp = new List<string>();
                            tmp.Add(wresult.StringValue);
                            SupportedParameters.Add(item, tmp);
                        }
                    }
                }
            }
        }

        public abstract bool IsValid(object value);
    }
}
