/*
 * Flattens a device's adaptor settings into a Hashtable keyed by string, for SNMP and SOAP access.
 * Besides the copied settings it adds fixed values: a 65535 receive buffer, SOAP switched on, and
 * SOAP port 9091.
 */
using System;
using System.Collections;
using OBROVIK.Utility.DomainModel.DeviceController.Enum;
using DAModel = OBROVIK.Utility.DomainModel.Device;

namespace OBROVIK.AccessDevice.DeviceController.Extensions
{
    public static class DeviceAdaptorParamsExtension
    {
        public static Hashtable ToHashTable(this DAModel.DeviceAdaptorParams deviceAdaptorParams)
        {
            return new Hashtable
            {
                {"snmp-readcomm",deviceAdaptorParams.ReadCommunity},
                {"snmp-writecomm",deviceAdaptorParams.WriteCommunity},
                {"snmp-timeout", (int) TimeSpan.FromSeconds(deviceAdaptorParams.SnmpTimeout).TotalMilliseconds},
                {"snmp-retry",deviceAdaptorParams.SnmpRetries},
                {"receive-buffer-size",65535},
                {"address",deviceAdaptorParams.IpAddress},
                {"snmp-version",(deviceAdaptorParams.IsUseSnmpv1v2 ? ProtocolVersion.SNMPV1V2C : ProtocolVersion.SNMPV3)},
                {"snmp-v3-encryption",deviceAdaptorParams.SnmpV3EncryptionType},
                {"snmp-v3-hash",deviceAdaptorParams.SnmpV3AuthentycationMethod},
                {"snmp-v3-usr",deviceAdaptorParams.SnmpV3UserName},
                {"snmp-v3-pwd",deviceAdaptorParams.SnmpV3Password},
                {"soap-is-use",true},
                {"soap-usr",deviceAdaptorParams.LoginUserName},
                {"soap-pwd",deviceAdaptorParams.LoginPassword},
                {"soap-port",9091}
            };
        }
    }
}
