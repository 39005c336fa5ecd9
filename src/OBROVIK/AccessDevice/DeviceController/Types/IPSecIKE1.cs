/*
 * Holds the IKE phase 1 proposal of an IPsec rule: Diffie-Hellman group, lifetime, phase 1 mode
 * and nullable on/off flags for encryption and hash algorithms. RegisterValue sets one flag at a
 * time by name, finding the matching Boolean? property by reflection. Init registers the scalar
 * settings and all flags on the inherited savePropertiesNames list, and Clone copies the
 * Diffie-Hellman choice list. Equals compares every setting and counts a null on either side as a
 * match.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public class IPSecIKE1 : BaseDeviceControllerType
    {
        /// <summary>
        /// Both constructors create an empty ListDeffieHellman; the three-argument one also sets
        /// the three strings and leaves every algorithm flag null.
        /// </summary>
        public IPSecIKE1()
        {
            ListDeffieHellman = new List<String>();
        }

        public IPSecIKE1(String diffieHellmanMode,
                        String lifeTime,
                        String ikePhase1Mode)
        {
            ListDeffieHellman = new List<String>();

            this.DiffieHellmanMode = diffieHellmanMode;
            this.LifeTime = lifeTime;
            this.IkePhase1Mode = ikePhase1Mode;

        }

        #region Properties

        public String DiffieHellmanMode { get; set; }
        /// <summary>
        /// Choice list only; it is neither registered in Init nor compared in Equals.
        /// </summary>
        public List<String> ListDeffieHellman { get; set; }
        public String LifeTime { get; set; }
        public String IkePhase1Mode { get; set; }
        public Boolean? _3DES { get; set; }
        public Boolean? AES { get; set; }
        public Boolean? AES_CBC_192 { get; set; }
        public Boolean? AES_CBC_256 { get; set; }
        public Boolean? MD5 { get; set; }
        public Boolean? SHA1 { get; set; }
        public Boolean? SHA256 { get; set; }
        public Boolean? SHA384 { get; set; }
        public Boolean? SHA512 { get; set; }
        public Boolean? AES_XCBC { get; set; }
        #endregion

        /// <summary>
        /// Scans all public properties and sets the one whose type is Boolean? and whose name
        /// matches exactly, case included. RegisterValue("SHA1", true) sets SHA1, while "sha1",
        /// "LifeTime" or an unknown name changes nothing. A null or empty name is ignored.
        /// </summary>
        public void RegisterValue(String name, Boolean? register)
        {
            if (!String.IsNullOrEmpty(name))
            {
                TypeInfo info = typeof(IPSecIKE1).GetTypeInfo();
                foreach (PropertyInfo p in info.GetProperties())
                {
                    if (p.PropertyType == typeof(Boolean?) && p.Name.Equals(name))
                    {
                        p.SetValue(this, register);
                    }

                }
            }
        }

        public override Boolean Equals(Object obj)
        {
            Boolean comparison = false;
            if (obj is IPSecIKE1)
            {
                IPSecIKE1 obj0 = (IPSecIKE1)obj;
                // Each setting passes if either side is null or both are equal, so an object with
                // every setting null equals any IPSecIKE1. AES true against AES false fails the
                // whole comparison. ListDeffieHellman is left out.
                comparison =
                    (this.DiffieHellmanMode == null || obj0.DiffieHellmanMode == null || this.DiffieHellmanMode == obj0.DiffieHellmanMode)
                 && (this.IkePhase1Mode == null || obj0.IkePhase1Mode == null || this.IkePhase1Mode == obj0.IkePhase1Mode)
                 && (this.LifeTime == null || obj0.LifeTime == null || this.LifeTime == obj0.LifeTime)
                 && (this._3DES == null || obj0._3DES == null || this._3DES == obj0._3DES)
                 && (this.AES == null || obj0.AES == null || this.AES == obj0.AES)
                 && (this.MD5 == null || obj0.MD5 == null || this.MD5 == obj0.MD5)
                 && (this.SHA1 == null || obj0.SHA1 == null || this.SHA1 == obj0.SHA1)
                 && (this.AES_CBC_192 == null || obj0.AES_CBC_192 == null || this.AES_CBC_192 == obj0.AES_CBC_192)
                 && (this.AES_CBC_256 == null || obj0.AES_CBC_256 == null || this.AES_CBC_256 == obj0.AES_CBC_256)
                 && (this.SHA256 == null || obj0.SHA256 == null || this.SHA256 == obj0.SHA256)
                 && (this.SHA384 == null || obj0.SHA384 == null || this.SHA384 == obj0.SHA384)
                 && (this.SHA512 == null || obj0.SHA512 == null || this.SHA512 == obj0.SHA512)
                 && (this.AES_XCBC == null || obj0.AES_XCBC == null || this.AES_XCBC == obj0.AES_XCBC);

            }

            return comparison;
        }

        protected override void Init()
        {
            savePropertiesNames.Add("DiffieHellmanMode");
            savePropertiesNames.Add("LifeTime");
            savePropertiesNames.Add("IkePhase1Mode");
            savePropertiesNames.Add("AES");
            savePropertiesNames.Add("_3DES");
            savePropertiesNames.Add("AES_CBC_192");
            savePropertiesNames.Add("AES_CBC_256");
            savePropertiesNames.Add("MD5");
            savePropertiesNames.Add("SHA1");
            savePropertiesNames.Add("SHA256");
            savePropertiesNames.Add("SHA384");
            savePropertiesNames.Add("SHA512");
            savePropertiesNames.Add("AES_XCBC");
        }

        public override object Clone()
        {
            // The copy gets its own list, so later list edits stay on one object.
            IPSecIKE1 newIKE = (IPSecIKE1)base.Clone();

            if (ListDeffieHellman != null)
            {
                newIKE.ListDeffieHellman = new List<string>(ListDeffieHellman);
            }


            return newIKE;
        }
    }
}
