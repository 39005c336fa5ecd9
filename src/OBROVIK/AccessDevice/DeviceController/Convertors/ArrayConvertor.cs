namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
	using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Xml;

	using Extensions;
	using OBROVIK.Utility.Common.Log;

	using Microsoft.Extensions.Logging;


	/// <summary>
	/// Converter. Converter parameters are read from SMS property description. The function reads <convertor-data/> tags as an array of SMS properties that need to be converted.
	/// In addition, an additional converter may be applied to the array itself.
	/// <para>
	/// Converts a set of simple properties to the value of an array of structures and additional related properties.
	/// Can convert a simple value to an array and back.
	/// </para>
	/// <example>
	/// Converts a set of AuthInfo simple properties and an <see cref="AuthInfoConvertor" /> convertor for them into an array of AUTH_INFO structures.
	/// <code>
	/// &lt;property 
	///    name="auth_info"
	///    type="OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.GenericTypes.AUTH_INFO"
	///    device_type="array/flag-list"
	///    getter_id="1073939245"
	///    setter_id="1073939264"
	///    convertor="ArrayConvertor">
	///        &lt;convertor-data>
	///          &lt;convertor-data property="login_text"/>
	///          &lt;convertor-data property="source_folder_password" convertor="AuthInfoConvertor"/>
	///          &lt;convertor-data property="server_authority_folder_protocol_authentication_machine_name"/>
	///          &lt;convertor-data property="auth_type_kerberos_user_default_realm_dns" convertor="AuthInfoConvertor"/>
	///          &lt;convertor-data property="ntlm_auth_secure" convertor="AuthInfoConvertor"/>
	///          &lt;convertor-data property="auth_type_kerberos_user_default_realm_dns"/>
	///        &lt;/convertor-data>
	///    &lt;/property>
	/// </code>
	/// </example>
	/// </summary>
	/// <remarks>Related parameter name of convertor: convertor: "ArrayConvertor"</remarks>
	internal class ArrayConvertor : IPropertyConvertor
	{
		private const string SPECIFIED = "Specified";

		private static readonly ILogger<ArrayConvertor> logger = Logger.Create<ArrayConvertor>();

		/// <summary>
		/// Property names in the order they are listed. This order sets the positions in the array
		/// that is produced and the array that is read back.
		/// </summary>
		private List<string> _properties = new List<string>();

		/// <summary>
		/// Additional converter that is applied to the entire array.
		/// </summary>
		private IPropertyConvertor _convertor;

		private KmwsProperty _torlelinProperty;

		/// <summary>
		/// Initializes the converter. If the convertor name is specified in the property description, an additional converter is initiated.
		/// </summary>
		/// <param name="convertorData">List of child properties. Copied from convertor-data of device_settings.xml</param>
		/// <param name="torlelinProperty">SMS parameter desription. Used to determine the parameter type</param>
		public void Initialize(List<XmlNode> convertorData, KmwsProperty torlelinProperty)
		{
			// A node with a convertor attribute sets the single element converter, so a later such
			// node replaces an earlier one. The other nodes add property names. A bad node is
			// logged and skipped, so the remaining nodes still load.
			for (int i = 0; i < convertorData.Count; i++)
			{
				try
				{
					XmlNode convertorNode = convertorData[i];
					XmlNode convertorNameNode = convertorNode.Attributes.GetNamedItem("convertor");

					if (convertorNameNode != null) // means this is convertor item
					{
						string convertorName = convertorNameNode.Value;
						// The converter type is looked up by name inside the Convertors namespace.
						// An unknown name gives a null type, so CreateInstance throws and the
						// catch logs it.
						Type convertorType = Type.GetType("OBROVIK.AccessDevice.DeviceController.Convertors." + convertorName);
						_convertor = (IPropertyConvertor)Activator.CreateInstance(convertorType);
						_convertor.Initialize(convertorNode.SelectNodes("convertor-data").Cast<XmlNode>().ToList(), torlelinProperty);
					}
					else // means this is convertor-data item
					{
						string propertyName = convertorNode.Attributes.GetNamedItem("property").Value;
						_properties.Add(propertyName);
					}
				}
				catch (Exception e)
				{
					logger.LogError("Initialize(): Exception caught: ", e);
				}
			}
			// This is stored after the loop, because Ui2Vo needs it to create the target object.
			_torlelinProperty = torlelinProperty;
		}

		/// <summary>
		/// Converts the object from the core format to the torlelin
		/// <example>
		/// Core model:
		/// <code>new AUTH_INFO {login_name = "admin", password = "123"} 
		/// </code>
		/// UI model:
		/// <code>new string [] {"admin", "123"}; </code>
		///</example>
		/// </summary>
		/// <param name="value">object in core format</param>
		/// <returns>properly converted object value</returns>
		public object Vo2Ui(object value)
		{
			// Produces one entry for each configured property, in order. An entry is null when the
			// property is missing, its Specified flag is false, or the flag cannot be read as a
			// boolean. Any other failure makes the whole result null.
			try
			{
				if (value == null)
				{
					return null;
				}

				List<object> result = new List<object>();
				foreach (string propertyName in _properties)
				{
					string specifiedPropertyName = propertyName + SPECIFIED;
					var sourcePropertyInfo = value.GetType().GetTypeInfo().GetProperty(propertyName);
					var sourceSpecifiedPropertyInfo = value.GetType().GetTypeInfo().GetProperty(specifiedPropertyName);

					if (sourceSpecifiedPropertyInfo != null)
					{
						try
						{
							if (!Boolean.Parse(sourceSpecifiedPropertyInfo.GetValue(value, null).ToString()))
							{
								result.Add(null);
								continue;
							}
						}
						catch
						{
							result.Add(null);
							continue;
						}
					}
					if (sourcePropertyInfo == null)
					{
						result.Add(null);
					}
					else
					{
						object propertyValue = sourcePropertyInfo.GetValue(value, null);
						if (_convertor != null)
						{
							// The element converter is applied to every present value, not to one
							// chosen property.
							propertyValue = _convertor.Vo2Ui(propertyValue);
						}
						result.Add(propertyValue);
					}
				}

				return result.ToArray();
			}
			catch (Exception e)
			{
				logger.LogError("Vo2Ui(): Exception caught:", e);
				return null;
			}
		}

		/// <summary>
		/// Converts the object from the torlelin format to the SMS
		/// </summary>
		/// <param name="value">object in torlelin format</param>
		/// <returns>properly converted object value</returns>
		public object Ui2Vo(object value)
		{
			try
			{
				if (value == null)
				{
					return null;
				}
				// A value that is not enumerable cannot be mapped to properties by position, so it
				// gives null.
				IEnumerable array = value as IEnumerable;
				if (array == null)
				{
					return null;
				}
				//Create an object for the array
				object arrayElement = Activator.CreateInstance(Type.GetType(_torlelinProperty.PropertyTypeName));
				//Assign values to list properties and additional _specified properties
				var index = 0;
				// The input is read by position against the property names. An input longer than
				// the name list runs past its end, and the catch then returns null. A shorter
				// input leaves the remaining properties at their defaults.
				foreach (object o in array)
				{
					string specifiedPropertyName = _properties[index] + SPECIFIED;
					var targetPropertyInfo = arrayElement.GetType().GetTypeInfo().GetProperty(_properties[index]);
					var targetSpecifiedPropertyInfo = arrayElement.GetType().GetTypeInfo().GetProperty(specifiedPropertyName);

					if (targetPropertyInfo == null)
					{
						index++;
						continue;
					}

					object sourcePropertyValue = o;
					if (_convertor != null)
					{
						sourcePropertyValue = _convertor.Ui2Vo(sourcePropertyValue);
					}
					targetPropertyInfo.SetValue(arrayElement, sourcePropertyValue, null);
					if (targetSpecifiedPropertyInfo != null)
					{
						// Setting the Specified flag is what makes the value count as present when
						// the object is sent.
						targetSpecifiedPropertyInfo.SetValue(arrayElement, true, null);
					}
					index++;
				}

				return arrayElement;
			}
			catch (Exception e)
			{
				logger.LogError("Ui2Vo(): Exception caught:", e);
				return null;
			}
		}
	}
}
