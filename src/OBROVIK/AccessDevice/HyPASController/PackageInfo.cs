/*
 * A mutable data holder describing an application package: its ID, name, version, and two flags
 * for activation and mobile use. It has no behaviour beyond property access and a one-line text
 * form meant for display or logging.
 */
using System;
using System.Text;
using OBROVIK.AccessDevice.DeviceController;

namespace OBROVIK.AccessDevice.HyPASController
{
	/// <summary>
	/// Package Information
	/// </summary>
    /// 
    public sealed class PackageInfo
    {
        #region Values

        /// <summary>
        /// The strings start out empty and the flags false, so a fresh instance never returns null
        /// unless a caller assigns null through a setter.
        /// </summary>
        private string _applicationName = string.Empty;
        private string _applicationVersion = string.Empty;
        private string _applicationId = string.Empty;
        private bool _isActivationRequired = false;
        private bool _isMobileApp = false;

        #endregion

        #region Properties

        /// <summary>
        /// Application name 
        /// </summary>
        public string ApplicationName
        {
            get { return _applicationName; }
            set { _applicationName = value; }
        }

        /// <summary>
        /// Application version
        /// </summary>
        public string ApplicationVersion
        {
            get { return _applicationVersion; }
            set { _applicationVersion = value; }
        }

        /// <summary>
        /// Application identifier
        /// </summary>
        public string ApplicationID
        {
            get { return _applicationId; }
            set { _applicationId = value; }
        }

        /// <summary>
        /// Indicates if activation is required
        /// </summary>
        public bool IsActivationRequired
        {
            get { return _isActivationRequired; }
            set { _isActivationRequired = value; }
        }

        /// <summary>
        /// Indicates if app is mobile
        /// </summary>
        public bool IsMobile
        {
            get { return _isMobileApp; }
            set { _isMobileApp = value; }
        }

        #endregion

        /// <summary>
        /// Converts instance to string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Produces a single line with a leading space before each part, for example " ID: x
            // Name: y Version: 1.0 Is activation required: False Is Mobile: True"; the flags print
            // through bool.ToString as True or False.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(" ID: {0}", ApplicationID);
            sb.AppendFormat(" Name: {0}", ApplicationName);
            sb.AppendFormat(" Version: {0}", ApplicationVersion);
            sb.AppendFormat(string.Format(" Is activation required: {0}", IsActivationRequired));
            sb.AppendFormat(string.Format(" Is Mobile: {0}", IsMobile));
            return sb.ToString();
        }

    }
}
