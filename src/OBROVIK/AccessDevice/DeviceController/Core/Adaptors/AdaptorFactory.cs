/*
 * Maps an adaptor name to a new SNMP, TCP or FTP adaptor and to the matching target built from a
 * parameter table, all through one shared instance. Names are parsed into ADAPTOR_TYPES without
 * regard to case. An unknown name throws when an adaptor is asked for, but gives a plain Target
 * when a target is asked for.
 */
using System;
using System.Collections;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Ftp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Tcp;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors
{
    /// <summary>
    /// Hands out the adaptors and builds the target that each adaptor type expects from a
    /// parameter table.
    /// </summary>
    public sealed class AdaptorFactory
    {
        public enum ADAPTOR_TYPES
        {
            SNMP,
            TCP,
            FTP,
            /// <summary>
            /// Stands for any name that does not parse; it has no adaptor of its own.
            /// </summary>
            Other
        }

        /// <summary>
        /// Created with the class, and the private constructor keeps it the only instance.
        /// </summary>
        private static readonly AdaptorFactory instance = new AdaptorFactory();

        private AdaptorFactory()
        {
        }

        public static AdaptorFactory Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Each getter returns a new adaptor; none is kept or shared.
        /// </summary>
        public ISnmpAdaptor GetSnmpAdaptor()
        {
            return new SnmpAdaptor();
        }

        public ITcpAdaptor GetTcpAdaptor()
        {
            return new TcpAdaptor();
        }

        public IFtpAdaptor GetFtpAdaptor()
        {
            return new FtpAdaptor();
        }

        /// <summary>
        /// Names are compared without case, so "Snmp" and "SNMP" both give the SNMP adaptor.
        /// </summary>
        public Adaptor GetAdaptor(string name)
        {
            switch (Parse(name))
            {
                case ADAPTOR_TYPES.SNMP:
                    return new SnmpAdaptor();
                case ADAPTOR_TYPES.TCP:
                    return new TcpAdaptor();
                case ADAPTOR_TYPES.FTP:
                    return new FtpAdaptor();
                default:
                    // Null, unknown names and "Other" itself all end here.
                    throw new ArgumentException("Unknown adaptor type: " + name);
            }
        }

        public Target GetTarget(string name, Hashtable parameters)
        {
            switch (Parse(name))
            {
                case ADAPTOR_TYPES.SNMP:
                    return new SnmpTarget(parameters);
                case ADAPTOR_TYPES.TCP:
                    return new TcpTarget(parameters);
                default:
                    // FTP and unknown names get a plain Target built from the same table.
                    return new Target(parameters);
            }
        }

        private static ADAPTOR_TYPES Parse(string name)
        {
            ADAPTOR_TYPES type;
            // Enum.TryParse accepts numeric strings too, so "1" gives TCP; a null or unmatched
            // name gives Other.
            return Enum.TryParse(name, true, out type) ? type : ADAPTOR_TYPES.Other;
        }
    }
}
