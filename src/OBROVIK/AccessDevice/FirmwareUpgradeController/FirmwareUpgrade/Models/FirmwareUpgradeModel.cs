/*
 * Describes one device targeted for a firmware upgrade: its identity, address and the
 * discovery-time communication settings in CommunicationParams. AdaptorParams turns those settings
 * into per-protocol adaptor parameters through FirmwareUpgradeModelHelper on first read and caches
 * the result. IpAddress and DiscoveryParams must therefore be filled in before AdaptorParams is
 * first read.
 */
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models
{
    /// <summary>
    /// 펌웨어 업그레이드 대상 장비 모델
    /// </summary>
    public class FirmwareUpgradeModel
    {
        /// <summary>
        /// Cache for the AdaptorParams getter; stays null until the first successful build.
        /// </summary>
        private AdaptorParams _adaptorParams;
        /// <summary>
        /// 브랜드명
        /// </summary>
        public string BrandName { get; set; }

        /// <summary>
        /// 시리얼 넘버
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// 기술 설명
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 모델 명
        /// </summary>
        public string ModelName { get; set; }

        /// <summary>
        /// IP Address
        /// </summary>
        public string IpAddress { get; set; }

        /// <summary>
        /// 통신 파라미터
        /// </summary>
        public CommunicationParams DiscoveryParams { get; set; }

        /// <summary>
        /// 모델 ID
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        /// 어댑터 파라미터
        /// </summary>
        public AdaptorParams AdaptorParams
        {
            get
            {
                // Built once; later changes to IpAddress, ModelName or DiscoveryParams are not
                // reflected once this is set.
                if (_adaptorParams is null)
                {
                    var adaptorParams = new AdaptorParams(IpAddress);

                    // The SOAP step queries the live device, so the first read can be slow or
                    // throw; nothing is cached then, and the next read rebuilds everything.
                    var helper = new FirmwareUpgradeModelHelper();
                    adaptorParams.AdaptorSnmpParams = helper.GetSnmpParams(this);
                    adaptorParams.AdaptorFtpParams = helper.GetFtpParams(IpAddress, DiscoveryParams);
                    adaptorParams.AdaptorLoginParams = helper.GetLoginParams(this);
                    adaptorParams.AdaptorSoapParams = helper.GetSoapParams(this);
                    adaptorParams.AdaptorTcpParams = helper.GetTcpParams(IpAddress, DiscoveryParams);

                    // Stored only after all five protocol settings were built, so a partial object
                    // is never cached.
                    this._adaptorParams = adaptorParams;
                }

                return _adaptorParams;
            }
        }

        /// <summary>
        /// 통신 파라미터
        /// </summary>
        public class CommunicationParams
        {
            #region Members

            public int TcpIpPort { get; set; }

            public int CommunicationTimeout { get; set; }

            public int SnmpRetries { get; set; }

            public string ReadCommunity { get; set; }

            public string WriteCommunity { get; set; }

            public bool UserSnmpv3 { get; set; }

            public string UserName { get; set; }

            public string Password { get; set; }

            public string AuthMode { get; set; }

            public string Privacy { get; set; }

            public bool UseSsl { get; set; }

            public string DeviceLogin { get; set; }

            public string DevicePass { get; set; }

            public string CommandCenterPassword { get; set; }

            #endregion
        }

        public override string ToString()
        {
            return $"Model name - <{ModelName}>, IP adderss - <{IpAddress}>";
        }
    }
}
