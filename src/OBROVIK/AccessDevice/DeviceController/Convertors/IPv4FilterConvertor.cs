/*
 * Converts IPv4 filter lists between the SOAP array of IPV4_FILTER_ENTRY and a list of IPv4Filter
 * objects, in both directions. Vo2Ui copies the address and subnet mask and registers each SOAP
 * protocol on the filter by its enum name. Ui2Vo works the other way: it rebuilds the protocol
 * list by reflection from the filter's true bool properties, parsing each property name as an
 * IPV4_FILTER_PROTOCOL_TYPE member, and pads the result to at least 10 entries. Initialize keeps
 * no state, so the two directions can be called in any order.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.Common.Log;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// IPv4 Filter convertor
    /// </summary>
    internal class IPv4FilterConvertor : IPropertyConvertor
    {
        /// <summary>Logger instance.</summary>
        private static readonly ILogger<IPv4FilterConvertor> logger =
            Logger.Create<IPv4FilterConvertor>();

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="convertorData">convertor values</param>
        /// <param name="kmwsProperty">Value Object</param>
        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty kmwsProperty)
        {
            // do nothing
        }

        /// <summary>
        /// Converts the specified Vo to Ui.
        /// </summary>
        /// <param name="value">The Vo.</param>
        /// <returns>Instance of Ui.</returns>
        public object Vo2Ui(object value)
        {
            // Anything that is not an IPV4_FILTER_ENTRY array, null included, gives null rather
            // than an empty list.
            if (!(value is IPV4_FILTER_ENTRY[] vo))
            {
                return null;
            }

            List<IPv4Filter> ui = new List<IPv4Filter>();
            foreach (IPV4_FILTER_ENTRY entry in vo)
            {
                // A null entry stays null in the result, so surrounding entries keep their
                // positions.
                if (entry == null)
                {
                    ui.Add(null);
                    continue;
                }
                IPv4Filter ipv4Filter = new IPv4Filter();
                if (entry.ip_address != null)
                {
                    // An address wrapper whose Value is null drops the whole entry, so the
                    // returned list can be shorter than the SOAP array and later filters move up.
                    if (entry.ip_address.Value == null)
                    {
                        continue;
                    }
                    ipv4Filter.IPAddress = entry.ip_address.Value;
                }
                else
                {
                    // A missing address wrapper is different from a wrapper with no value: the
                    // filter is kept, with a null address.
                    ipv4Filter.IPAddress = null;
                }

                // The subnet mask has three states: no wrapper gives null, a wrapper with a null
                // Value gives an empty string, and otherwise the value is copied. Ui2Vo maps null
                // and empty back the same way.
                if (entry.subnet_mask != null)
                {
                    if (entry.subnet_mask.Value != null)
                    {
                        ipv4Filter.SubnetMask = entry.subnet_mask.Value;
                    }
                    else
                    {
                        ipv4Filter.SubnetMask = string.Empty;
                    }
                }
                else
                {
                    ipv4Filter.SubnetMask = null;
                }

                if (entry.protocol != null)
                {
                    foreach (IPV4_FILTER_PROTOCOL_TYPE protocol in entry.protocol)
                    {
                        // Each protocol is registered as enabled under its enum name. Ui2Vo
                        // recovers protocols from bool property names, so those names must match
                        // the enum member names for a round trip.
                        ipv4Filter.RegisterProtocol(protocol.ToString(), true);
                    }
                }

                ui.Add(ipv4Filter);
            }

            // The result is a List, not an array, even though the input is an array.
            return ui;
        }

        /// <summary>
        /// Converts the specified Ui to Vo.
        /// </summary>
        /// <param name="value">The Ui.</param>
        /// <returns>Instance of Ui.</returns>
        public object Ui2Vo(object value)
        {
            // Any exception in the conversion is logged and turned into null. This covers an
            // element that cannot be cast to IPv4Filter and a true bool property whose name is not
            // an IPV4_FILTER_PROTOCOL_TYPE member.
            try
            {
                // Any IEnumerable is accepted. The foreach casts each element to IPv4Filter.
                if (!(value is IEnumerable valueVal))
                {
                    return null;
                }

                List<IPV4_FILTER_ENTRY> vo = new List<IPV4_FILTER_ENTRY>();
                foreach (IPv4Filter ipv4Filter in valueVal)
                {
                    if (ipv4Filter == null)
                    {
                        // A null filter becomes a null entry, and it still counts toward the
                        // 10-entry minimum below.
                        vo.Add(null);
                        continue;
                    }
                    IPV4_FILTER_ENTRY entry = new IPV4_FILTER_ENTRY();

                    // A null address leaves ip_address unset. An empty string creates a wrapper
                    // with no Value. This mirrors Vo2Ui.
                    if (ipv4Filter.IPAddress != null)
                    {
                        entry.ip_address = new IPV4_ADDRESS_TYPE();
                        if (ipv4Filter.IPAddress != string.Empty)
                        {
                            entry.ip_address.Value = ipv4Filter.IPAddress;
                        }
                    }

                    if (ipv4Filter.SubnetMask != null)
                    {
                        entry.subnet_mask = new IPV4_ADDRESS_TYPE();
                        if (ipv4Filter.SubnetMask != string.Empty)
                        {
                            entry.subnet_mask.Value = ipv4Filter.SubnetMask;
                        }
                    }

                    List<IPV4_FILTER_PROTOCOL_TYPE> filterProtocols = new List<IPV4_FILTER_PROTOCOL_TYPE>();

                    // Every public property of exact type bool that is true counts as a protocol
                    // flag. The parse is case-sensitive, and the order follows GetProperties,
                    // which .NET does not guarantee.
                    foreach (PropertyInfo propertyInfo in typeof(IPv4Filter).GetTypeInfo().GetProperties())
                    {
                        if (propertyInfo.PropertyType == typeof(bool) &&
                            (bool)propertyInfo.GetValue(ipv4Filter, null))
                        {
                            filterProtocols.Add(
                                (IPV4_FILTER_PROTOCOL_TYPE)Enum.Parse(typeof(IPV4_FILTER_PROTOCOL_TYPE),
                                    propertyInfo.Name));
                        }
                    }

                    entry.protocol = filterProtocols.ToArray();

                    //Add CLEAR IF ALL protocol are false.
                    if (entry.protocol.Length == 0)
                    {
                        // When no flag is true, the entry carries a single CLEAR instead of an
                        // empty protocol array.
                        entry.protocol = new[]
                            {IPV4_FILTER_PROTOCOL_TYPE.CLEAR};
                    }

                    vo.Add(entry);
                }

                //Apping CLEACR entry if entries are less than 10 
                //Because SOAP dll wants fixed 10 item entry
                for (int i = vo.Count; i < 10; i++)
                {
                    // Padding only tops up short lists, for example 3 filters plus 7 blank CLEAR
                    // entries makes 10. A list of 10 or more is returned whole and is not
                    // truncated.
                    IPV4_FILTER_ENTRY entry = new IPV4_FILTER_ENTRY
                    {
                        ip_address = new IPV4_ADDRESS_TYPE(),
                        subnet_mask = new IPV4_ADDRESS_TYPE(),
                        protocol = new[]
                            {IPV4_FILTER_PROTOCOL_TYPE.CLEAR}
                    };

                    vo.Add(entry);
                }

                return vo.ToArray();
            }
            catch (Exception exception)
            {
                // Null is returned on failure, the same result as for non-enumerable input, so
                // callers cannot tell the two apart.
                logger.LogError("Ui2Vo(): Exception while converting IPv4 Filer from UI to VO:", exception);
                return null;
            }
        }
    }
}
