/*
 * Pairs a ServerAgentInfo with a flag that shows whether extraction has started.
 */
namespace OBROVIK.Utility.DomainModel.FirmwareUpgrade
{
	public class StartServerAgentInfo
	{
		public ServerAgentInfo ServerAgentInfo { get; set; }
		public bool IsExtractionStarted { get; set; }
	}
}
