/*
 * States an installed application can be in, each mapped to a SOAP state.
 */
namespace OBROVIK.AccessDevice.HyPASController.Models
{
    public enum ApplicationStateType
    {
        Ready,
        Running,
        Error
    }
}
