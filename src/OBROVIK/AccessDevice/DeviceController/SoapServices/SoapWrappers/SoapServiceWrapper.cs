/*
 * Defines the shared way to read a full record list from a SOAP service. GetRecordList asks for a
 * count first and, only when it is positive, opens an enumeration, fills the list from it and then
 * destroys it. The handle returned by the open step is passed to the other two steps. Subclasses
 * supply each step, the lookup by id, and the forwarding of token changes to their proxy.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.SoapServices.SoapWrappers
{
    public abstract class SoapServiceWrapper<T>
    {
        private USERTOKEN_ENTRY _userToken;
        public USERTOKEN_ENTRY UserToken
        {
            get { return _userToken; }
            // Stores the token, then passes the new value to UserTokenValueChanged. Subclass
            // constructors give the token only to their proxy, so this field stays null until it
            // is assigned through this property.
            set
            {
                _userToken = value;
                UserTokenValueChanged(UserToken);
            }
        }

        public virtual string Url { get; set; }
        public virtual int Timeout { get; set; }

        protected SoapServiceWrapper()
        {
        }

        public List<T> GetRecordList()
        {
            List<T> retList = new List<T>();
            if (GetRecordCount() > 0)
            {
                var enumeration = CreateRecordEnumeration();
                RetrieveRecordList(enumeration, retList);
                // The destroy result is ignored. A count of 0 or less returns an empty list
                // without opening any enumeration.
                DesctroyRecordEnumeration(enumeration);
            }
            return retList;
        }

        protected abstract int GetRecordCount();
        protected abstract int CreateRecordEnumeration();
        protected abstract void RetrieveRecordList(int enumeration, List<T> list);
        protected abstract bool DesctroyRecordEnumeration(int enumeration);
        public abstract T SearchRecordById(string id);

        protected abstract void UserTokenValueChanged(USERTOKEN_ENTRY userToken);
    }
}
