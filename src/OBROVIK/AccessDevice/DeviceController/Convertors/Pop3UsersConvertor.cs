/*
 * Converts POP3 user settings between device POP3_USER_ENTRY arrays and POP3User UI objects by
 * reflection. Each snake_case device property is paired with a UI property through
 * ConvertToVOName, e.g. port_number with PortNumber. A value that has a matching "Specified" flag
 * is copied only when that flag is set, and a null UI value stands for "not specified". String
 * values are copied directly. Null entries stay null in both directions, so list positions are
 * preserved.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Collections;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.AccessDevice.DeviceController.Types;
using System.Collections.Generic;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
	/// <summary>
	/// Converter object used to convert between VO/UI for Pop3Users
	/// </summary>
	internal class Pop3UsersConvertor : IPropertyConvertor
	{
		private static readonly ILogger<Pop3UsersConvertor> logger = Logger.Create<Pop3UsersConvertor>();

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
			// Only a POP3_USER_ENTRY array is accepted; a list or a null gives null.
			if (!(value is POP3_USER_ENTRY[]))
			{
				return null;
			}

			List<POP3User> returnValues = new List<POP3User>();

			 PropertyInfo[] uiPropertiesList;
			 PropertyInfo voproperty;
			 PropertyInfo uiproperty;

			foreach (POP3_USER_ENTRY entry in (POP3_USER_ENTRY[])value)
			{
				if (entry == null)
				{
					returnValues.Add((POP3User)null);
				}
				else
				{
					POP3User pOP3 = new POP3User();
					// The loop visits every public property of the entry, including the
					// "...Specified" flags.
					uiPropertiesList = entry.GetType().GetTypeInfo().GetProperties();

					foreach (PropertyInfo uiPropertyListTemp in uiPropertiesList)
					{
						// VO
						var name = uiPropertyListTemp.Name;
						// For a flag such as port_numberSpecified this yields port_number, the
						// value property. For a value property the name is unchanged.
						var tempName = name.Replace("Specified", "");
						var tempDeclaringType = uiPropertyListTemp.DeclaringType.GetTypeInfo();
						voproperty = tempDeclaringType.GetProperty(tempName);

						//UI
						uiproperty = pOP3.GetType().GetTypeInfo().GetProperty(ConvertToVOName(tempName));

						// Properties with no UI counterpart are skipped. A non-string value
						// property such as port_number matches neither branch below on its own
						// turn. It is copied only when its Specified flag is visited.
						if (uiproperty != null && voproperty != null)
						{
							// If Type name match with Specified string. 
							if (uiPropertyListTemp.PropertyType == typeof(bool) && uiPropertyListTemp.Name.EndsWith("Specified")) 
							{
								object temp = null;
								if (voproperty.PropertyType == typeof(ON_OFF_TYPE))
								{
									// ON_OFF_TYPE values reach the UI as their member name, e.g.
									// "ON", and Ui2Vo parses that name back.
									temp = voproperty.GetValue(entry, null).ToString();
								}
								else if (voproperty.PropertyType == typeof(SSL_ENCRYPTION_TYPE))
								{
									temp = voproperty.GetValue(entry, null);
									if (temp != null)
									{
										// Maps SSL_ENCRYPTION_TYPE to the UI labels "Off",
										// "SSL/TLS" and "STARTTLS". Any other member stays as the
										// enum value.
										switch ((SSL_ENCRYPTION_TYPE)Enum.Parse(typeof(SSL_ENCRYPTION_TYPE), temp.ToString()))
										{
											case SSL_ENCRYPTION_TYPE.OFF: temp = "Off"; break;
											case SSL_ENCRYPTION_TYPE.OVER_SSL: temp = "SSL/TLS"; break;
											case SSL_ENCRYPTION_TYPE.TLS: temp = "STARTTLS"; break;
										}
									}
								}
								else if (voproperty.PropertyType == typeof(System.Int32))
								{
									temp = Convert.ToInt32(voproperty.GetValue(entry, null));
								}

								// When the flag is false the UI property is set to null, which
								// Ui2Vo later reads as unspecified.
								uiproperty.SetValue(pOP3, ((Boolean)uiPropertyListTemp.GetValue(entry, null)) ? temp : null, null);
							}
							else if (uiPropertyListTemp.PropertyType == typeof(string))
							{
								uiproperty.SetValue(pOP3, voproperty.GetValue(entry, null), null);
							}
						}
					}
					returnValues.Add(pOP3);
				}
			}
			return returnValues;
		}

		/// <summary>
		/// Converts the first letter to Uppercase
		/// </summary>
		private string ConvertToVOName(string value)
		{
			string temp = null;
			if (value != null)
			{
				var subStringArray = value.Split('_');
				for (int count = 0; count < subStringArray.Length; count++)
				{
					// Each underscore-separated part gets its first letter upper-cased, so
					// "delete_email_after_retrieval" becomes "DeleteEmailAfterRetrieval". temp
					// starts as null, which string concatenation treats as empty.
					temp += subStringArray[count].Substring(0, 1).ToUpper() + subStringArray[count].Substring(1);
				}
			}
			return temp;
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
				var ui = value as IEnumerable;
				if (ui == null) { return null; }

				List<POP3_USER_ENTRY> POP3UserList = new List<POP3_USER_ENTRY>();
				foreach (POP3User entry in ui)
				{
					if (entry == null)
					{
						POP3UserList.Add((POP3_USER_ENTRY)null);
					}
					else
					{
						POP3_USER_ENTRY voT = new POP3_USER_ENTRY();
						
						// The flags are set from UI nullness before the reflection loop because
						// the loop reads them to decide which values to copy. If these lines moved
						// after the loop, only strings would be copied.
						voT.apop_modeSpecified = (entry.ApopMode != null);
						voT.cover_page_modeSpecified = (entry.CoverPageMode != null);
						voT.enable_modeSpecified = (entry.EnableMode != null);
						voT.delete_email_after_retrievalSpecified = (entry.DeleteEmailAfterRetrieval != null);
						voT.port_numberSpecified = (entry.PortNumber != null);
						voT.timeoutSpecified = (entry.Timeout != null);
						voT.email_size_limitSpecified = (entry.EmailSizeLimit != null);
						voT.pops_protocol_modeSpecified = (entry.PopsProtocolMode != null);

						PropertyInfo[] voPropertiesList  = voT.GetType().GetTypeInfo().GetProperties();
						foreach (PropertyInfo voPropertyListTemp in voPropertiesList)
						{
							// VO
							var name = voPropertyListTemp.Name;
							var tempName = name.Replace("Specified", "");
							var tempDeclaringType = voPropertyListTemp.DeclaringType.GetTypeInfo();
							var voproperty = tempDeclaringType.GetProperty(tempName);

							//UI
							var uiproperty = entry.GetType().GetTypeInfo().GetProperty(ConvertToVOName(tempName));

							if (voproperty != null && uiproperty != null)
							{
								if (voPropertyListTemp.PropertyType == typeof(bool))
								{
									// Only flagged values are copied, so a null UI value leaves
									// the device field at its default.
									if ((bool)voPropertyListTemp.GetValue(voT, null))
									{
										var temp = uiproperty.GetValue(entry, null);
										if (voproperty.PropertyType == typeof(ON_OFF_TYPE))
										{
											// Parses the UI text as an ON_OFF_TYPE member name, in
											// the form Vo2Ui produces.
											voproperty.SetValue(voT, (ON_OFF_TYPE)Enum.Parse(typeof(ON_OFF_TYPE), temp.ToString()), null);
										}
										else if (voproperty.PropertyType == typeof(SSL_ENCRYPTION_TYPE))
										{
											string tempStr = temp as string;
											// Unrecognized or null text falls back to OFF instead
											// of failing.
											SSL_ENCRYPTION_TYPE tempEnum = SSL_ENCRYPTION_TYPE.OFF;
											switch (tempStr)
											{
												case "Off": tempEnum = SSL_ENCRYPTION_TYPE.OFF; break;
												case "SSL/TLS": tempEnum = SSL_ENCRYPTION_TYPE.OVER_SSL; break;
												case "STARTTLS": tempEnum = SSL_ENCRYPTION_TYPE.TLS; break;
											}
											voproperty.SetValue(voT, tempEnum, null);
										}
										else if (voproperty.PropertyType == typeof(System.Int32)) 
										{
											// The UI value is set as is, so it must already be an
											// int.
											voproperty.SetValue(voT, temp, null);
										}
									}
								}
								else if (voPropertyListTemp.PropertyType == typeof(string))
								{
									voproperty.SetValue(voT, uiproperty.GetValue(entry, null), null);
								}
							}
						}
						POP3UserList.Add(voT);
					}
				}
				return POP3UserList.ToArray();
			}
			catch (Exception ex)
			{
				// Any failure, such as unparsable ON_OFF text, discards the whole list and returns
				// null.
				logger.LogError("Ui2Vo(): Exception while converting POP3USER Filer from UI to VO:", ex);
				return null;
			}
		}
	}
}
