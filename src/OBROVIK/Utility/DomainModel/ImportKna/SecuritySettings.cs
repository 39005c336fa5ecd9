/*
 * Records whether the imported security settings use HTTPS.
 */
namespace OBROVIK.Utility.DomainModel.ImportKna
{
    public class SecuritySettings
    {
        public bool IsHttps { get; set; }
    }
}
