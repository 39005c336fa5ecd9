/*
 * Full map record built from a creation request, adding a background image and four display
 * toggles to the base summary.
 */
namespace OBROVIK.Utility.DomainModel.MapView
{
    public class MapInfo : MapBaseInfo
    {

        public string BackgroundImageId { get; set; }

        public bool ShowDeviceImage { get; set; }

        public bool ShowModelname { get; set; }

        public bool ShowIpOrHost { get; set; }

        public bool ShowStatus { get; set; }

        /// <summary>
        /// Id and DevicesAmount keep their default of zero, and every display toggle starts
        /// switched on.
        /// </summary>
        public MapInfo(CreateMapRequest createRequest)
        {
            Name = createRequest.MapName;
            BackgroundImageId = createRequest.BackgroundImageId;
            ShowDeviceImage = true;
            ShowModelname = true;
            ShowIpOrHost = true;
            ShowStatus = true;
        }
    }
}
