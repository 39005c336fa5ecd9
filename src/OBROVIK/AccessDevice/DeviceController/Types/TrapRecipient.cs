namespace OBROVIK.AccessDevice.DeviceController.Types
{
    using System;
    using System.Text;

    /// <summary>
    /// SNMP Trap Recipient element.
    /// </summary>
    public class TrapRecipient : BaseDeviceControllerType
    {
        /// <summary>
        /// Trap community name.
        /// </summary>
        private string trapCommunity;
        /// <summary>
        /// IPv4 address
        /// </summary>
        private string trapIPv4;
        /// <summary>
        /// IPv6 address.
        /// </summary>
        private string trapIPv6;
        /// <summary>
        /// IPX address.
        /// </summary>
        private string trapIPX;
        /// <summary>
        /// Use IPv4 address.
        /// </summary>
        private string isIPv4;
        /// <summary>
        /// Use IPv6 address.
        /// </summary>
        private string isIPv6;
        /// <summary>
        /// Use IPX address.
        /// </summary>
        private string isIPX;
        /// <summary>
        /// Add paper.
        /// </summary>
        private string addPaper;
        /// <summary>
        /// Add toner.
        /// </summary>
        private string addToner;
        /// <summary>
        /// Low toner.
        /// </summary>
        private string lowToner;
        /// <summary>
        /// Almost full toner box.
        /// </summary>
        private string almostFullTonerBox;
        /// <summary>
        /// Full toner box.
        /// </summary>
        private string fullTonerBox;
        /// <summary>
        /// Cover is open.
        /// </summary>
        private string coverOpen;
        /// <summary>
        /// Paper is jammed.
        /// </summary>
        private string paperJam;
        /// <summary>
        /// Other messages.
        /// </summary>
        private string other;

        /// <summary>
        /// Gets or sets trap community.
        /// </summary>
        public string TrapCommunity
        {
            get { return this.trapCommunity; }
            set { this.trapCommunity = value; }
        }

        /// <summary>
        /// Gets or sets Trap IPv4 address.
        /// </summary>
        public string TrapIPv4
        {
            get { return this.trapIPv4; }
            set { this.trapIPv4 = value; }
        }

        /// <summary>
        /// Gets or sets Trap IPv6 address.
        /// </summary>
        public string TrapIPv6
        {
            get { return this.trapIPv6; }
            set { this.trapIPv6 = value; }
        }

        /// <summary>
        /// Gets or sets Trap IPX address.
        /// </summary>
        public string TrapIPX
        {
            get
            {
                // An empty value reads back as the all-zero IPX form while null stays null, so in
                // Equals only a null IPX acts as a blank.
                if (this.trapIPX == string.Empty)
                {
                    return "00000000:000000000000";
                }

                return this.trapIPX;
            }

            set { this.trapIPX = value; }
        }

        /// <summary>
        /// Gets or sets AddPaper
        /// </summary>
        public string AddPaper
        {
            get { return this.addPaper; }
            set { this.addPaper = value; }
        }

        /// <summary>
        /// Gets or sets AddToner
        /// </summary>
        public string AddToner
        {
            get { return this.addToner; }
            set { this.addToner = value; }
        }

        /// <summary>
        /// Gets or sets LowToner
        /// </summary>
        public string LowToner
        {
            get { return this.lowToner; }
            set { this.lowToner = value; }
        }

        /// <summary>
        /// Gets or sets AlmostFullTonerBox
        /// </summary>
        public string AlmostFullTonerBox
        {
            get { return this.almostFullTonerBox; }
            set { this.almostFullTonerBox = value; }
        }

        /// <summary>
        /// Gets or sets FullTonerBox
        /// </summary>
        public string FullTonerBox
        {
            get { return this.fullTonerBox; }
            set { this.fullTonerBox = value; }
        }

        /// <summary>
        /// Gets or sets CoverOpen
        /// </summary>
        public string CoverOpen
        {
            get { return this.coverOpen; }
            set { this.coverOpen = value; }
        }

        /// <summary>
        /// Gets or sets PaperJam
        /// </summary>
        public string PaperJam
        {
            get { return this.paperJam; }
            set { this.paperJam = value; }
        }

        /// <summary>
        /// Gets or sets Other
        /// </summary>
        public string Other
        {
            get { return this.other; }
            set { this.other = value; }
        }

        /// <summary>
        /// Gets or sets IsIPv4
        /// </summary>
        public string IsIPv4
        {
            get { return this.isIPv4; }
            set { this.isIPv4 = value; }
        }

        /// <summary>
        /// Gets or sets IsIPv6
        /// </summary>
        public string IsIPv6
        {
            get { return this.isIPv6; }
            set { this.isIPv6 = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use IPX.
        /// </summary>
        public string IsIpx
        {
            get { return this.isIPX; }
            set { this.isIPX = value; }
        }

        /// <summary>
        /// Compares two objects.
        /// </summary>
        /// <param name="obj">Object to compare with</param>
        /// <returns>
        /// True if both objects are equal.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Loose match. TrapCommunity must be identical, and the IPv4 and IPv6 addresses must
            // match after expansion, ignoring case. Every other field matches if it is equal or if
            // either side is null or empty, so two records can each match a third without matching
            // each other.
            bool isEqual = false;

            if (obj is TrapRecipient)
            {
                TrapRecipient compareWithObj = (TrapRecipient)obj;

                // TrapIPv4 and TrapIPv6 have no blank wildcard. Null, empty and a set address all
                // differ from one another.
                isEqual = compareWithObj.TrapCommunity == this.TrapCommunity &&

                    (compareWithObj.IsIPv4 == this.IsIPv4 || string.IsNullOrEmpty(this.IsIPv4) || string.IsNullOrEmpty(compareWithObj.IsIPv4)) &&

                    (compareWithObj.IsIPv6 == this.IsIPv6 || string.IsNullOrEmpty(this.IsIPv6) || string.IsNullOrEmpty(compareWithObj.IsIPv6)) &&

                    (compareWithObj.IsIpx == this.IsIpx || string.IsNullOrEmpty(this.IsIpx) || string.IsNullOrEmpty(compareWithObj.IsIpx)) &&

                    (this.GetExpandedIPAddress(compareWithObj.TrapIPv4) != null ? this.GetExpandedIPAddress(compareWithObj.TrapIPv4).ToLower() : null) == (this.GetExpandedIPAddress(this.TrapIPv4) != null ? this.GetExpandedIPAddress(this.TrapIPv4).ToLower() : null) &&

                    (this.GetExpandedIPAddress(compareWithObj.TrapIPv6) != null ? this.GetExpandedIPAddress(compareWithObj.TrapIPv6).ToLower() : null) == (this.GetExpandedIPAddress(this.TrapIPv6) != null ? this.GetExpandedIPAddress(this.TrapIPv6).ToLower() : null) &&

                    ((compareWithObj.TrapIPX != null ? compareWithObj.TrapIPX.ToLower() : null) == (this.TrapIPX != null ? this.TrapIPX.ToLower() : null) ||

                    string.IsNullOrEmpty(compareWithObj.TrapIPX) || string.IsNullOrEmpty(this.TrapIPX)) &&

                    (compareWithObj.AddPaper == this.AddPaper || string.IsNullOrEmpty(this.AddPaper) || string.IsNullOrEmpty(compareWithObj.AddPaper)) &&

                    (compareWithObj.AddToner == this.AddToner || string.IsNullOrEmpty(this.AddToner) || string.IsNullOrEmpty(compareWithObj.AddToner)) &&

                    (compareWithObj.LowToner == this.LowToner || string.IsNullOrEmpty(this.LowToner) || string.IsNullOrEmpty(compareWithObj.LowToner)) &&

                    (compareWithObj.AlmostFullTonerBox == this.AlmostFullTonerBox || string.IsNullOrEmpty(this.AlmostFullTonerBox) || string.IsNullOrEmpty(compareWithObj.AlmostFullTonerBox)) &&

                    (compareWithObj.FullTonerBox == this.FullTonerBox || string.IsNullOrEmpty(this.FullTonerBox) || string.IsNullOrEmpty(compareWithObj.FullTonerBox)) &&

                    (compareWithObj.CoverOpen == this.CoverOpen || string.IsNullOrEmpty(this.CoverOpen) || string.IsNullOrEmpty(compareWithObj.CoverOpen)) &&

                    (compareWithObj.PaperJam == this.PaperJam || string.IsNullOrEmpty(this.PaperJam) || string.IsNullOrEmpty(compareWithObj.PaperJam)) &&

                    (compareWithObj.Other == this.Other || string.IsNullOrEmpty(this.Other) || string.IsNullOrEmpty(compareWithObj.Other));
            }

            return isEqual;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TrapRecipient"/> class.
        /// </summary>
        public TrapRecipient()
        {
        }

        /// <summary>
        /// Performs object initialization.
        /// </summary>
        protected override void Init()
        {
            // TrapCommunity goes in the password-protector list, not the plain list, and must not
            // appear in both.
            base.savePropertiesNamesWithPasswordProtector.Add("TrapCommunity");

            // These names are plain strings that the compiler does not check against the
            // properties. They must keep the properties' exact spelling, including IsIpx.
            base.savePropertiesNames.Add("IsIPv4");
            base.savePropertiesNames.Add("IsIPv6");
            base.savePropertiesNames.Add("IsIpx");
            base.savePropertiesNames.Add("TrapIPv4");
            base.savePropertiesNames.Add("TrapIPv6");
            base.savePropertiesNames.Add("TrapIPX");
            base.savePropertiesNames.Add("AddPaper");
            base.savePropertiesNames.Add("AddToner");
            base.savePropertiesNames.Add("LowToner");
            base.savePropertiesNames.Add("CoverOpen");
            base.savePropertiesNames.Add("PaperJam");
            base.savePropertiesNames.Add("Other");
            base.savePropertiesNames.Add("AlmostFullTonerBox");
            base.savePropertiesNames.Add("FullTonerBox");
        }

        /// <summary>
        /// It expands the ip address provided as parameter and returns an ip
        /// with every group completely padded with zeros.
        /// if the ip address is for example 0.0.0.1 the returned value will be 000.000.000.001.
        /// for ipv6 the expanded address is prefixed with "A", so 0::1:0a:0b as input
        /// will return A0000:0000:0000:0000:0000:0001:000a:000b.
        /// addresses that cannot be parsed are returned unchanged.
        /// </summary>
        /// <param name="ipAddress">the ip address string to expand</param>
        /// <returns>the expanded address.</returns>
        private string GetExpandedIPAddress(string ipAddress)
        {
            // Null maps to null so that Equals treats two unset addresses as equal.
            if (ipAddress == null)
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();

            // is this ipv4?
            if (ipAddress.Contains("."))
            {
                char[] dotChrArr = { '.' };

                string[] ari = ipAddress.Split(dotChrArr);

                // Exactly four parts are required. Anything else, such as "1.2.3", comes back as
                // given.
                if (ari.Length != 4)
                {
                    // this is invalid ipv4 address return the original ip.
                    return ipAddress;
                }

                sb.AppendFormat("{0}.{1}.{2}.{3}", ari[0].PadLeft(3, '0'), ari[1].PadLeft(3, '0'), ari[2].PadLeft(3, '0'), ari[3].PadLeft(3, '0'));

                return sb.ToString();
            }
            else if (ipAddress.Contains(":"))
            {
                // A zone suffix is cut off from the first "%", so "fe80::1%4" compares as
                // "fe80::1".
                if (ipAddress.Contains("%"))
                {
                    ipAddress = ipAddress.Remove(ipAddress.IndexOf("%"), ipAddress.Length - ipAddress.IndexOf("%"));
                }

                char[] colonChrArr = { ':' };

                // Only the first "::" is used to split the address.
                int doubleColonIndex = ipAddress.IndexOf("::");

                // doesn't include ::
                if (doubleColonIndex == -1)
                {
                    string[] ari = ipAddress.Split(colonChrArr);

                    // Without "::", exactly eight groups are needed. Any other count comes back
                    // unchanged.
                    if (ari.Length != 8)
                    {
                        // invalid ip.
                        return ipAddress;
                    }

                    // Both compared sides get the "A" prefix, so it never changes whether two
                    // addresses match. For example, "fe80:0:0:0:0:0:0:1" becomes
                    // "Afe80:0000:0000:0000:0000:0000:0000:0001".
                    sb.AppendFormat("A{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}",
                        ari[0].PadLeft(4, '0'),
                        ari[1].PadLeft(4, '0'),
                        ari[2].PadLeft(4, '0'),
                        ari[3].PadLeft(4, '0'),
                        ari[4].PadLeft(4, '0'),
                        ari[5].PadLeft(4, '0'),
                        ari[6].PadLeft(4, '0'),
                        ari[7].PadLeft(4, '0'));

                    return sb.ToString();
                }
                else
                {
                    // so it contains ::                    
                    string firstPart = ipAddress.Substring(0, doubleColonIndex);

                    string secondPArt = ipAddress.Substring(doubleColonIndex + 2);

                    // Splitting an empty side yields one empty group, which pads to "0000". That
                    // is why the fill below subtracts both lengths. For example, "::1" gives [""]
                    // and ["1"], plus 6 filled groups, 8 in all:
                    // "A0000:0000:0000:0000:0000:0000:0000:0001".
                    string[] ari = firstPart.Split(colonChrArr);
                    string[] str = secondPArt.Split(colonChrArr);

                    sb.Append("A");
                    for (int i = 0; i < ari.Length; i++)
                    {
                        sb.AppendFormat("{0}:", ari[i].PadLeft(4, '0'));
                    }

                    // When the two sides already hold eight or more groups, this loop adds
                    // nothing.
                    for (int i = 0; i < (8 - ari.Length - str.Length); i++)
                    {
                        sb.Append("0000:");
                    }

                    for (int i = 0; i < str.Length; i++)
                    {
                        sb.AppendFormat("{0}:", str[i].PadLeft(4, '0'));
                    }

                    // Drops the trailing colon. Each side always contributes at least one group,
                    // so a trailing colon is always present here.
                    sb.Remove(sb.Length - 1, 1);

                    return sb.ToString();
                }
            }

            // Text with neither a dot nor a colon, including an empty string, is returned
            // unchanged.
            return ipAddress;
        }
    }
}
