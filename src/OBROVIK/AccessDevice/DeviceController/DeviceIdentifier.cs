namespace OBROVIK.AccessDevice.DeviceController
{
    using System.Collections;
    using System;
    using System.Threading;
    using OBROVIK.Utility.DomainModel.Device;
    using OBROVIK.Utility.Common.Log;
    using Microsoft.Extensions.Logging;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

    /// <summary>
    /// Identifies whether the device specified by the supplied adaptor params is the same as the one being controlled
    /// by the given device controller		 
    /// Created the sake of re-sync, if the adaptorparams of two different devices are mixed.
    /// </summary>
    public class DeviceIdentifier
    {        
        private const string JALROVIK_BRANDNAME = "JALROVIK";
        private const string JALROVIK_CONTROLLER = "JALROVIK";
        private const string GENERIC_CONTROLLER = "GENERIC";               

        private const int GET_PROPERTY_RETRIES = 2;
        private const int GET_PROPERTY_INTERVAL = 100;

        private static readonly ILogger<DeviceIdentifier> logger = Logger.Create<DeviceIdentifier>();

		/// <summary>
		/// Identify whether the two devices are the same devices, by their serial numbers and mac addresses.
		/// </summary>
		/// <param name="deviceAdaptorParams">Device adaptors param to derive adaptors param from.</param>		
		/// <returns>true if the two device controllers are the same, false otherwise.</returns>
		public static bool IsSameDevice(DeviceAdaptorParams deviceAdaptorParams)
		{
			// Device identification params passed in
			string adaptorIpAddress = deviceAdaptorParams.IpAddress;
			// deviceAdaptorParams is read outside the try, so a null value throws instead of
			// returning false.
			string adaptorSerialNumber = deviceAdaptorParams.SerialNumber;
			string adaptorMacAddress = deviceAdaptorParams.MacAddress;
			string adaptorModelName = deviceAdaptorParams.ModelName;
			string adaptorBaseModelName = deviceAdaptorParams.BaseModelName;            
			bool isJalrovik = IsJalrovik(deviceAdaptorParams.BrandName);
			try
			{
				AdaptorParams tempAP = new AdaptorParams(deviceAdaptorParams);

               
				// Only the brand picks the controller; the model names appear only in log lines.
				string modelFamilyName = isJalrovik ? JALROVIK_CONTROLLER : GENERIC_CONTROLLER;
				IDeviceController deviceController = DeviceController.GetController(modelFamilyName, tempAP);
				
                Hashtable which = new Hashtable();
                // Floors of 3 retries and a 15000 timeout apply. A configured Retry of 1 becomes
                // 3, and a configured Timeout of 30000 stays 30000.
                which.Add("snmp-retry", Math.Max(3, tempAP.AdaptorSnmpParams.Retry));
				which.Add("snmp-timeout", Math.Max(15000,tempAP.AdaptorSnmpParams.Timeout));
			
				// Retrieve device serial number
				string reportedSerialNumber = GetStringProperty(deviceController, DeviceProperty.SERIAL_NUMBER, which, GET_PROPERTY_RETRIES, GET_PROPERTY_INTERVAL);
				if (! string.IsNullOrWhiteSpace(reportedSerialNumber))
				{
					// The reported serial is trimmed and compared ignoring case. The stored serial
					// is compared as given, so spaces in it cause a mismatch.
					if (! string.Equals(reportedSerialNumber.Trim(), adaptorSerialNumber, StringComparison.OrdinalIgnoreCase))
					{
						logger.LogError(string.Format("IsSameDevice [{0}|{1}|{2}|{3}|{4}] Another device was identified - SN: {5}", adaptorIpAddress, adaptorSerialNumber, adaptorMacAddress, adaptorModelName, adaptorBaseModelName, reportedSerialNumber));
						return false;
					}
				}
				else
				{
                    // Jalrovik devices get no MAC fallback.
                    if (isJalrovik)
                    {
                        logger.LogError(string.Format("IsSameDevice [{0}|{1}|{2}|{3}|{4}] Jalrovik devices must always return a serial number.", adaptorIpAddress, adaptorSerialNumber, adaptorMacAddress, adaptorModelName, adaptorBaseModelName));
                        return false;
                    }
					else if (!string.IsNullOrWhiteSpace(adaptorMacAddress)) // Compare device mac address, if we have one in the adaptor parameters
					{
						// A MAC that cannot be read becomes empty, so it never matches the
						// non-empty stored MAC.
						string mac = GetStringProperty(deviceController, DeviceProperty.MFP_PRIMARY_MAC_ADDRESS, which, GET_PROPERTY_RETRIES, GET_PROPERTY_INTERVAL) ?? string.Empty;
						if (!string.Equals(mac.Trim(), adaptorMacAddress, StringComparison.OrdinalIgnoreCase))
						{
							logger.LogError(string.Format("IsSameDevice [{0}|{1}|{2}|{3}|{4}] Another device was identified - MAC: {5}", adaptorIpAddress, adaptorSerialNumber, adaptorMacAddress, adaptorModelName, adaptorBaseModelName, mac));
							return false;
						}
					}
					else // We have noting to tell us that the device is the same one (No serial/mac info could be obtained)
					{
						logger.LogError(string.Format("IsSameDevice [{0}|{1}|{2}|{3}|{4}] Obtained an empty serial number for the device with an empty MAC address.", adaptorIpAddress, adaptorSerialNumber, adaptorMacAddress, adaptorModelName, adaptorBaseModelName));
						return false;
					}
				}
			}
			catch (Exception ex)
			{
				//Techically we could not reach the device, we do not have enough information
				//to resync the logical name with a physical device.
				logger.LogError(string.Format("IsSameDevice [{0}|{1}|{2}|{3}|{4}] exception occured. Exception: {5}", adaptorIpAddress, adaptorSerialNumber, adaptorMacAddress, adaptorModelName, adaptorBaseModelName, ex));
				// Any exception, an unreachable device included, counts as not the same device.
				return false;
			}

			// Reached only after a serial match, or for a non-Jalrovik device with no serial and a
			// matching MAC.
			return true;
		}


		/// <summary>
		/// Tries up to retries times, at least once, and sleeps sleepTime ms after every failed
		/// try, the last one included. With 2 and 100 that adds 200 ms of waiting. Error results,
		/// empty strings and replies that are not RequestResult count as failures. Exceptions from
		/// GetProperty are not retried and propagate.
		/// </summary>
		private static string GetStringProperty(IDeviceController dc, int propID, Hashtable additionalParams, int retries, int sleepTime)
		{
			if (retries <= 0) //Failsafe
			{
				retries = 1;
			}

			for (int i = 0; i < retries; i++)
			{
				RequestResult result = dc.GetProperty(propID, additionalParams) as RequestResult;
				{
				    if (result != null && !result.isError() && !string.IsNullOrEmpty(result.StringValue))
					    return result.StringValue;	
				}
				Thread.Sleep(sleepTime);
			}
			return null;
		}
	
		/// <summary>
		/// Determines whether the brand name indicates a jalrovik device.
		/// </summary>
		/// <param name="brandName">The brand name.</param>
		/// <returns>
		///   <c>true</c> if the specified brand name is jalrovik; otherwise, <c>false</c>.
		/// </returns>
        public static bool IsJalrovik(string brandName)
		{
			// The match ignores case through ToUpper, but surrounding spaces make it fail.
			return !string.IsNullOrWhiteSpace(brandName) && brandName.ToUpper().Equals(JALROVIK_BRANDNAME);
		}
    }
}
