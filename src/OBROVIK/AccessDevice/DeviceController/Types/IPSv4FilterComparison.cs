namespace OBROVIK.AccessDevice.DeviceController.Types
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// IPv4Filter collection comparison.
    /// </summary>
    public sealed class IPSv4FilterComparison : List<IPv4Filter>
    {
        /// <summary>
        /// Compares the device's IPv4 filters (first) with the set ones (second) position by
        /// position: address, subnet mask and every protocol. Positions where either side is null
        /// are not compared. Without the ThinPrint value (hasThinPrint false) the device is taken to
        /// report THINPRINT off, so the flag is cleared on the set side first.
        /// </summary>
        /// <param name="firstCollection">The first collection.</param>
        /// <param name="secondCollection">The second collection.</param>
        /// <param name="hasThinPrint">Whether the device reported its ThinPrint setting.</param>
        /// <returns>True in case both collections are equal.</returns>
        public static bool Compare(IList firstCollection, IList secondCollection, bool hasThinPrint)
        {
            if (firstCollection == null && secondCollection == null)
            {
                return true;
            }

            if (firstCollection == null || secondCollection == null || firstCollection.Count != secondCollection.Count)
            {
                return false;
            }

            for (int i = 0; i < firstCollection.Count; i++)
            {
                IPv4Filter device = firstCollection[i] as IPv4Filter;
                IPv4Filter set = secondCollection[i] as IPv4Filter;

                if (device == null || set == null)
                {
                    continue;
                }

                if (!hasThinPrint)
                {
                    set.THINPRINT = false;
                }

                if (device.IPAddress != set.IPAddress
                    || device.SubnetMask != set.SubnetMask
                    || device.LPD != set.LPD
                    || device.FTP != set.FTP
                    || device.IPP != set.IPP
                    || device.IPPS != set.IPPS
                    || device.HTTP != set.HTTP
                    || device.HTTPS != set.HTTPS
                    || device.SNMP != set.SNMP
                    || device.RAW_PORT != set.RAW_PORT
                    || device.THINPRINT != set.THINPRINT)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
