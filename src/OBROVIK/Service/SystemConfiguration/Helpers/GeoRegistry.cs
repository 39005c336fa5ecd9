/*
 * Returns the two-letter ISO country code of the current Windows user's home location through
 * kernel32 calls. The nation-level geo ID and the user's default LCID are read first, then handed
 * to GetGeoInfo, which fills a 50-character buffer that is returned as a string.
 */
#region Using Directive

using System.Runtime.InteropServices;
using System.Text;

#endregion Using Directive

namespace OBROVIK.Service.SystemConfiguration.Helpers
{
    public class GeoRegistry
    {
        [DllImport("kernel32.dll")]
        private static extern int GetUserGeoID(int GeoClass);

        [DllImport("kernel32.dll")]
        private static extern int GetGeoInfo(int Location, int GeoType, StringBuilder lpGeoData, int cchData, int LangId);

        [DllImport("kernel32")]
        private static extern int GetUserDefaultLCID();

        private const int GEOCLASS_NATION = 16;
        private const int GEOTYPE_ISO2 = 4;

        public string GetGeo_ISO2()
        {
            int GeoId = GetUserGeoID(GEOCLASS_NATION);

            int intLangId = GetUserDefaultLCID();

            StringBuilder geo_ISO2 = new StringBuilder(50);

            //Get the 2 letter ISO code
            GetGeoInfo(GeoId, GEOTYPE_ISO2, geo_ISO2, geo_ISO2.Capacity, intLangId);

            return geo_ISO2.ToString();
        }
    }
}
