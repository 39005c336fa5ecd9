/*
 * Holds the IKE phase 2 proposal of an IPsec rule: protocol, session time and data size, PFS and
 * Diffie-Hellman settings, lifetime measurement, ESN, and nullable on/off flags for encryption,
 * hash and GMAC algorithms. Flags are set by name through RegisterValue, or through
 * RegisterHashValue, which routes AES-GCM names to separate hash flags so they don't overwrite the
 * encryption flags of the same name. Equals compares settings with null as a wildcard and skips
 * some of them depending on this object's own PFS, lifetime and protocol settings. Clone copies
 * both choice lists so the copy does not share them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public class IPSecIKE2 : BaseDeviceControllerType
    {
        #region Contruct

        /// <summary>
        /// Both constructors create the two choice lists empty; the five-argument one also sets the
        /// strings and leaves every flag null.
        /// </summary>
        public IPSecIKE2()
        {
            ListLifetimeMeasurement = new List<string>();
            ListDeffieHellman = new List<String>();
        }

        public IPSecIKE2(String diffieHellmanMode,
                        String pfsMode,
                        String protocolMode,
                        String sessionDataSize,
                        String sessionTime)
        {
            ListLifetimeMeasurement = new List<string>();
            ListDeffieHellman = new List<String>();

            this.DiffieHellmanMode = diffieHellmanMode;
            this.PFSMode = pfsMode;
            this.ProtocolMode = protocolMode;
            this.SessionDataSize = sessionDataSize;
            this.SessionTime = sessionTime;
        }

        #endregion

        #region Properties
        public String ProtocolMode { get; set; }
        public String SessionTime { get; set; }
        public String SessionDataSize { get; set; }
        public String PFSMode { get; set; }
        public String DiffieHellmanMode { get; set; }
        /// <summary>
        /// ListDeffieHellman and ListLifetimeMeasurement hold choices only; neither is registered
        /// in Init or compared in Equals.
        /// </summary>
        public List<String> ListDeffieHellman { get; set; }
        public List<String> ListLifetimeMeasurement { get; set; }
        public Boolean? _3DES { get; set; }
        public Boolean? AES { get; set; }
        public Boolean? AES_CBC_192 { get; set; }
        public Boolean? AES_CBC_256 { get; set; }
        /// <summary>
        /// These AES_GCM flags are encryption flags; the HASH_AES_GCM flags below receive the same
        /// algorithm names when they are set through RegisterHashValue.
        /// </summary>
        public Boolean? AES_GCM_128 { get; set; }
        public Boolean? AES_GCM_192 { get; set; }
        public Boolean? AES_GCM_256 { get; set; }
        public Boolean? AES_CTR { get; set; }
        public Boolean? MD5 { get; set; }
        public Boolean? SHA1 { get; set; }
        public Boolean? SHA256 { get; set; }
        public Boolean? SHA384 { get; set; }
        public Boolean? SHA512 { get; set; }
        public Boolean? AES_XCBC { get; set; }
        public Boolean? HASH_AES_GCM_128 { get; set; }
        public Boolean? HASH_AES_GCM_192 { get; set; }
        public Boolean? HASH_AES_GCM_256 { get; set; }
        public Boolean? AES_GMAC_128 { get; set; }
        public Boolean? AES_GMAC_192 { get; set; }
        public Boolean? AES_GMAC_256 { get; set; }
        public String LifetimeMeasurement { get; set; }
        public String ESN { get; set; }
        #endregion

        /// <summary>Reflection nhanh value</summary>
        public void RegisterValue(String name, Boolean? register)
        {
            if (!String.IsNullOrEmpty(name))
            {
                // Scans all public properties and sets only the one whose type is Boolean? and
                // whose name matches exactly, case included. String properties such as ESN and
                // unknown names are left alone, and a null or empty name does nothing.
                TypeInfo info = typeof(IPSecIKE2).GetTypeInfo();
                foreach (PropertyInfo p in info.GetProperties())
                {
                    if (p.PropertyType == typeof(Boolean?) && p.Name.Equals(name))
                    {
                        p.SetValue(this, register);
                    }
                }
            }
        }

        /// <summary>
        /// Sets a hash flag by name. Names beginning with AES_GCM get the HASH_ prefix, so
        /// "AES_GCM_256" sets HASH_AES_GCM_256 and leaves the encryption flag AES_GCM_256
        /// untouched. Other names such as "SHA256" or "AES_GMAC_128" pass to RegisterValue
        /// unchanged.
        /// </summary>
        public void RegisterHashValue(String name, Boolean? register)
        {
            if (!String.IsNullOrEmpty(name))
            {
                //Nếu HASH = "AES_GCM_128, AES_GCM_192, AES_GCM_256" thì add thêm prefix trong TH trên Alcatel
                if (name.StartsWith("AES_GCM"))
                {
                    name = "HASH_" + name;
                }
                this.RegisterValue(name, register);

            }
        }

        public override Boolean Equals(Object obj)
        {
            Boolean comparison = false;
            if (obj is IPSecIKE2)
            {
                IPSecIKE2 obj0 = (IPSecIKE2)obj;
                // Every setting passes when either side is null or both are equal, but three rules
                // depend on this object only. PFSMode "OFF" skips the Diffie-Hellman check,
                // LifetimeMeasurement "Lifetime" skips SessionDataSize, and ProtocolMode "AH"
                // skips all encryption flags while hash and GMAC flags are still compared. So
                // a.Equals(b) and b.Equals(a) can differ: a with PFSMode "OFF" and
                // DiffieHellmanMode "14" against b with PFSMode null and "5" gives true one way
                // and false the other.
                comparison =
                    (this.PFSMode == "OFF" || (this.DiffieHellmanMode == null || obj0.DiffieHellmanMode == null || this.DiffieHellmanMode == obj0.DiffieHellmanMode))
                    && (this.PFSMode == null || obj0.PFSMode == null || this.PFSMode == obj0.PFSMode)
                    && (this.ProtocolMode == null || obj0.ProtocolMode == null || this.ProtocolMode == obj0.ProtocolMode)
                    && (this.LifetimeMeasurement == "Lifetime" || (this.SessionDataSize == null || obj0.SessionDataSize == null || this.SessionDataSize == obj0.SessionDataSize))
                    && (this.SessionTime == null || obj0.SessionTime == null || this.SessionTime == obj0.SessionTime)
                    && (this.ProtocolMode == "AH" || (this._3DES == null || obj0._3DES == null || this._3DES == obj0._3DES))
                    && (this.ProtocolMode == "AH" || (this.AES == null || obj0.AES == null || this.AES == obj0.AES))
                    && (this.ProtocolMode == "AH" || (this.AES_CBC_192 == null || obj0.AES_CBC_192 == null || this.AES_CBC_192 == obj0.AES_CBC_192))
                    && (this.ProtocolMode == "AH" || (this.AES_CBC_256 == null || obj0.AES_CBC_256 == null || this.AES_CBC_256 == obj0.AES_CBC_256))
                    && (this.ProtocolMode == "AH" || (this.AES_GCM_128 == null || obj0.AES_GCM_128 == null || this.AES_GCM_128 == obj0.AES_GCM_128))
                    && (this.ProtocolMode == "AH" || (this.AES_GCM_192 == null || obj0.AES_GCM_192 == null || this.AES_GCM_192 == obj0.AES_GCM_192))
                    && (this.ProtocolMode == "AH" || (this.AES_GCM_256 == null || obj0.AES_GCM_256 == null || this.AES_GCM_256 == obj0.AES_GCM_256))
                    && (this.ProtocolMode == "AH" || (this.AES_CTR == null || obj0.AES_CTR == null || this.AES_CTR == obj0.AES_CTR))
                    && ((this.MD5 == null || obj0.MD5 == null || this.MD5 == obj0.MD5))
                    && ((this.SHA1 == null || obj0.SHA1 == null || this.SHA1 == obj0.SHA1))
                    && ((this.SHA256 == null || obj0.SHA256 == null || this.SHA256 == obj0.SHA256))
                    && ((this.SHA384 == null || obj0.SHA384 == null || this.SHA384 == obj0.SHA384))
                    && ((this.SHA512 == null || obj0.SHA512 == null || this.SHA512 == obj0.SHA512))
                    && ((this.AES_XCBC == null || obj0.AES_XCBC == null || this.AES_XCBC == obj0.AES_XCBC))
                    && ((this.HASH_AES_GCM_192 == null || obj0.HASH_AES_GCM_192 == null || this.HASH_AES_GCM_192 == obj0.HASH_AES_GCM_192))
                    && ((this.HASH_AES_GCM_128 == null || obj0.HASH_AES_GCM_128 == null || this.HASH_AES_GCM_128 == obj0.HASH_AES_GCM_128))
                    && ((this.HASH_AES_GCM_256 == null || obj0.HASH_AES_GCM_256 == null || this.HASH_AES_GCM_256 == obj0.HASH_AES_GCM_256))
                    && ((this.AES_GMAC_128 == null || obj0.AES_GMAC_128 == null || this.AES_GMAC_128 == obj0.AES_GMAC_128))
                    && ((this.AES_GMAC_192 == null || obj0.AES_GMAC_192 == null || this.AES_GMAC_192 == obj0.AES_GMAC_192))
                    && ((this.AES_GMAC_256 == null || obj0.AES_GMAC_256 == null || this.AES_GMAC_256 == obj0.AES_GMAC_256))
                    && (this.LifetimeMeasurement == null || obj0.LifetimeMeasurement == null || this.LifetimeMeasurement == obj0.LifetimeMeasurement)
                    && (this.ESN == null || obj0.ESN == null || this.ESN == obj0.ESN);


            }

            // False when obj is null or not an IPSecIKE2.
            return comparison;
        }

        /// <summary>
        /// Registers the scalar settings and every flag on the inherited savePropertiesNames list;
        /// the two choice lists are not included.
        /// </summary>
        protected override void Init()
        {
            savePropertiesNames.Add("DiffieHellmanMode");
            savePropertiesNames.Add("IkePhase2Mode");
            savePropertiesNames.Add("AES");
            savePropertiesNames.Add("_3DES");
            savePropertiesNames.Add("AES_CBC_192");
            savePropertiesNames.Add("AES_CBC_256");
            savePropertiesNames.Add("AES_GCM_128");
            savePropertiesNames.Add("AES_GCM_192");
            savePropertiesNames.Add("AES_GCM_256");
            savePropertiesNames.Add("AES_CTR");
            savePropertiesNames.Add("MD5");
            savePropertiesNames.Add("SHA1");
            savePropertiesNames.Add("SHA256");
            savePropertiesNames.Add("SHA384");
            savePropertiesNames.Add("SHA512");
            savePropertiesNames.Add("AES_XCBC");
            savePropertiesNames.Add("HASH_AES_GCM_128");
            savePropertiesNames.Add("HASH_AES_GCM_192");
            savePropertiesNames.Add("HASH_AES_GCM_256");
            savePropertiesNames.Add("AES_GMAC_128");
            savePropertiesNames.Add("AES_GMAC_192");
            savePropertiesNames.Add("AES_GMAC_256");
            savePropertiesNames.Add("ProtocolMode");
            savePropertiesNames.Add("SessionTime");
            savePropertiesNames.Add("SessionDataSize");
            savePropertiesNames.Add("PFSMode");
            savePropertiesNames.Add("LifetimeMeasurement");
            savePropertiesNames.Add("ESN");
        }

        public override object Clone()
        {
            // After base.Clone, each non-null list is replaced by a new list with the same
            // strings, so list edits on the copy don't reach this object.
            IPSecIKE2 newIKE = (IPSecIKE2)base.Clone();

            if (ListDeffieHellman != null)
            {
                newIKE.ListDeffieHellman = new List<string>(ListDeffieHellman);
            }

            if (ListLifetimeMeasurement != null)
            {
                newIKE.ListLifetimeMeasurement = new List<string>(ListLifetimeMeasurement);
            }

            return newIKE;
        }
    }
}
