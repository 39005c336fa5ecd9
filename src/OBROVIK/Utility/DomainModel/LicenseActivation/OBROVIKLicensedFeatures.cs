/*
 * Plain class with no data contract attributes that pairs a feature with its name.
 */
namespace OBROVIK.Utility.DomainModel.LicenseActivation
{
    public class OBROVIKLicensedFeatures
    {


        public string Feature { get; set; }


        public string FeatureName { get; set; }



    }
}
