/*
 * Lists the three SNMP request kinds an adaptor can issue: GET, GETNEXT and SET.
 */
using Lextm.SharpSnmpLib;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp
{
    enum Command
    {
        GET,
        GETNEXT,
        SET
    }
}
