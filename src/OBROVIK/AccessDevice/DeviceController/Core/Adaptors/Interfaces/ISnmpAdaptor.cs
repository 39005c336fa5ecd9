/*
 * Contract for an SNMP transport: a GET for one OID or a list of OIDs, a GETNEXT and a SET against
 * a target, each returning SnmpData, plus Close.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Interfaces
{
    public interface ISnmpAdaptor
    {
        SnmpData SendGet(SnmpTarget target, string oid);
        SnmpData SendGet(SnmpTarget target, string[] oidlist);
        SnmpData SendGetNext(SnmpTarget target, string oid);
        SnmpData SendSet(SnmpTarget target, string oid, SnmpValue value);
        void Close();
    }
}
