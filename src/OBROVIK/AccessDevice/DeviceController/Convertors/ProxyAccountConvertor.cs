/*
 * Converts proxy accounts between device PROXY_ACCOUNT_ENTRY arrays and ProxyAccount UI objects,
 * limited to the GOOGLE_CLOUD_PRINT service. Vo2Ui copies the service type, user name and
 * password, then keeps only accounts of that service. Ui2Vo stamps every account with that
 * service. Null entries are carried through as null in both directions.
 */
using System;
using System.Xml;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.AccessDevice.DeviceController.Types;
using System.Collections;
using System.Collections.Generic;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Converter object used to convert between VO/UI for ProxyAccounts
    /// </summary>
    internal class ProxyAccountConvertor : IPropertyConvertor
    {
		/// <summary>
		/// Initialize the converter
		/// </summary>
		/// <param name="convertorData">unused</param>
        public void Initialize(System.Collections.Generic.List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
        }

		/// <summary>
		/// Converts from VO to UI
		/// </summary>
		/// <param name="value">VO object</param>
		/// <returns>UI object</returns>
		public object Vo2Ui(object value)
		{
			// Input must be a PROXY_ACCOUNT_ENTRY array; anything else, including null, yields
			// null.
			if (!(value is PROXY_ACCOUNT_ENTRY[]))
			{
				return null;
			}

			List<ProxyAccount> returnValues = new List<ProxyAccount>();

			ProxyAccount uiValue = null;
			foreach (PROXY_ACCOUNT_ENTRY entry in (PROXY_ACCOUNT_ENTRY[])value)
			{
				if (entry == null)
				{
					returnValues.Add((ProxyAccount)null);
				}
				else
				{
					uiValue = new ProxyAccount();
					// The enum is stored as its member name, and the filter below compares against
					// that same text.
					uiValue.ServiceType = entry.service_type.ToString();

					if (entry.user_name != null)
					{
						if (entry.user_name.Equals(string.Empty))
						{
							uiValue.UserName = string.Empty;
						}
						else
						{
							uiValue.UserName = entry.user_name;
						}
					}
					else
					{
						uiValue.UserName = null;
					}

					// A null device password leaves Password unassigned on the new ProxyAccount.
					if (entry.password != null)
					{
						if (entry.password != null)
						{
							if (entry.password.Equals(string.Empty))
							{
								uiValue.Password = string.Empty;
							}
							else
							{
								uiValue.Password = entry.password;
							}
						}
						else
						{
							uiValue.Password = null;
						}
                    }

                    // Entries for any other service are dropped, so the output can be shorter than
                    // the input. Null entries are still kept.
                    if (uiValue.ServiceType.Equals(SERVICE_TYPE.GOOGLE_CLOUD_PRINT.ToString()))
                    {
                        returnValues.Add(uiValue);
                    }
				}
			}
			return returnValues.ToArray();
		}

		/// <summary>
		/// Converts from UI to VO
		/// </summary>
		/// <param name="value">UI object</param>
		/// <returns>VO object</returns>
		public object Ui2Vo(object value)
		{
            try
            {
                if (!(value is IEnumerable))
                {
                    return null;
                }
                List<PROXY_ACCOUNT_ENTRY> voValues = new List<PROXY_ACCOUNT_ENTRY>();

                PROXY_ACCOUNT_ENTRY vovalue = null;
                // Each element is cast to ProxyAccount. An element of another type throws, and the
                // catch returns null for the whole list.
                foreach (ProxyAccount entry in (IEnumerable)value)
                {
                    if (entry == null)
                    {
                        voValues.Add((PROXY_ACCOUNT_ENTRY)null);
                    }
                    else
                    {
                        vovalue = new PROXY_ACCOUNT_ENTRY();
                        // Every non-null account is sent as GOOGLE_CLOUD_PRINT with its specified
                        // flag set, whatever the UI ServiceType says.
                        vovalue.service_type = SERVICE_TYPE.GOOGLE_CLOUD_PRINT;
                        vovalue.service_typeSpecified = true;
                        // A null UI field leaves the matching device field at its default.
                        if (entry.UserName != null)
                        {
                            vovalue.user_name = vovalue.user_name = entry.UserName;
                        }

                        if (entry.Password != null)
                        {
                            vovalue.password = vovalue.password = entry.Password;
                        }
                        voValues.Add(vovalue);
                    }
                }
                return voValues.ToArray();
            }
            catch
            {
                // Any exception is swallowed and reported as a null result.
                return null;
            }
		}
	}
}
