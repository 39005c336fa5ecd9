/*
 * Application categories; Unknown is returned when a SOAP category has no mapping.
 */
namespace OBROVIK.AccessDevice.HyPASController.Models
{
    public enum Category
    {
        Unknown,
        Accounting,
        Capture,
        Usability,
        DeviceManagement,
        Security,
        MobileApplication
    }
}
