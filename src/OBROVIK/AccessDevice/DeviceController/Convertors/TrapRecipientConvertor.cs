/*
 * Converts between device SNMP trap recipient entries and TrapRecipient objects. Each on/off
 * switch becomes the string "On" or "Off", and each address wrapper becomes its string value.
 * Vo2Ui reads a switch only when its matching Specified flag is set, and Ui2Vo sets that flag only
 * when the UI string is non-empty, so an unset switch stays unset through a round trip. Both
 * directions accept any enumerable, return an array, and return null for null or non-enumerable
 * input. Neither method catches exceptions, so a malformed element throws to the caller, and
 * Initialize keeps no state.
 */
namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using OBROVIK.Utility.Common.Log;

    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Xml;

    using Microsoft.Extensions.Logging;

    using OBROVIK.AccessDevice.DeviceController.Types;

    using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
    using TrapRecipient = OBROVIK.AccessDevice.DeviceController.Types.TrapRecipient;

    /// <summary>
    /// Convert SNMP trap recipient entry to  ArrayList and vice verse
    /// </summary>
    internal class TrapRecipientConvertor : IPropertyConvertor
    {
        /// <summary>
        /// logger
        /// </summary>
        private static readonly ILogger<TrapRecipientConvertor> logger = Logger.Create<TrapRecipientConvertor>();
        #region IPropertyConvertor interface methods

        /// <summary>
        /// Initialize convertor
        /// </summary>
        /// <param name="convertorData">custom convertor data stone in TorlelinPropertyData.xml</param>
        /// <param name="torlelinProperty">property belonging to the convertor</param>
        public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
        }

        /// <summary>
        /// Convert SNMP trap recipient entry to  ArrayList
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <returns>converted value</returns>
        public object Vo2Ui(object value)
        {
            if (value == null)
            {
                return null;
            }

            // Check for null value
            IEnumerable recipientList = value as IEnumerable;
            if (recipientList == null)
            {
                return null;
            }

            List<TrapRecipient> returnValue = new List<TrapRecipient>();
            // The foreach casts each element to the entry type, so an element of another type
            // throws InvalidCastException to the caller.
            foreach (Core.Services.Soap.DeviceSettingManagement.DeviceSettings.SNMP_TRAP_RECIPIENT_ENTRY entry in recipientList)
            {
                TrapRecipient recipient = new TrapRecipient();

                // Every entry must carry a selected_errors object, because it is read here without
                // a null check; a null one throws to the caller.
                if (entry.selected_errors.add_paperSpecified)
                {
                    // Only ON maps to "On", and every other enum value maps to "Off". When the
                    // Specified flag is false the property is left unassigned, so the UI can tell
                    // "not reported" apart from "Off".
                    recipient.AddPaper = ((entry.selected_errors.add_paper == OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON) ? "On" : "Off");
                }

                if (entry.selected_errors.add_tonerSpecified)
                {
                    recipient.AddToner = ((entry.selected_errors.add_toner == OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON) ? "On" : "Off");
                }

                if (entry.selected_errors.cover_openSpecified)
                {
                    recipient.CoverOpen = ((entry.selected_errors.cover_open == OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON) ? "On" : "Off");
                }

                if (entry.selected_errors.low_tonerSpecified)
                {
                    recipient.LowToner = ((entry.selected_errors.low_toner == OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON) ? "On" : "Off");
                }

                if (entry.selected_errors.all_other_errorsSpecified)
                {
                    recipient.Other = ((entry.selected_errors.all_other_errors == OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON) ? "On" : "Off");
                }

                if (entry.selected_errors.near_full_waste_tonerSpecified)
                {
                    recipient.AlmostFullTonerBox = ((entry.selected_errors.near_full_waste_toner == OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON) ? "On" : "Off");
                }

                if (entry.selected_errors.full_waste_tonerSpecified)
                {
                    recipient.FullTonerBox = ((entry.selected_errors.full_waste_toner == OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON) ? "On" : "Off");
                }

                if (entry.selected_errors.paper_jamSpecified)
                {
                    recipient.PaperJam = ((entry.selected_errors.paper_jam == OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON) ? "On" : "Off");
                }

                // The three protocol enable modes follow the same Specified-flag rule as the error
                // switches above.
                if (entry.trap_ipv4_enable_modeSpecified)
                {
                    recipient.IsIPv4 = ((entry.trap_ipv4_enable_mode == OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON) ? "On" : "Off");
                }

                if (entry.trap_ipv6_enable_modeSpecified)
                {
                    recipient.IsIPv6 = ((entry.trap_ipv6_enable_mode == OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON) ? "On" : "Off");
                }

                if (entry.trap_ipx_enable_modeSpecified)
                {
                    recipient.IsIpx = ((entry.trap_ipx_enable_mode == OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE.ON) ? "On" : "Off");
                }

                // The community string is copied unchanged, and a null value passes through as
                // null.
                recipient.TrapCommunity = entry.trap_community;

                // Each address has three possible results: a missing wrapper gives null, a wrapper
                // with a null Value gives "", and otherwise the address string is used. For
                // example, an IPv4 wrapper whose Value is null yields TrapIPv4 "".
                if (entry.trap_ipv4_address == null)
                {
                    recipient.TrapIPv4 = null;
                }
                else
                {
                    recipient.TrapIPv4 = entry.trap_ipv4_address.Value;
                    if (recipient.TrapIPv4 == null)
                    {
                        recipient.TrapIPv4 = "";
                    }
                }

                if (entry.trap_ipv6_address == null)
                {
                    recipient.TrapIPv6 = null;
                }
                else
                {
                    recipient.TrapIPv6 = entry.trap_ipv6_address.Value;
                    if (recipient.TrapIPv6 == null)
                    {
                        recipient.TrapIPv6 = "";
                    }
                }

                if (entry.trap_ipx_address == null)
                {
                    recipient.TrapIPX = null;
                }
                else
                {
                    recipient.TrapIPX = entry.trap_ipx_address.Value;
                    if (recipient.TrapIPX == null)
                    {
                        recipient.TrapIPX = "";
                    }
                }

                returnValue.Add(recipient);
            }

            // An empty input sequence gives an empty array rather than null.
            return returnValue.ToArray();
        }

        /// <summary>
        /// Convert ArrayList to SNMP trap recipient entry
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <returns>converted value</returns>
        public object Ui2Vo(object value)
        {
            if (value == null)
            {
                return null;
            }

            // Check for null value
            IEnumerable recipientList = value as IEnumerable;
            if (recipientList == null)
            {
                return null;
            }

            List<Core.Services.Soap.DeviceSettingManagement.DeviceSettings.SNMP_TRAP_RECIPIENT_ENTRY> returnValue = new List<Core.Services.Soap.DeviceSettingManagement.DeviceSettings.SNMP_TRAP_RECIPIENT_ENTRY>();
            // Each element is cast to TrapRecipient. An element of another type throws
            // InvalidCastException, and a null element throws on its first property read; neither
            // is caught here.
            foreach (TrapRecipient recipient in recipientList)
            {
                // All four child objects are created for every entry, so the device always
                // receives selected_errors and all three address wrappers, even when the UI left
                // every related field empty.
                Core.Services.Soap.DeviceSettingManagement.DeviceSettings.SNMP_TRAP_RECIPIENT_ENTRY entry = new Core.Services.Soap.DeviceSettingManagement.DeviceSettings.SNMP_TRAP_RECIPIENT_ENTRY();
                entry.selected_errors = new Core.Services.Soap.DeviceSettingManagement.DeviceSettings.EVENT_ERROR_TRAP_ITEM_ENTRY();
                entry.trap_ipv4_address = new Core.Services.Soap.DeviceSettingManagement.DeviceSettings.IPV4_ADDRESS_TYPE();
                entry.trap_ipv6_address = new Core.Services.Soap.DeviceSettingManagement.DeviceSettings.IPV6_ADDRESS_TYPE();
                entry.trap_ipx_address = new Core.Services.Soap.DeviceSettingManagement.DeviceSettings.IPX_ADDRESS_TYPE();

                // A null or empty string leaves the Specified flag false, so the switch is not
                // sent. "On" gives ON, and any other non-empty text, for example "Off" or "on",
                // gives OFF.
                if (!string.IsNullOrEmpty(recipient.AddPaper))
                {
                    entry.selected_errors.add_paper = recipient.AddPaper == "On" ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                    entry.selected_errors.add_paperSpecified = true;
                }

                if (!string.IsNullOrEmpty(recipient.AddToner))
                {
                    entry.selected_errors.add_toner = recipient.AddToner == "On" ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                    entry.selected_errors.add_tonerSpecified = true;
                }

                if (!string.IsNullOrEmpty(recipient.Other))
                {
                    entry.selected_errors.all_other_errors = recipient.Other == "On" ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                    entry.selected_errors.all_other_errorsSpecified = true;
                }

                if (!string.IsNullOrEmpty(recipient.CoverOpen))
                {
                    entry.selected_errors.cover_open = recipient.CoverOpen == "On" ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                    entry.selected_errors.cover_openSpecified = true;
                }

                if (!string.IsNullOrEmpty(recipient.LowToner))
                {
                    entry.selected_errors.low_toner = recipient.LowToner == "On" ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                    entry.selected_errors.low_tonerSpecified = true;
                }

                if (!string.IsNullOrEmpty(recipient.AlmostFullTonerBox))
                {
                    entry.selected_errors.near_full_waste_toner = recipient.AlmostFullTonerBox == "On" ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                    entry.selected_errors.near_full_waste_tonerSpecified = true;
                }

                if (!string.IsNullOrEmpty(recipient.FullTonerBox))
                {
                    entry.selected_errors.full_waste_toner = recipient.FullTonerBox == "On" ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                    entry.selected_errors.full_waste_tonerSpecified = true;
                }

                if (!string.IsNullOrEmpty(recipient.PaperJam))
                {
                    entry.selected_errors.paper_jam = recipient.PaperJam == "On" ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                    entry.selected_errors.paper_jamSpecified = true;
                }

                // The enable modes use the same rule: they are sent only when the UI string is
                // non-empty, and only the exact text "On" means ON.
                if (!string.IsNullOrEmpty(recipient.IsIPv4))
                {
                    entry.trap_ipv4_enable_mode = recipient.IsIPv4 == "On" ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                    entry.trap_ipv4_enable_modeSpecified = true;
                }

                if (!string.IsNullOrEmpty(recipient.IsIPv6))
                {
                    entry.trap_ipv6_enable_mode = recipient.IsIPv6 == "On" ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                    entry.trap_ipv6_enable_modeSpecified = true;
                }

                if (!string.IsNullOrEmpty(recipient.IsIpx))
                {
                    entry.trap_ipx_enable_mode = recipient.IsIpx == "On" ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                    entry.trap_ipx_enable_modeSpecified = true;
                }

                entry.trap_community = recipient.TrapCommunity;
                // Addresses are copied unchanged, including null and "", into the wrappers created
                // above. An address that was null because its wrapper was missing on the device
                // therefore comes back as a wrapper whose Value is null.
                entry.trap_ipv4_address.Value = recipient.TrapIPv4;
                entry.trap_ipv6_address.Value = recipient.TrapIPv6;
                entry.trap_ipx_address.Value = recipient.TrapIPX;

                returnValue.Add(entry);
            }

            // The output has one entry per UI recipient, in the same order.
            return returnValue.ToArray();
        }

        #endregion
    }
}
