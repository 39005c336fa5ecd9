/*
 * Outcome codes for SNMP operations; NoError is an alias with the same value as Success, so the
 * two compare equal.
 */
namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp
{
    public enum OperationStatus
    {
        Success,
        Error,
        ConnectionProblem,
        AuthenticationFailed,
        BadProtocol,
        NoSuchObject,
        NoSuchInstance,
        SnmpSetFailure,
        NoError = Success
    }
}
