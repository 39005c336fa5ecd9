/*
 * Contract for saving a site URL and reading it back with a link template.
 */
namespace OBROVIK.Service.SystemConfiguration.Services.Abstract
{
	public interface IKFSDevicePropertiesService
	{
		/// <summary>
		/// The shown implementation throws on blank input or any non-root http/https URL.
		/// </summary>
		void SetOrUpdateDevicePropertiesUrl(string url);
		string GetDevicePropertiesUrlTemplate();
		string GetSiteUrl();
	}
}
