using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class GetDevicesResponse : GenericResponseType
	{
		private DeviceResponseEntryType[] deviceField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("device")]
		public DeviceResponseEntryType[] device
		{
			get
			{
				return this.deviceField;
			}
			set
			{
				this.deviceField = value;
			}
		}
	}
}
