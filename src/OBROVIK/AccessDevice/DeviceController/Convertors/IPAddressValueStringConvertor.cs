/*
 * Converts a device object's Value member, and its ValueSpecified flag when present, to address
 * text for the screen and back, all through reflection. Vo2Ui reads Value and rewrites text that
 * parses as an address: a colon sends it to IPv6ToString, otherwise IPv4Parse strips leading
 * zeros. Ui2Vo rewrites the screen text the same way, creates the object named by the property's
 * type name, sets the flag to true and stores the text in Value. Initialize must run before Ui2Vo,
 * because it stores the property whose type name Ui2Vo resolves. Both conversions log any
 * exception and return null.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Xml;
using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Converts a device object's Value member between IP text and the form the screen shows,
    /// keeping leading zeros out of each part.
    /// </summary>
    internal class IPAddressValueStringConvertor : IPropertyConvertor
    {
        #region Private Members
        /// <summary>
        /// This is the assembly that Ui2Vo searches for the device object type, so that type must
        /// be defined in the same assembly as this convertor.
        /// </summary>
        private readonly Assembly _coreServiceAssembly = typeof (IPAddressValueStringConvertor).GetTypeInfo().Assembly;
        private const string SPECIFIED = @"ValueSpecified";
        private const string PROPERTY = "Value";
        /// <summary>
        /// Set only by Initialize; if Ui2Vo runs before it, reading PropertyTypeName throws, and
        /// the caught exception makes the result null.
        /// </summary>
        private KmwsProperty _kmwsProperty;
        private static readonly ILogger logger = Logger.Create<IPAddressValueStringConvertor>();

        #endregion Private Members

        #region IPropertyConvertor Implementation
        /// <summary>
        /// The convertor data is ignored, because this conversion uses no mapping table.
        /// </summary>
        public void Initialize(List<XmlNode> convertorData, KmwsProperty kmwsProperty)
        {
            _kmwsProperty = kmwsProperty;
        }

        public object Vo2Ui(object value)
        {
            try
            {
                // Null input gives null, which differs from the empty string returned when the
                // object exists but its Value is null.
                if (value == null)
                {
                    return null;
                }

                string valuePropertyName = PROPERTY;
                PropertyInfo valueProperty = value.GetType().GetTypeInfo().GetProperty(valuePropertyName);
                string specifiedPropertyName = SPECIFIED;
                PropertyInfo valueSpecifiedProperty = value.GetType().GetTypeInfo().GetProperty(specifiedPropertyName);

                // An object with no Value member reads as null instead of throwing.
                if (valueProperty == null)
                {
                    return null;
                }

                if (valueSpecifiedProperty != null)
                {
                    // The Specified flag is read through ToString and bool.Parse; false makes the
                    // value read as null.
                    if (!bool.Parse(valueSpecifiedProperty.GetValue(value, null).ToString()))
                    {
                        return null;
                    }
                }

                object val = valueProperty.GetValue(value, null);
                if (val == null)
                {
                    return "";
                }

                IPAddress ipAddress;
                // Value need not be a string; its ToString text is what gets parsed and rewritten.
                if (IPAddress.TryParse(val.ToString(), out ipAddress))
                {
                    // A colon marks IPv6; everything else parsed is treated as IPv4 and rewritten
                    // without leading zeros.
                    if (val.ToString().Contains(":"))
                    {
                        return IPv6ToString(ipAddress);
                    }

                    // If the text parses but does not split into exactly four dot-separated parts,
                    // IPv4Parse returns null, so the screen shows null.
                    return IPv4Parse(val.ToString());
                }

                // Text that does not parse as an address is passed on unchanged.
                return val;
            }
            catch (Exception e)
            {
                logger.LogError("Vo2Ui(): Exception caught:", e);
                return null;
            }
        }

        public object Ui2Vo(object value)
        {
            try
            {
                if (value == null)
                {
                    return null;
                }

                IPAddress ipAddress;
                // The input is trimmed before parsing, so surrounding spaces do not stop an
                // address from being recognised.
                if (IPAddress.TryParse(value.ToString().Trim(), out ipAddress))
                {
                    if (value.ToString().Contains(":"))
                    {
                        value = IPv6ToString(ipAddress);
                    }
                    else
                    {
                        // Trimmed before rewriting; text that does not parse is stored as given,
                        // untrimmed.
                        value = IPv4Parse(value.ToString().Trim());
                    }
                }

                // The property's type name must resolve in this assembly, or creating the object
                // throws and null is returned.
                object returnValue = Activator.CreateInstance(_coreServiceAssembly.GetType(_kmwsProperty.PropertyTypeName));
                string valuePropertyName = PROPERTY;
                PropertyInfo valueProperty = returnValue.GetType().GetTypeInfo().GetProperty(valuePropertyName);
                string specifiedPropertyName = SPECIFIED;
                PropertyInfo valueSpecifiedProperty = returnValue.GetType().GetTypeInfo().GetProperty(specifiedPropertyName);

                // If the created type has no Value member, the new object is thrown away and null
                // is returned.
                if (valueProperty == null)
                {
                    return null;
                }

                if (valueSpecifiedProperty != null)
                {
                    // The flag is set so the Value is treated as present; without it the stored
                    // address would read back as null in Vo2Ui.
                    valueSpecifiedProperty.SetValue(returnValue, true, null);
                }

                // The address is stored as a string, so a Value member of another type makes
                // SetValue throw, and null is returned.
                valueProperty.SetValue(returnValue, value, null);

                return returnValue;
            }

            catch (Exception e)
            {
                logger.LogError("Ui2Vo(): Exception caught:", e);
                return null;
            }
        }

        #endregion IPropertyConvertor Implementation

        private string IPv4Parse(string strIP)
        {
            if (String.IsNullOrEmpty(strIP))
            {
                return strIP;
            }
            char[] del = { '.' };
            string[] array = strIP.Split(del);

            if (array.Length != 4)
            {
                return null;
            }
            
            for (int i = 0; i < array.Length; i++)
            {
                while (array[i].Length > 0 && array[i][0] == '0')
                {
                    array[i] = array[i].Substring(1);
                }
                if (array[i].Length == 0)
                {
                    array[i] = "0";
                }
            }
          
            // The parts are joined with a dot after each one, and then the final dot is removed.
            strIP = "";
            for (int i = 0; i < array.Length; i++)
            {
                strIP += array[i] + del[0];
            }
            strIP = strIP.Remove(strIP.Length - 1);

            return strIP;
        }

        /// <summary>
        /// Builds lowercase IPv6 text that shortens only the longest run of zero groups, the first
        /// one on a tie.
        /// </summary>
        private string IPv6ToString(IPAddress address)
        {
            try
            {
                string retVal = "";
                // The loops below read sixteen bytes as eight two-byte groups.
                byte[] bytes = address.GetAddressBytes();

                // Reversing the bytes, reading little-endian words and then reversing the word
                // list yields the eight groups in network order on a little-endian host.
                Array.Reverse(bytes);

                // Once the chosen run has been written as "::", this flag sends any later zero
                // groups down the ordinary branches, so they print as "0".
                bool zeroExists = false;
                List<ushort> ipSections = new List<ushort>(8);

                for (int i = 0; i < 16; i += 2)
                {
                    ushort section = BitConverter.ToUInt16(bytes, i);
                    ipSections.Add(section);
                }
                ipSections.Reverse();

                // A value of -1 means no run of two or more zero groups was found, so the address
                // is written out in full.
                int zeroIndex = -1;
                // Starts at one so a lone zero group is never shortened; "1:0:2:0:0:3:4:5"
                // shortens only the pair.
                int zeroes = 1;
                for (int i = 0; i < 8; i++)
                {
                    if (ipSections[i] - 0 == 0)
                    {
                        int zeroes2 = 1;
                        int zeroIndex2 = i;
                        // The inner loop moves i to the last zero of the run, so the outer loop
                        // carries on after the run instead of counting its tail as a new run.
                        while (i < 7)
                        {
                            if (ipSections[i + 1] - 0 != 0)
                            {
                                break;
                            }
                            zeroes2++;
                            i++;
                        }
                        // For example, "1:0:0:2:0:0:0:3" has runs of two at index 1 and three at
                        // index 4, so zeroIndex becomes 4 and the result is "1:0:0:2::3".
                        if (zeroes2 > zeroes)
                        {
                            zeroes = zeroes2;
                            zeroIndex = zeroIndex2;
                        }
                    }
                }

                for (int i = 0; i < 8; i++)
                {
                    ushort section = ipSections[i];
                    if (section == 0 && !zeroExists)
                    {
                        if (i == zeroIndex)
                        {
                            zeroExists = true;
                            // Moves i to the last zero group of the chosen run, so the following
                            // groups are written straight after the "::".
                            while (i < 7)
                            {
                                section = ipSections[i + 1];
                                if (section != 0)
                                {
                                    break;
                                }
                                i++;
                            }

                            // Handles a leading run ("::1"), a run after text, and a trailing run
                            // ("1::").
                            if (retVal.Length == 0)
                            {
                                retVal = "::";
                            }
                            else if (retVal[retVal.Length - 1] == ':')
                            {
                                retVal = retVal + ":";
                            }
                            else
                            {
                                retVal = retVal + "::";
                            }
                        }
                        else
                        {
                            if (retVal.Length == 0)
                            {
                                // The "x" format gives lowercase hexadecimal with no leading
                                // zeros, so a zero group prints as "0".
                                retVal = section.ToString("x");
                            }
                            else if (retVal[retVal.Length - 1] == ':')
                            {
                                retVal = retVal + section.ToString("x");
                            }
                            else
                            {
                                retVal = retVal + ":" + section.ToString("x");
                            }
                        }
                    }
                    else if (retVal.Length == 0)
                    {
                        retVal = section.ToString("x");
                    }
                    else if (retVal[retVal.Length - 1] == ':')
                    {
                        // Only "::" leaves the text ending in a colon, so the group that follows
                        // is joined without adding another colon.
                        retVal = retVal + section.ToString("x");
                    }
                    else
                    {
                        retVal = retVal + ":" + section.ToString("x");
                    }

                }
                return retVal;
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown.
                logger.LogError("CorrectIPv6(): Exception caught:", e);
            }
            // Falls back to the platform's own text form if building the string throws.
            return address.ToString();
        }
    }
}
