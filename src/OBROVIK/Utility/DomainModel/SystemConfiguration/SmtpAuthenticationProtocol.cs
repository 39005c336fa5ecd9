/*
 * Implicit values make On 0, so an unset value reads as On.
 */
namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    public enum SmtpAuthenticationProtocol
    {
        On,
        PopBeforeSmtp,
        Off
    }
}
