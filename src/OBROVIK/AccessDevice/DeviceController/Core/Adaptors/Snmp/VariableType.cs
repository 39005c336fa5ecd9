/*
 * Byte tags for SNMP value types: the low values are ASN.1 BER universal tags, 0x40 and up are
 * SNMP application tags, and 0x80 to 0x82 mark exception values that a varbind carries in place of
 * data.
 */
namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp
{
    enum VariableType : byte
    {
        // BER coding tags
        Boolean = 0x01,
        Integer = 0x02,
        BitStr = 0x03,
        OctetStr = 0x04,
        Null = 0x05,
        ObjectID = 0x06,
        Sequence = 0x10,
        Set = 0x11,
        // Additional SNMP tags
        IPAddress = 0x40,
        Counter32 = 0x41,
        Gauge = 0x42,
        Timeticks = 0x43,
        Opaque = 0x44,
        Counter64 = 0x46,
        UInteger = 0x47,
        OpaqueFloat = 0x78,
        OpaqueDouble = 0x79,
        NoSuchObject = 0x80,
        NoSuchInstance = 0x81,
        EndOfMibView = 0x82
    }
}
