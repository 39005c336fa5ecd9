using System.Reflection;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// The protocols of an IP filter, one bool each, named as the device's filter protocol values.
    /// </summary>
    public abstract class IPFilterProtocols
    {
        public bool LPD { get; set; }
        public bool FTP { get; set; }
        public bool IPP { get; set; }
        public bool IPPS { get; set; }
        public bool HTTP { get; set; }
        public bool HTTPS { get; set; }
        public bool SNMP { get; set; }
        public bool RAW_PORT { get; set; }
        public bool THINPRINT { get; set; }

        /// <summary>
        /// Sets the protocol of that name; a name that is not a protocol here changes nothing.
        /// </summary>
        public void RegisterProtocol(string protocol, bool allowed)
        {
            PropertyInfo property = GetType().GetTypeInfo().GetProperty(protocol);
            if (property != null && property.PropertyType == typeof(bool))
            {
                property.SetValue(this, allowed, null);
            }
        }
    }
}
