namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
	using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;
	using AVAILABLE_BOX_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation.AVAILABLE_BOX_TYPE;
	using System.Collections.Generic;
	using System.Xml;

	using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

	/// <summary>
	/// Converter. 
	/// </summary>
	/// <remarks>Related parameter name of convertor: convertor: "AvailableBoxTypeConvertor"</remarks>
	internal class AvailableBoxTypeConvertor : IPropertyConvertor
	{
		#region IPropertyConvertor Members
		/// <summary>
		/// Initializes the converter.
		/// </summary>
		/// <param name="convertorData">List of child properties. Copied from convertor-data of device_settings.xml</param>
		/// <param name="torlelinProperty">Parameter description. Used to determine the parameter type</param>
		public void Initialize(List<XmlNode> convertorData, KmwsProperty torlelinProperty)
		{

		}
		/// <summary>
		/// Converts the object from the core format to the ui format. 
		/// </summary>
		/// <param name="value">object in core format</param>
		/// <returns>properly converted object value</returns>
		public object Vo2Ui(object value)
		{
			// Anything that is not an AVAILABLE_BOX_TYPE array, including null, gives null.
			if (!(value is AVAILABLE_BOX_TYPE[]))
				return null;
			AVAILABLE_BOX_TYPE[]  list = (AVAILABLE_BOX_TYPE[])value;
			object result = "Yes";
			// Gives "Yes" unless the list contains NONE, or the list holds only USB_BOX. An empty
			// array gives "Yes".
			foreach(AVAILABLE_BOX_TYPE item in list){
				if (item.ToString().Equals("NONE"))
				{
					result = "No";
				}
				else if (item.ToString().Equals("USB_BOX"))
				{
					if (list.Length.Equals(1))
					{
						result = "No";
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Focus changes a UI value to a Core value.
		/// </summary>
		/// <param name="value">sourse value</param>
		/// <returns>new value</returns>
		public object Ui2Vo(object value)
		{
			return value;
		}
		#endregion
	}
}
