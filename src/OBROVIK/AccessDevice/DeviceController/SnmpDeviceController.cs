namespace OBROVIK.AccessDevice.DeviceController
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
    using OBROVIK.Utility.Common.Log;
    using OBROVIK.Utility.DomainModel.Device.Enums;
    using Microsoft.Extensions.Logging;

    /// <summary>
    /// Device controller that answers a property through the operator the model tables name for it
    /// (def/common/Operator.xml), run over the adaptors the operator asks for (SNMP, TCP, FTP).
    /// </summary>
    public class SnmpDeviceController : IMultiSetStatefulDeviceController
    {
        private static readonly ILogger<SnmpDeviceController> logger = Logger.Create<SnmpDeviceController>();

        private const string HR_DEVICE_STATUS_OID = "1.3.6.1.2.1.25.3.2.1.5.1";
        private const string HR_PRINTER_STATUS_OID = "1.3.6.1.2.1.25.3.5.1.1.1";
        private const string HR_PRINTER_ERROR_STATE_OID = "1.3.6.1.2.1.25.3.5.1.2.1";

        private readonly string _modelName;
        private readonly AdaptorParams _allParams;

        /// <summary>
        /// Gets the controller.
        /// </summary>
        /// <param name="modelName">Name of the model.</param>
        /// <param name="adaptorParams">The adaptor parameters; null for a controller that answers from the model tables only.</param>
        /// <returns>The SNMP device controller.</returns>
        public static SnmpDeviceController GetController(string modelName, AdaptorParams adaptorParams)
        {
            return new SnmpDeviceController(modelName, adaptorParams);
        }

        private SnmpDeviceController(string modelName, AdaptorParams adaptorParams)
        {
            _modelName = modelName;
            _allParams = adaptorParams;
        }

        public string DeviceID { get; set; }

        public bool MultiSetMode { get; set; }

        public string ModelName
        {
            get { return _modelName; }
        }

        public AdaptorParams AllParams
        {
            get { return _allParams; }
        }

        public string IpAddress
        {
            get { return _allParams?.AdaptorSnmpParams?.Address; }
        }

        public object GetProperty(int propID)
        {
            return GetProperty(propID, null);
        }

        public object GetProperty(int propID, Hashtable additionalParams)
        {
            // The device status (DeviceValue 5001) by its name, as the local device agent answers it.
            if (propID == 5001)
            {
                // Answered from the three Host Resources values, without an operator from the
                // model tables.
                return new RequestResult(DeviceStatuses.Map(GetDeviceStatus()));
            }
            return Run(propID, additionalParams, (op, idparam) => op.GetProperty(idparam));
        }

        public object SetProperty(int propID, object val)
        {
            return SetProperty(propID, val, null);
        }

        public object SetProperty(int propID, object val, Hashtable additionalParams)
        {
            return Run(propID, additionalParams, (op, idparam) => op.SetProperty(idparam, val));
        }

        public List<object> SetProperties(Dictionary<int, object> props)
        {
            return SetProperties(props, null);
        }

        public List<object> SetProperties(Dictionary<int, object> props, Dictionary<int, Hashtable> additionalParams)
        {
            List<object> results = new List<object>();
            // Each property is sent on its own, in the dictionary's order, and one failure does
            // not stop the rest.
            foreach (KeyValuePair<int, object> prop in props)
            {
                Hashtable param = null;
                if (additionalParams != null)
                {
                    additionalParams.TryGetValue(prop.Key, out param);
                }
                // One result a property, as the KMWS controller answers a batch: its id, success and error text.
                string reason = DeviceController.GetErrorString(SetProperty(prop.Key, prop.Value, param));
                // Result is true only when no error text was found for the answer.
                results.Add(new ResultEventArgs { DeviceID = DeviceID, ProperyID = prop.Key, Reason = reason, Result = reason == null });
            }
            return results;
        }

        /// <summary>
        /// Nothing is cached: every property is read from the device.
        /// </summary>
        public void ClearCache()
        {
        }

        /// <summary>
        /// Any request wakes the network interface of a sleeping device.
        /// </summary>
        public void WakeUp()
        {
            SnmpData answer = SendGet(new[] { HR_DEVICE_STATUS_OID });
            // Only missing SNMP parameters or a connection problem count as no answer; any other
            // reply, even an error, means the device responded.
            if (answer == null || answer.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new DeviceControllerCannotWakeUpException("No answer from " + IpAddress);
            }
        }

        /// <summary>
        /// Reads hrDeviceStatus, hrPrinterStatus and hrPrinterDetectedErrorState (RFC 3805) and
        /// reports the most severe condition.
        /// </summary>
        public DeviceStatus GetDeviceStatus()
        {
            SnmpData answer = SendGet(new[] { HR_DEVICE_STATUS_OID, HR_PRINTER_STATUS_OID, HR_PRINTER_ERROR_STATE_OID });
            // Null also means that no SNMP parameters are configured.
            if (answer == null || answer.OpStatus == OperationStatus.ConnectionProblem || answer.OpStatus == OperationStatus.BadProtocol)
            {
                return DeviceStatus.NotConnected;
            }
            // All three values are needed; a partial or failed answer reports NeedsAttention
            // rather than a guess.
            if (answer.ErrorStatus != 0 || answer.Length < 3)
            {
                return DeviceStatus.NeedsAttention;
            }

            long deviceStatus = answer.ToValue(0).Num;
            long printerStatus = answer.ToValue(1).Num;
            byte[] errorBits = answer.ToValue(2).Octet ?? new byte[0];
            // The error state is a bit string whose first flag is the high bit of the first octet;
            // only that octet and one bit of the second are read.
            int errors = errorBits.Length > 0 ? errorBits[0] : 0;
            bool serviceRequested = errorBits.Length > 1 && (errorBits[1] & 0x20) != 0;

            // Checked from most to least severe, and the first match wins: a jam together with low
            // toner reports PaperJam.
            if ((errors & 0x04) != 0) return DeviceStatus.PaperJam;
            if ((errors & 0x08) != 0) return DeviceStatus.CoverOpen;
            if ((errors & 0x10) != 0) return DeviceStatus.AddToner;
            if ((errors & 0x40) != 0) return DeviceStatus.AddPaper;
            if ((errors & 0x01) != 0 || serviceRequested) return DeviceStatus.CallForService;
            if ((errors & 0x02) != 0) return DeviceStatus.Offline;
            if (deviceStatus == 5) return DeviceStatus.NeedsAttention;
            if ((errors & 0x20) != 0) return DeviceStatus.LowToner;
            if ((errors & 0x80) != 0) return DeviceStatus.LowPaper;
            // Printer status decides only when none of the eight flags of the first octet is set
            // and the device status is not 5.
            if (printerStatus == 4) return DeviceStatus.Printing;
            if (printerStatus == 5) return DeviceStatus.Configuring;
            if (printerStatus == 1) return DeviceStatus.Offline;
            return DeviceStatus.Ready;
        }

        private SnmpData SendGet(string[] oids)
        {
            if (_allParams == null || _allParams.AdaptorSnmpParams == null)
            {
                return null;
            }
            ISnmpAdaptor adaptor = AdaptorFactory.Instance.GetSnmpAdaptor();
            try
            {
                // One adaptor per call, closed in the finally block even when the get throws.
                return adaptor.SendGet(new SnmpTarget(_allParams.AdaptorSnmpParams.ToHashtable()), oids);
            }
            finally
            {
                adaptor.Close();
            }
        }

        /// <summary>
        /// Builds the operator of the property, hands it the adaptors and targets it asks for and
        /// runs the request.
        /// </summary>
        private object Run(int propID, Hashtable additionalParams, Func<Operator, object, RequestResult> request)
        {
            ModelHandler mh = ModelHandler.getModelHandler();
            string operatorName = mh.getOperatorName(propID);
            // Type.GetType finds a type outside this assembly only by an assembly-qualified name;
            // an unresolved name is reported as not supported.
            Type operatorType = operatorName == null ? null : Type.GetType(operatorName);
            if (operatorType == null)
            {
                logger.LogDebug("Property {0}: no operator for model {1}", propID, _modelName);
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            }

            // A new operator for every request, so no state carries over from one property to the
            // next.
            Operator op = (Operator)Activator.CreateInstance(operatorType);
            op.SetPropertyID(propID);
            int status = op.init(_modelName, propID);
            if (status != Operator_Fields.OP_NO_ERROR)
            {
                return new ErrorResult(status);
            }

            List<Adaptor> adaptors = new List<Adaptor>();
            try
            {
                foreach (string adaptorType in op.GetAdaptorType())
                {
                    // Checked per adaptor, so an operator that asks for no adaptor still runs
                    // without parameters.
                    if (_allParams == null)
                    {
                        return new ErrorResult(Operator_Fields.OP_NOT_INITIALIZED);
                    }
                    Adaptor adaptor = AdaptorFactory.Instance.GetAdaptor(adaptorType);
                    // Added to the list before anything else can throw, so the finally block
                    // closes every adaptor that was opened, even on an early return.
                    adaptors.Add(adaptor);
                    op.SetAdaptor(adaptor);
                    // Every target is built from the whole parameter table, whatever its adaptor
                    // type.
                    op.SetTarget(AdaptorFactory.Instance.GetTarget(adaptorType, _allParams.ToHashtable(new Hashtable())));
                }

                RequestResult result = request(op, additionalParams);
                if (result == null)
                {
                    // An operator returns null when it is not valid; the caller gets an error
                    // object instead.
                    return new ErrorResult(Operator_Fields.OP_NOT_INITIALIZED);
                }
                return result;
            }
            finally
            {
                foreach (Adaptor adaptor in adaptors)
                {
                    adaptor.Close();
                }
            }
        }
    }
}
