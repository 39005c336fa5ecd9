/*
 * Models one IPsec rule of a device: name, enable state, IPv4 or IPv6 local address, remote peer,
 * key management and encapsulation, plus nested IKE phase 1 and 2 proposals, local and remote
 * authentication and a manual key. Init registers the scalar settings, while GetXmlElement and
 * ParceXmlElement carry each nested object as a named child element. Equals matches rules setting
 * by setting with null as a wildcard, using the nested types' Equals and CompareIPv6Logic for IPv6
 * addresses. Clone deep-copies the nested objects.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public class IPSecRule : BaseDeviceControllerType
    {
        private static readonly Microsoft.Extensions.Logging.ILogger<IPSecRule> logger = OBROVIK.Utility.Common.Log.Logger.Create<IPSecRule>();

        public const int KEY_MANAGEMENT_INDEX_IKE_V_1 = 0;
        public const int KEY_MANAGEMENT_INDEX_IKE_V_2 = 1;
        public const int KEY_MANAGEMENT_INDEX_MANUAL = 2;
        public const int CAPSULATION_MODE_TRANSPORT = 0;
        public const int CAPSULATION_MODE_TUNNEL = 1;

        public IPSecRule()
        {
            this.ListKeyManagement = new List<String>();
        }

        #region Properis

        public String Name { get; set; }
        public String EnableMode { get; set; }
        public String IPMode { get; set; }
        public String IPv4Address { get; set; }
        public String SubnetMask { get; set; }
        public String IPv6Address { get; set; }
        public Int32? Prefix { get; set; }
        public IPSecIKE1 IkePhase1 { get; set; }
        public IPSecIKE2 IkePhase2 { get; set; }
        public String RemotePeerAddress { get; set; }
        public String KeyManagementType { get; set; }
        public List<String> ListKeyManagement { get; set; }
        public String CapsulationMode { get; set; }
        public IPSecAuthentication LocalAuthentication { get; set; }
        public IPSecAuthentication RemoteAuthentication { get; set; }
        public IPSecManualKey ManualKey { get; set; }

        #endregion

        public override Boolean Equals(Object obj)
        {
            Boolean comparison = false;
            if (obj is IPSecRule)
            {
                IPSecRule secRule = (IPSecRule)obj;

                // Nested objects pass when either is null, both are the same instance, or their
                // own Equals agrees. secRule's Equals is called with this as argument, which
                // matters because IPSecIKE2.Equals depends on its own PFS, lifetime and protocol
                // settings.
                comparison =
                 (secRule.IkePhase1 == null || this.IkePhase1 == null || secRule.IkePhase1 == this.IkePhase1 || (secRule.IkePhase1 != null && this.IkePhase1 != null && secRule.IkePhase1.Equals(this.IkePhase1)))
                 && (secRule.IkePhase2 == null || this.IkePhase2 == null || secRule.IkePhase2 == this.IkePhase2 || (secRule.IkePhase2 != null && this.IkePhase2 != null && secRule.IkePhase2.Equals(this.IkePhase2)))
                 && (secRule.EnableMode == null || this.EnableMode == null || secRule.EnableMode == this.EnableMode)
                 && (secRule.IPMode == null || this.IPMode == null || secRule.IPMode == this.IPMode);

                // IPv4 fields are compared when both modes are null or either is "IPV4"; with
                // modes "IPV4" and "IPV6" the IPMode clause above is already false. Example: modes
                // null and "IPV4" compare only the IPv4 fields.
                if ((secRule.IPMode == null && this.IPMode == null) || (secRule.IPMode == "IPV4" || this.IPMode == "IPV4"))
                {
                    comparison = comparison
                         && (secRule.IPv4Address == null || this.IPv4Address == null || secRule.IPv4Address == this.IPv4Address)
                         && (secRule.SubnetMask == null || this.SubnetMask == null || secRule.SubnetMask == this.SubnetMask);
                }

                // The IPv6 address goes through CompareIPv6Logic with secRule's address first, so
                // a compressed and a full spelling can match; when both modes are null both
                // address families are checked.
                if ((secRule.IPMode == null && this.IPMode == null) || (secRule.IPMode == "IPV6" || this.IPMode == "IPV6"))
                {
                    comparison = comparison
                     && (secRule.IPv6Address == null || this.IPv6Address == null || CompareIPv6Logic(secRule.IPv6Address, IPv6Address))
                     && (secRule.Prefix == null || this.Prefix == null || secRule.Prefix == this.Prefix);
                }
                // Chek du trung key manager
                comparison = comparison
                    && (secRule.KeyManagementType == null || this.KeyManagementType == null || secRule.KeyManagementType.Equals(this.KeyManagementType));

                comparison = comparison
                    && (secRule.CapsulationMode == null || this.CapsulationMode == null || secRule.CapsulationMode.Equals(this.CapsulationMode));
                // check trung dia chi doi tac
                comparison = comparison
                     && (secRule.RemotePeerAddress == null || this.RemotePeerAddress == null
                     || this.ComparePeerRemoteAddress(IPMode, secRule.RemotePeerAddress, this.RemotePeerAddress));

                comparison = comparison
                     && (secRule.LocalAuthentication == null || this.LocalAuthentication == null
                     || (secRule.LocalAuthentication == this.LocalAuthentication || (secRule.LocalAuthentication != null && this.LocalAuthentication != null && secRule.LocalAuthentication.Equals(this.LocalAuthentication))));

                comparison = comparison
                     && (secRule.RemoteAuthentication == null || this.RemoteAuthentication == null
                     || (secRule.RemoteAuthentication == this.RemoteAuthentication || (secRule.RemoteAuthentication != null && this.RemoteAuthentication != null && secRule.RemoteAuthentication.Equals(this.RemoteAuthentication))));

                comparison = comparison
                     && (secRule.ManualKey == null || this.ManualKey == null
                     || (secRule.ManualKey == this.ManualKey || (secRule.ManualKey != null && this.ManualKey != null && secRule.ManualKey.Equals(this.ManualKey))));

            }

            return comparison;
        }

        /// <summary>
        /// Compares two peer addresses by mode: "IPV6" uses CompareIPv6Logic, and anything else
        /// uses an ordinal string Equals. pv must not be null; Equals only calls this after
        /// checking both addresses for null.
        /// </summary>
        public Boolean ComparePeerRemoteAddress(string Ipmode, string pv, string dv)
        {
            if (Ipmode == "IPV6")
            {
                return CompareIPv6Logic(pv, dv);
            }
            else
            {
                return pv.Equals(dv);
            }
        }

        /// <summary>
        /// Decides whether two IPv6 strings name the same address. It accepts exact equality,
        /// eight-group forms that differ only in leading zeros or letter case, and forms where a
        /// run of zero groups in pv lines up with a :: or zero groups in dv. pv is first rewritten
        /// into a normal form, then walked side by side with dv's parts.
        /// </summary>
        public Boolean CompareIPv6Logic(string pv_ipv6, string dv_ipv6)
        {
            if (pv_ipv6.Equals(dv_ipv6))
            {
                return true;
            }
            // Builds pv's normal form: nonzero groups lose leading zeros and an all-zero group
            // becomes an empty part. countContinueZero counts every zero group so far and is never
            // reset, so once more than two have been seen, a zero group that follows a nonzero one
            // is written as 0. Example: "2001:0db8:0000:0000:0000:0000:0000:0001" becomes
            // "2001:db8::::::1", which splits into 2001, db8, five empty parts and 1.
            String[] arr = pv_ipv6.Split(':');
            string ipv6String = String.Empty;
            bool isCompreseZero = false;
            int countContinueZero = 0;
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i].TrimStart('0') == "")
                {
                    if (countContinueZero > 2 && !isCompreseZero)
                    {
                        if (i < (arr.Length - 1))
                        {
                            ipv6String += "0:";
                        }
                        else
                        {
                            ipv6String += "0";
                        }
                    }
                    else
                    {
                        ipv6String += ":";
                    }
                    countContinueZero++;
                    isCompreseZero = true;
                }
                else
                {
                    ipv6String += arr[i].TrimStart('0');
                    isCompreseZero = false;
                    if (i < (arr.Length - 1))
                    {
                        ipv6String += ":";
                    }
                }
            }
            ipv6String = ipv6String.ToLower();

            String[] arr1 = dv_ipv6.Split(':');
            String[] arr2 = ipv6String.Split(':');
            //cấu trúc đầy đủ
            if (arr1.Length == 8)
            {
                // When dv has all eight groups but pv does not, the call repeats with the
                // arguments swapped, so the shorter form becomes dv and goes through the walk
                // below. For example, pv "2001:db8::1" against a full dv takes this path.
                if (arr.Length != 8)
                {
                    return CompareIPv6Logic(dv_ipv6, pv_ipv6);
                }
                // Both forms have eight groups: they match if every group agrees after stripping
                // leading zeros and lower-casing, so "0DB8" equals "db8".
                for (int k = 0; k < 8; k++)
                {
                    if (arr1[k].TrimStart('0').ToLower() != arr[k].TrimStart('0').ToLower())
                    {
                        return false;
                    }
                }
                return true;
            }
            // Non-empty parts of pv's normal form must equal dv's parts exactly and in order. At
            // pv's first empty part, dv's run of empty or "0" parts (counti) and pv's run of empty
            // parts (countj) are skipped. pv may skip more than dv only if dv skipped at most two,
            // and then prefixEmpty makes any later empty parts compare literally.
            bool prefixEmpty = false;//bỏ qua prefix đầu tiên là rỗng
            for (int i = 0, j = 0; i < arr2.Length && j < arr1.Length; i++)
            {
                if (arr2[i] != "" || prefixEmpty)
                {
                    if (arr2[i] == arr1[j])
                    {
                        j++;
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    int countj = 0, counti = 0;
                    while (j < arr1.Length && (arr1[j] == "" || arr1[j] == "0"))
                    {
                        j++;
                        counti++;
                    }
                    while (i < arr2.Length && arr2[i] == "")
                    {
                        i++;
                        countj++;
                    }
                    // Steps back one so the loop's i++ lands on pv's first part after the empty
                    // run.
                    i--;
                    if (countj < counti)
                    {
                        return false;
                    }//trùng nhưng bị cắt
                    else if (counti < countj)
                    {
                        if (counti > 2)
                        {
                            return false;
                        }
                        else
                        {
                            prefixEmpty = true;
                        }   //trùng,không phải cắt   
                    }
                }
            }
            // Reached when either part list runs out. Example: pv parts 2001, db8, five empties
            // and 1 against dv "2001:db8::1" (2001, db8, empty, 1). 2001 and db8 match, dv skips 1
            // and pv skips 5, prefixEmpty is set, and 1 matches 1, giving true.
            return true;


        }

        /// <summary>
        /// Only scalar settings are registered here; the nested objects are written and read as
        /// child elements by the two overrides below, and ListKeyManagement is not listed.
        /// </summary>
        protected override void Init()
        {
            savePropertiesNames.Add("Name");
            savePropertiesNames.Add("EnableMode");
            savePropertiesNames.Add("IPMode");
            savePropertiesNames.Add("IPv4Address");
            savePropertiesNames.Add("SubnetMask");
            savePropertiesNames.Add("IPv6Address");
            savePropertiesNames.Add("Prefix");
            savePropertiesNames.Add("RemotePeerAddress");
            savePropertiesNames.Add("KeyManagementType");
            savePropertiesNames.Add("CapsulationMode");
        }

        public override XmlElement GetXmlElement(XmlElement childXmlElement)
        {
            // After the base call on the same element, each non-null nested object is written into
            // a new child element created from the element's owning document, and null ones are
            // left out. These element names must match the ones ParceXmlElement looks for, or a
            // round trip loses that object.
            base.GetXmlElement(childXmlElement);

            #region IKE phase 1  >

            if (this.IkePhase1 != null)
            {
                XmlElement ikeRule1 = childXmlElement.OwnerDocument.CreateElement("IkePhase1");
                this.IkePhase1.GetXmlElement(ikeRule1);

                childXmlElement.AppendChild(ikeRule1);
            }

            #endregion

            #region IKE phase 2 >

            if (this.IkePhase2 != null)
            {
                XmlElement ikeRule2 = childXmlElement.OwnerDocument.CreateElement("IkePhase2");
                this.IkePhase2.GetXmlElement(ikeRule2);

                childXmlElement.AppendChild(ikeRule2);
            }

            #endregion

            #region Local Authentication >

            if (this.LocalAuthentication != null)
            {
                XmlElement locAuthXml = childXmlElement.OwnerDocument.CreateElement("LocalAuthentication");
                this.LocalAuthentication.GetXmlElement(locAuthXml);

                childXmlElement.AppendChild(locAuthXml);
            }

            #endregion

            #region Remote Authentication >

            if (this.RemoteAuthentication != null)
            {
                XmlElement remoteAuthXml = childXmlElement.OwnerDocument.CreateElement("RemoteAuthentication");
                this.RemoteAuthentication.GetXmlElement(remoteAuthXml);

                childXmlElement.AppendChild(remoteAuthXml);
            }

            #endregion

            #region Manual Key >

            if (this.ManualKey != null)
            {
                XmlElement manualKeyXml = childXmlElement.OwnerDocument.CreateElement("ManualKey");
                this.ManualKey.GetXmlElement(manualKeyXml);

                childXmlElement.AppendChild(manualKeyXml);
            }

            #endregion

            return childXmlElement;
        }

        public override void ParceXmlElement(XmlElement xmlElement)
        {
            base.ParceXmlElement(xmlElement);

            // Each child whose name is one of the five nested names replaces the matching property
            // with a newly parsed object. Other names are skipped, and a missing name leaves the
            // property as it was.
            foreach (XmlElement itemChild in xmlElement.ChildNodes)
            {
                if (itemChild.Name == "IkePhase1")
                {
                    this.IkePhase1 = new IPSecIKE1();
                    // These four flags are set to null before parsing, so any of them absent from
                    // the XML stays null, which the IKE Equals methods treat as matching any
                    // value.
                    this.IkePhase1._3DES = null;
                    this.IkePhase1.AES = null;
                    this.IkePhase1.MD5 = null;
                    this.IkePhase1.SHA1 = null;
                    this.IkePhase1.ParceXmlElement(itemChild);
                }
                else if (itemChild.Name == "IkePhase2")
                {
                    this.IkePhase2 = new IPSecIKE2();
                    this.IkePhase2._3DES = null;
                    this.IkePhase2.AES = null;
                    this.IkePhase2.MD5 = null;
                    this.IkePhase2.SHA1 = null;
                    this.IkePhase2.ParceXmlElement(itemChild);

                }
                else if (itemChild.Name == "LocalAuthentication")
                {
                    this.LocalAuthentication = new IPSecAuthentication();
                    this.LocalAuthentication.ParceXmlElement(itemChild);
                }
                else if (itemChild.Name == "RemoteAuthentication")
                {
                    this.RemoteAuthentication = new IPSecAuthentication();
                    this.RemoteAuthentication.ParceXmlElement(itemChild);
                }
                else if (itemChild.Name == "ManualKey")
                {
                    this.ManualKey = new IPSecManualKey();
                    this.ManualKey.ParceXmlElement(itemChild);
                }
            }
        }

        public override object Clone()
        {
            // Beyond base.Clone, the list and each non-null nested object are copied through their
            // own Clone, so editing the copy's proposals, authentication or manual key leaves this
            // rule unchanged.
            IPSecRule newIp = (IPSecRule)base.Clone();

            if (ListKeyManagement != null)
            {
                newIp.ListKeyManagement = new List<string>(ListKeyManagement);
            }
            if (IkePhase1 != null)
            {
                newIp.IkePhase1 = (IPSecIKE1)IkePhase1.Clone();
            }
            if (IkePhase2 != null)
            {
                newIp.IkePhase2 = (IPSecIKE2)IkePhase2.Clone();
            }
            if (LocalAuthentication != null)
            {
                newIp.LocalAuthentication = (IPSecAuthentication)LocalAuthentication.Clone();
            }
            if (RemoteAuthentication != null)
            {
                newIp.RemoteAuthentication = (IPSecAuthentication)RemoteAuthentication.Clone();
            }
            if (ManualKey != null)
            {
                newIp.ManualKey = (IPSecManualKey)ManualKey.Clone();
            }

            return newIp;
        }
    }
}
