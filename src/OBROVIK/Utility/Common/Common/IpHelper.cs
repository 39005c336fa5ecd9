/*
 * Converts IP addresses between IPAddress objects, text, integers and a fixed-width hex text, and
 * does IPv4 range and subnet math. GetConvertedIpAddress writes the hex form, and
 * GetSortableIp(string) reads its padded IPv4 form back into the same integer that
 * GetSortableIp(IPAddress) gives. The range methods pack each end into a uint with
 * CalculateLongValue, and GetIPRange unpacks every value with CalculateIpAddress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;

namespace OBROVIK.Utility.Common.Common
{
    public static class IpHelper
    {
        public static long GetSortableIp(System.Net.IPAddress ipAddress)
        {
            if (ipAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
            {
                byte[] bytes = ipAddress.GetAddressBytes();
                
                long octet1 = bytes[0] * (long)Math.Pow(256, 3);
                long octet2 = bytes[1] * (long)Math.Pow(256, 2);
                long octet3 = bytes[2] * (long)Math.Pow(256, 1);
                long octet4 = (long)bytes[3];

                return octet1 + octet2 + octet3 + octet4;
            }
            else
            {
              return long.MaxValue;
            }

        }

        public static long GetSortableIp(string ipv4Hex)
        {
            // Text without '#' returns -1.
            if (!ipv4Hex.Contains("#"))
                return -1;
            string hex = ipv4Hex.Replace("#", string.Empty);
            long longValue = long.Parse(hex, System.Globalization.NumberStyles.AllowHexSpecifier);
            System.Net.IPAddress ipaddress = new System.Net.IPAddress(longValue);
            var reverseByteArray = ipaddress.GetAddressBytes().Reverse().ToArray();
            System.Net.IPAddress reverseIp = new System.Net.IPAddress(reverseByteArray);


            return GetSortableIp(reverseIp);
        }

        public static string GetConvertedIpAddress(System.Net.IPAddress ipAddress)
        {
            byte[] ipAddressByteArr = ipAddress.GetAddressBytes();
            StringBuilder ipAddressHex = new StringBuilder();
            foreach (byte b in ipAddressByteArr)
            {
                ipAddressHex.Append(b.ToString("x2"));

            }
            // IPv4 gets 24 '#' before its 8 hex digits, making 32 characters, the length of a
            // 16-byte IPv6 hex string.
            return ipAddressByteArr.Length == 4
                ? $"{new string('#', 24)}{ipAddressHex.ToString()}"
                : ipAddressHex.ToString();
        }

        public static string GetConvertedIpAddress(string ipAddress)
        {
            System.Net.IPAddress address;
            return System.Net.IPAddress.TryParse(ipAddress, out address)
                ? GetConvertedIpAddress(address)
                : string.Empty;

        }

        private static uint CalculateLongValue(byte[] byteArray)
        {
            var converter = new ByteConverter();
            uint longValue = 0;

            int left = 24;

            foreach (var b in byteArray)
            {


                if (longValue == 0)
                {
                    longValue = ((uint)converter.ConvertTo(b, typeof(uint))) << left;
                    left -= 8;
                }
                else
                {
                    if (left >= 8)
                    {
                        longValue += ((uint)converter.ConvertTo(b, typeof(uint))) << left;

                    }
                    else
                    {
                        longValue += ((uint)converter.ConvertTo(b, typeof(uint)));
                    }
                    left -= 8;
                }
            }

            return longValue;
        }

        /// <summary>
        /// Reverses the bytes so that IPAddress(long), which reads the lowest byte first, shows the
        /// normal order: on a little-endian host 167772165 (0x0A000005) becomes 0x0500000A, shown
        /// as 10.0.0.5.
        /// </summary>
        private static uint CalculateIpAddress(uint longValue)
        {
            return (uint)BitConverter.ToInt32(BitConverter.GetBytes(longValue).Reverse()
                                       .ToArray(), 0);
        }

        /// <summary>
        /// This method is lazy: both ends are parsed and addresses produced only during
        /// enumeration, with both ends included.
        /// </summary>
        public static IEnumerable<string> GetIPRange(string startIp, string endIp)
        {
            uint longStart = CalculateLongValue(System.Net.IPAddress.Parse(startIp).GetAddressBytes());
            uint longEnd = CalculateLongValue(System.Net.IPAddress.Parse(endIp).GetAddressBytes());

            // A long counter keeps ip++ past the uint maximum from wrapping to zero.
            for (long ip = longStart; ip <= longEnd; ip++)
            {
                yield return new System.Net.IPAddress(CalculateIpAddress((uint)ip)).ToString();
            }
        }

        public static uint CountIpRange(string startIp, string endIp)
        {
            uint longStart = CalculateLongValue(System.Net.IPAddress.Parse(startIp).GetAddressBytes());
            uint longEnd = CalculateLongValue(System.Net.IPAddress.Parse(endIp).GetAddressBytes());

            return (longEnd - longStart) + 1;
        }

        public static System.Net.IPAddress GetNetworkAddress(this System.Net.IPAddress address, System.Net.IPAddress subnetMask)
        {
            byte[] ipAdressBytes = address.GetAddressBytes();
            byte[] subnetMaskBytes = subnetMask.GetAddressBytes();

            if (ipAdressBytes.Length != subnetMaskBytes.Length)
                throw new ArgumentException("Lengths of IP address and subnet mask do not match.");

            byte[] broadcastAddress = new byte[ipAdressBytes.Length];
            for (int i = 0; i < broadcastAddress.Length; i++)
            {
                broadcastAddress[i] = (byte)(ipAdressBytes[i] & (subnetMaskBytes[i]));
            }
            return new System.Net.IPAddress(broadcastAddress);
        }

        /// <summary>
        /// Both addresses are masked with the same mask; equal results mean a shared subnet.
        /// </summary>
        public static bool IsInSameSubnet(this System.Net.IPAddress address2, System.Net.IPAddress address, System.Net.IPAddress subnetMask)
        {
            var network1 = address.GetNetworkAddress(subnetMask);

            var network2 = address2.GetNetworkAddress(subnetMask);

            return network1.Equals(network2);
        }

    }

}
