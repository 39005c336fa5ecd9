/*
 * Wraps an IPAddress with an optional netmask and domain. The Hashtable constructor reads the
 * "address", "netmask" and "domain" keys that ToHashtable writes back, so a table can make a round
 * trip through a Target.
 */
using System;
using System.Collections;
using System.Net;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors
{
    public class Target
    {
        protected IPAddress Address;

        private string _netmask;
        private string _domain;

        /// <summary>
        /// A missing address throws ArgumentException and an unparsable one throws FormatException
        /// from IPAddress.Parse. Missing netmask or domain keys leave those fields null, while a
        /// non-string value throws InvalidCastException.
        /// </summary>
        public Target(Hashtable targetinfo)
        {
            if (targetinfo == null)            
                throw new ArgumentException("targetinfo parameter is null.");
            
            string address = (string)targetinfo["address"];
            if (address == null)            
                throw new ArgumentException("address is null.");
            
            Address = IPAddress.Parse(address);
            _netmask = (string)targetinfo["netmask"];
            _domain = (string)targetinfo["domain"];            
        }

        public Target()
        {
            Address = IPAddress.Parse("127.0.0.1");
        }

        /// <summary>
        /// Host address e.g. 192.168.0.1
        /// </summary>
        public virtual string HostAddress
        {
            get
            {
                return Address.ToString();
            }
        }

        public virtual string Netmask   {
            get                  {
                return _netmask;
            }
            set
            {
                _netmask = value;
            }
        }

        public virtual string Domain
        {
            get
            {
                return _domain;
            }
            set
            {
                _domain = value;
            }
        }

        public virtual IPAddress InetAddress
            {
                get
                {
                    return Address;
                }
            }

        /// <summary>
        /// Only the address is replaced; the netmask and domain keep their values.
        /// </summary>
        public void SetAddress(string host)
        {
            if (host == null)            
                throw new ArgumentException("Given host is null.");            
            Address = IPAddress.Parse(host);
        }

        /// <summary>
        /// Returns a synchronized wrapper. Null netmask or domain entries are left out rather than
        /// stored as null, and nothing is added while Address is null.
        /// </summary>
        public virtual Hashtable ToHashtable()
        {
            var results = Hashtable.Synchronized(new Hashtable());
            if (Address != null)
            {
                results["address"] = Address.ToString();
                if (_domain != null)
                {
                    results["domain"] = _domain;
                }
                if (_netmask != null)
                {
                    results["netmask"] = _netmask;
                }
            }
            return results;
        }

        /// <summary>
        /// Shallow copy: the clone shares the same IPAddress instance with the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
