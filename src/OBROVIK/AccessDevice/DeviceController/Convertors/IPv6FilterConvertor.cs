/*
 * Converts IPv6 filter lists between the SOAP array of IPV6_FILTER_ENTRY and a list of IPv6Filter
 * objects. It follows the same pattern as the IPv4 convertor, except that the subnet mask is
 * replaced by an optional prefix length, carried as a nullable int. Vo2Ui names each protocol by
 * casting it to the IPv4 protocol enum. Ui2Vo parses true bool property names into the IPv6 enum
 * and pads the result to at least 10 entries. Initialize keeps no state.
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
    /// IPv6 Filter convertor
    /// </summary>
    internal class IPv6FilterConvertor : IPropertyConvertor
    {
        /// <summary>Logger instance.</summary>
        private static readonly ILogger<IPv6FilterConvertor> logger =
            Logger.Create<IPv6FilterConvertor>();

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
            // Anything that is not an IPV6_FILTER_ENTRY array, null included, gives null.
            if (!(value is IPV6_FILTER_ENTRY[] vo))
            {
                return null;
            }

            List<IPv6Filter> ui = new List<IPv6Filter>();
            foreach (IPV6_FILTER_ENTRY entry in vo)
            {
                if (entry == null)
                {
                    // A null entry stays null, keeping later entries in place.
                    ui.Add(null);
                    continue;
                }

                IPv6Filter ipv6Filter = new IPv6Filter();
                if (entry.ip_address != null)
                {
                    if (entry.ip_address.Value == null)
                    {
                        // An address wrapper with a null Value skips the entry entirely, so the
                        // result can hold fewer filters than the array.
                        continue;
                    }
                    ipv6Filter.IPAddress = entry.ip_address.Value;
                }
                else
                {
                    // A missing address wrapper keeps the filter with a null address.
                    ipv6Filter.IPAddress = null;
                }

                // If prefix_lengthSpecified is false, Prefix is null; otherwise the raw
                // prefix_length is copied, so a specified 0 becomes 0, not null.
                ipv6Filter.Prefix = !entry.prefix_lengthSpecified ? (int?)null : entry.prefix_length;
                if (entry.protocol != null)
                {
                    foreach (IPV6_FILTER_PROTOCOL_TYPE protocol in entry.protocol)
                    {
                        // The IPv6 value is cast to the IPv4 enum by its underlying number, and
                        // the IPv4 member's name is registered. The registered name therefore
                        // depends on both enums assigning the same numbers to the same members.
                        IPV4_FILTER_PROTOCOL_TYPE protocolType = (IPV4_FILTER_PROTOCOL_TYPE)protocol;
                        ipv6Filter.RegisterProtocol(protocolType.ToString(), true);
                    }
                }

                ui.Add(ipv6Filter);
            }

            return ui;
        }

        /// <summary>
        /// Converts the specified Ui to Vo.
        /// </summary>
        /// <param name="value">The Ui.</param>
        /// <returns>Instance of Ui.</returns>
        public object Ui2Vo(object value)
        {
            try
            {
                // Any IEnumerable is accepted. Each element is cast to IPv6Filter inside the try
                // block.
                if (!(value is IEnumerable valueVal))
                {
                    return null;
                }

                List<IPV6_FILTER_ENTRY> vo = new List<IPV6_FILTER_ENTRY>();
                foreach (IPv6Filter ipv6Filter in valueVal)
                {
                    if (ipv6Filter == null)
                    {
                        // A null filter becomes a null entry and still counts toward the 10-entry
                        // minimum.
                        vo.Add(null);
                        continue;
                    }

                    IPV6_FILTER_ENTRY entry = new IPV6_FILTER_ENTRY();
                    if (ipv6Filter.IPAddress != null)
                    {
                        entry.ip_address = new IPV6_ADDRESS_TYPE();
                        // A null address leaves ip_address unset. An empty string creates a
                        // wrapper with no Value, matching what Vo2Ui reads.
                        if (ipv6Filter.IPAddress != string.Empty)
                        {
                            entry.ip_address.Value = ipv6Filter.IPAddress;
                        }
                    }

                    // The Specified flag follows Prefix.HasValue. prefix_length is assigned only
                    // when a prefix exists; otherwise it stays at its default.
                    entry.prefix_lengthSpecified = ipv6Filter.Prefix.HasValue;
                    if (entry.prefix_lengthSpecified)
                    {
                        entry.prefix_length = ipv6Filter.Prefix.Value;
                    }

                    var filterProtocols = new List<IPV6_FILTER_PROTOCOL_TYPE>();

                    // Every true bool property is parsed, case-sensitively, into an
                    // IPV6_FILTER_PROTOCOL_TYPE member of the same name. A name that does not
                    // parse throws, and the catch below handles it.
                    foreach (PropertyInfo propertyInfo in typeof(IPv6Filter).GetTypeInfo().GetProperties())
                    {
                        if (propertyInfo.PropertyType == typeof(bool) &&
                            (bool)propertyInfo.GetValue(ipv6Filter, null))
                        {
                            filterProtocols.Add(
                                (IPV6_FILTER_PROTOCOL_TYPE)Enum.Parse(typeof(IPV6_FILTER_PROTOCOL_TYPE),
                                    propertyInfo.Name));
                        }
                    }

                    entry.protocol = filterProtocols.ToArray();

                    //Add CLEAR IF ALL protocol are false.
                    if (entry.protocol.Length == 0)
                    {
                        // With no flag set, a single CLEAR is sent instead of an empty protocol
                        // array.
                        entry.protocol = new[]
                            {IPV6_FILTER_PROTOCOL_TYPE.CLEAR};
                    }

                    vo.Add(entry);
                }

                //Apping CLEACR entry if entries are less than 10 
                //Because SOAP dll wants fixed 10 item entry
                for (int i = vo.Count; i < 10; i++)
                {
                    // Padding entries carry an explicit, specified prefix of 0. A user filter with
                    // a null Prefix, by contrast, is sent with prefix_lengthSpecified false. Lists
                    // of 10 or more are not truncated.
                    IPV6_FILTER_ENTRY entry = new IPV6_FILTER_ENTRY
                    {
                        ip_address = new IPV6_ADDRESS_TYPE(),
                        prefix_length = 0,
                        prefix_lengthSpecified = true,
                        protocol = new[]
                            {IPV6_FILTER_PROTOCOL_TYPE.CLEAR}
                    };

                    vo.Add(entry);
                }

                return vo.ToArray();
            }
            catch (Exception exception)
            {
                // The exception is logged and null is returned, the same result as for
                // non-enumerable input.
                logger.LogError("IPv6FilterConvertor.Ui2Vo(): Exception while converting IPv6 Filer from UI to VO:",
                    exception);
                return null;
            }
        }
    }
}
