/*
 * Carries one device's FTP port, login and timeout, with defaults of port 21, an empty user and
 * password, and 60000 ms. It converts these to and from a Hashtable keyed by "address" and the
 * FTP_* names. The Hashtable constructor keeps the default for every key that is absent, so
 * ToHashtable followed by that constructor gives back the same settings.
 */
using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Ftp
{
    /// <summary>
    /// FTP settings of one device: port, login and timeout.
    /// </summary>
    public class FtpParams : BaseParams
    {
        public const string FTP_PORT = "ftp-port";
        public const string FTP_USER = "ftp-user";
        public const string FTP_PASS = "ftp-pass";
        public const string FTP_TIMEOUT = "ftp-timeout";

        private int port = 21;
        private string user = string.Empty;
        private string pass = string.Empty;
        /// <summary>
        /// In milliseconds; the adaptor copies it into FtpWebRequest.Timeout.
        /// </summary>
        private int timeout = 60000;

        public FtpParams(string address)
            : base(address)
        {
        }

        public FtpParams(string address, int port)
            : base(address)
        {
            this.port = port;
        }

        /// <summary>
        /// Port and timeout entries must be boxed ints, and user and password entries must be
        /// strings; a value of any other type makes the cast throw InvalidCastException.
        /// </summary>
        public FtpParams(Hashtable ftpParams)
            : base((string)ftpParams["address"])
        {
            object p = ftpParams[FTP_PORT];
            if (p != null) port = (int)p;
            p = ftpParams[FTP_USER];
            if (p != null) user = (string)p;
            p = ftpParams[FTP_PASS];
            if (p != null) pass = (string)p;
            p = ftpParams[FTP_TIMEOUT];
            if (p != null) timeout = (int)p;
        }

        public int Port
        {
            get { return port; }
            set { port = value; }
        }

        public string User
        {
            get { return user; }
            set { user = value; }
        }

        public string Pass
        {
            get { return pass; }
            set { pass = value; }
        }

        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        public Hashtable ToHashtable()
        {
            return ToHashtable(new Hashtable());
        }

        /// <summary>
        /// Writes into the given table and returns it, so FTP settings can be merged into a table
        /// that already holds other keys. Entries with the same keys are overwritten.
        /// </summary>
        public Hashtable ToHashtable(Hashtable otherParams)
        {
            otherParams["address"] = Address;
            otherParams[FTP_PORT] = port;
            otherParams[FTP_USER] = user;
            otherParams[FTP_PASS] = pass;
            otherParams[FTP_TIMEOUT] = timeout;
            return otherParams;
        }

        public FtpParams Clone()
        {
            // The copy gets its own ints and shares the string values, which cannot change in
            // place, so later calls to this class's setters on either object do not affect the
            // other.
            return (FtpParams)MemberwiseClone();
        }
    }
}
