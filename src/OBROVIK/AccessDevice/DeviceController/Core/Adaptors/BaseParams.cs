/*
 * Holds a network address. The constructor rejects null or empty input with ArgumentException, but
 * the Address setter accepts any value, including null.
 */
using System;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors
{
    public class BaseParams
    {
        private string _address = "127.0.0.1";

        public BaseParams(string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                throw new ArgumentException("Address field cannot be null or empty.");
            }

            _address = address;
        }

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }
    }
}
