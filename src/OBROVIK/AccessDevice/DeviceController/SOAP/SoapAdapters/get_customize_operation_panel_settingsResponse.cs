using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using OBROVIK.AccessDevice.DeviceController.Types;
using System.Xml.Serialization;
using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.SOAP.SoapAdapters
{
	/// <summary>
	/// Class for the response of the customized operation panel configuration
	/// </summary>
	/// <remarks>
	///Will be removed in future versions, don't use this class
	///</remarks>
	public sealed class get_customize_operation_panel_settingsResponse
	{
		/// <summary>
		/// Describes a service element of the main functionality area
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("main_functionality_area_item", IsNullable = false)]
		public FunctionalityItemCollection main_functionality_area { get; set; }

		/// <summary>
		/// Describes a service element of the utility area
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("utility_area_item", IsNullable = false)]
		public HOME_MENU_UTILITY_AREA_ITEM_ENTRY[] utility_area { get; set; }

		/// <summary>
		/// Describes a service element of background image type
		/// </summary>
		public HOME_MENU_BACKGROUND_IMAGE_TYPE background_image { get; set; }

		/// <summary>
		/// Indicates if the background image type is specified
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool background_imageSpecified { get; set; }

		/// <summary>
		/// Result of the customized operation panel configuration
		/// </summary>
		public Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE result { get; set; }
	}
}
