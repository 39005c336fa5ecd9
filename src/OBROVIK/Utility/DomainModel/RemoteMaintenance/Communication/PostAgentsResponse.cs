using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class PostAgentsResponse : GenericResponseType
	{
		private AgentResType[] agent_resField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("agent_res")]
		public AgentResType[] agent_res
		{
			get
			{
				return this.agent_resField;
			}
			set
			{
				this.agent_resField = value;
			}
		}
	}
}
