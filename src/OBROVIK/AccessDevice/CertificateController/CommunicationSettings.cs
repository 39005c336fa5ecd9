/*
 * Holds the connection details for one device, filled once from a DeviceAdaptorParams object:
 * model name, device id, login name and password, command center administrator password and
 * whether SSL is used, plus an AdaptorParams wrapper built from the same object. Every other
 * member is a plain get/set property over a private field, so any value can be replaced after
 * construction.
 */
using OBROVIK.AccessDevice.DeviceController.Core;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.Ioc;


namespace OBROVIK.AccessDevice.CertificateController
{
    public class CommunicationSettings
    {
        /// <summary>
        /// Built from the same DeviceAdaptorParams as the individual properties, so both views
        /// start out describing the same device.
        /// </summary>
        public AdaptorParams AdaptorParams { get; set; }

        private string deviceID;
        private string basedModelName;
        private string ipAddress;
        private string loginUserName;
        private string password;
        private string commandCenterAdministratorPassword;
        private bool useHttps;
        /// <summary>
        /// The constructor does not read this from the adaptor params, so it stays false unless a
        /// caller sets IsCCRX afterwards.
        /// </summary>
        private bool isCCRX;

        /// <summary>
        /// deviceAdaptorParams must not be null, because its members are read directly to fill
        /// every property.
        /// </summary>
        public CommunicationSettings(string deviceId, DeviceAdaptorParams deviceAdaptorParams)
        {
            this.AdaptorParams = new AdaptorParams(deviceAdaptorParams);

            //Initialize Params from invoked object
            this.BasedModelName = deviceAdaptorParams.BaseModelName;
            this.DeviceId = deviceId;
            this.IpAddress = this.deviceID;
            this.IsCCRX = false;
            this.UseHttps = deviceAdaptorParams.IsUseSSL;
            this.CommandCenterAdministratorPassword = deviceAdaptorParams.CommandCenterPassword;
            this.LoginUserName = deviceAdaptorParams.LoginUserName;
            this.Password = deviceAdaptorParams.LoginPassword;
        }

        /// <summary>
        /// Prints both passwords as *** and the other fields as they are, e.g.
        /// "this.loginUserName=admin, this.password=***, ...". Credentials stay out of any log that
        /// uses this method.
        /// </summary>
        public override string ToString()
        {
            return string.Format("CommunicationSettings[this.basedModelName={0}, this.ipAddress={1}, this.loginUserName={2}, this.password={3}, this.commandCenterAdministratorPassword={4}, this.useHttps={5}, this.isCCRX={6}, deviceId={7}]", basedModelName, ipAddress, loginUserName, "***", "***", useHttps, isCCRX, deviceID);
        }

        public string IpAddress
        {
            get
            {
                return this.ipAddress;
            }
            set
            {
                this.ipAddress = value;
            }
        }
        public string LoginUserName
        {
            get
            {
                return this.loginUserName;
            }
            set
            {
                this.loginUserName = value;
            }
        }
        public string Password
        {
            get
            {
                return this.password;
            }
            set
            {
                this.password = value;
            }
        }
        public string CommandCenterAdministratorPassword
        {
            get
            {
                return this.commandCenterAdministratorPassword;
            }
            set
            {
                this.commandCenterAdministratorPassword = value;
            }
        }
        public bool UseHttps
        {
            get
            {
                return this.useHttps;
            }
            set
            {
                this.useHttps = value;
            }
        }
        public bool IsCCRX
        {
            get
            {
                return this.isCCRX;
            }
            set
            {
                this.isCCRX = value;
            }
        }
        public string BasedModelName
        {
            get
            {
                return this.basedModelName;
            }
            set
            {
                this.basedModelName = value;
            }
        }
        public string DeviceId
        {
            get
            {
                return this.deviceID;
            }
            set
            {
                this.deviceID = value;
            }
        }

    }
}
