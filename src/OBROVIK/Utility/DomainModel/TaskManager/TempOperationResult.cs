/*
 * Plain pair of a target string and its result as a JSON string.
 */
namespace OBROVIK.Utility.DomainModel.TaskManager
{
	public class TempOperationResult
	{
		public string target
		{
			get;set;
		}

		public string jsonResult { get; set; }
	}
}
