/*
 * Converts an IPv4 address between its dotted text and an Int32 holding the first octet in the
 * most significant byte. Each direction reverses the byte order around BitConverter, and zero and
 * empty text stand for each other.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Xml;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    class IpAddressAsIntConvertor : IPropertyConvertor
    {
        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty kmwsProperty)
        {
        }

        public object Vo2Ui(object value)
        {
            // Non-int values and 0 both give the empty string.
            if((!(value is Int32)) || ((int)value) == 0)
            {
                return "";
            } 

            // An int always yields four bytes, so the length check below always passes.
            byte[] bytes = BitConverter.GetBytes((int)value);
            if(bytes.Length == 4)
            {
                // On a little-endian host, 0x01020304 gives bytes 04 03 02 01; reversing them
                // gives octets 1, 2, 3, 4 in order.
                byte swap = bytes[3];
                bytes[3] = bytes[0];
                bytes[0] = swap;

                swap = bytes[2];
                bytes[2] = bytes[1];
                bytes[1] = swap;

                return new IPAddress(bytes).ToString();
            }

            return "";
        }

        public object Ui2Vo(object value)
        {
            // Null, empty or non-string input maps to 0, matching what Vo2Ui turns 0 into.
            if (String.IsNullOrEmpty(value as string))
            {
                return 0;
            }

            IPAddress address;
            if (IPAddress.TryParse((string)value, out address))
            {
                byte[] bytes = address.GetAddressBytes();
                // IPv6 addresses have 16 bytes, so they fall through to 0, as does unparsable
                // text.
                if (bytes.Length == 4)
                {
                    byte swap = bytes[3];
                    bytes[3] = bytes[0];
                    bytes[0] = swap;

                    swap = bytes[2];
                    bytes[2] = bytes[1];
                    bytes[1] = swap;

                    // Reversing before ToInt32 undoes the swap in Vo2Ui on a little-endian host,
                    // so the two methods round-trip.
                    return BitConverter.ToInt32(bytes, 0);
                }
            }            

            return 0;
        }
    }
}
