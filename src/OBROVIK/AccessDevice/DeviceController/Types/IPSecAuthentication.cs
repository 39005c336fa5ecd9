/*
 * Models the authentication settings of one IPsec peer: mode, shared key, identity type and
 * identity. Init registers these four strings on the inherited savePropertiesNames list. Clone
 * gives the copy its own ListIdType. Equals compares the four settings and treats a missing value
 * on either side as a match.
 */
using System;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public class IPSecAuthentication : BaseDeviceControllerType
    {
        private string expirationVerification;

        public IPSecAuthentication()
        {
            // Starts with an empty list so callers can add identity-type choices without a null
            // check.
            this.ListIdType = new List<string>();
        }
        public String AuthenticationMode { get; set; }
        public String SharedKey { get; set; }
        public String IdType { get; set; }
        public List<String> ListIdType { get; set; }
        public String Id { get; set; }

        protected override void Init()
        {
            savePropertiesNames.Add("AuthenticationMode");
            savePropertiesNames.Add("SharedKey");
            savePropertiesNames.Add("IdType");
            savePropertiesNames.Add("Id");
        }

        public override object Clone()
        {
            IPSecAuthentication newIKE = (IPSecAuthentication)base.Clone();
            if (ListIdType != null)
            {
                // A new list holding the same strings, so adding to or removing from one object's
                // ListIdType does not change the other's.
                newIKE.ListIdType = new List<string>(ListIdType);
            }
            return newIKE;
        }

        public override bool Equals(object obj)
        {
            bool comparison = false;
            if (obj is IPSecAuthentication)
            {
                IPSecAuthentication secAut = (IPSecAuthentication)obj;
                // A null setting on either side counts as a match: Id null against "peer1" passes,
                // while "a" against "b" fails the whole comparison. ListIdType is not compared.
                comparison = (this.AuthenticationMode == null || secAut.AuthenticationMode == null || this.AuthenticationMode == secAut.AuthenticationMode)
                    && (this.SharedKey == null || secAut.SharedKey == null || this.SharedKey == secAut.SharedKey)
                    && (this.IdType == null || secAut.IdType == null || this.IdType == secAut.IdType)
                    && (this.Id == null || secAut.Id == null || this.Id == secAut.Id);
            }
            return comparison;

        }
    }
}
