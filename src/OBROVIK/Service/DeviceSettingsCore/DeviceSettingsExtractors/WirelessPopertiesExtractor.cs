/*
 * Reads a device's wireless state from results the base class has already fetched. Property 10401
 * acts as a gate: if it is missing, failed or has a null value, only WiFiSupported is set (to
 * false) and the method returns. Otherwise the network name comes from 10391, the connection flag
 * from IsWiFiConnected reading 10399, and the signal band from convertRSSI turning the text of
 * 10400 into a strength value. IsWiFiConnected is public and static, so it can be called on a
 * result dictionary without an extractor instance.
 */
namespace OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors
{
    using Microsoft.Extensions.Logging;

    using OBROVIK.AccessDevice.DeviceController;
    using OBROVIK.AccessDevice.DeviceController.Extensions;
    using OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
    using OBROVIK.Utility.DomainModel.Device;
    using OBROVIK.Utility.DomainModel.Device.Enums;

    using System.Collections.Concurrent;
    using System.Collections.Generic;

    /// <summary>
    /// Reads WiFi support, network name, connection state and signal strength from properties
    /// 10391, 10399 and 10400.
    /// </summary>
    public class WirelessPopertiesExtractor : ParallelPropertiesExtractor<DeviceWirelessProperties>
    {
        /// <summary>
        /// The logger is resolved through the IoC container on the first access of the logger
        /// property, not when the extractor is built.
        /// </summary>
        private readonly System.Lazy<ILogger<WirelessPopertiesExtractor>> lazyLogger = OBROVIK.Utility.Ioc.IoC.Instance().GetLazy<ILogger<WirelessPopertiesExtractor>>();
        private ILogger<WirelessPopertiesExtractor> logger
        {
            get
            {
                return lazyLogger.Value;
            }
        }

        public WirelessPopertiesExtractor(IDeviceController controller, string ipAddress)
            : base(controller, ipAddress)
        {}

        /// <summary>
        /// The set is static and handed out as is by PropertiesToExtract, so all instances share
        /// one set object and a change to it affects every extractor of this type.
        /// </summary>
        private static readonly HashSet<int> propertiesToExtract = new HashSet<int>()
        {
            10391,
            10399,
            10400
        };

        public override HashSet<int> PropertiesToExtract
        {
            get
            {
                return propertiesToExtract;
            }
        }

        public override DeviceWirelessProperties ExtractProperties(ConcurrentDictionary<int, RequestResult> hashResult)
        {
            this.logger.LogDebug("WirelessPopertiesExtractor.ExtractProperties: Start extracting WiFi properties. Ip - {0}", this.ip);

            DeviceWirelessProperties wirelessProperties = new DeviceWirelessProperties();

            RequestResult wifiCapacityResult;
            // 10401 is not in PropertiesToExtract; when it is absent from the dictionary the
            // device is reported as having no WiFi and the other fields stay unset.
            hashResult.TryGetValue(10401, out wifiCapacityResult);
            // These are the same three conditions UnitExtractor uses to decide whether to add the
            // IB-35 unit, so the two extractors agree on whether a WiFi card is present.
            if (wifiCapacityResult == null || wifiCapacityResult.isError() || wifiCapacityResult.getValue() == null)
            {
                wirelessProperties.WiFiSupported = false;

                this.logger.LogDebug("WirelessPopertiesExtractor.ExtractProperties: Extracting WiFi properties finished. Ip - {0}", this.ip);

                return wirelessProperties;
            }

            wirelessProperties.WiFiSupported = true;
            wirelessProperties.NetworkName = this.controller.GetStringProperty(hashResult, 10391);
            wirelessProperties.ConnectionStatus = IsWiFiConnected(hashResult);
            // For example, "-62" parses to -62, which is above -65 and at most -55, so the result
            // is Good; "abc" does not parse and gives Unknown.
            wirelessProperties.SignalStrength = this.convertRSSI(this.controller.GetStringProperty(hashResult, 10400));

            this.logger.LogDebug("WirelessPopertiesExtractor.ExtractProperties: Extracting WiFi properties finished. Ip - {0}", this.ip);

            return wirelessProperties;
        }

        /// <summary>
        /// Maps an RSSI in dBm to a strength band: -70 is Weak, -60 is Good and -50 is Excellent.
        /// Both text that does not parse and a value of 0 give Unknown.
        /// </summary>
        private WiFiConnectionStrengthEnum convertRSSI(string RSSI)
        {
            WiFiConnectionStrengthEnum wiFiConnectionStrengthEnum = WiFiConnectionStrengthEnum.Unknown;
            int value = 0;
            if (!int.TryParse(RSSI, out value))
            {
                return wiFiConnectionStrengthEnum;
            }

            // A parsed 0 is treated as no reading, so it stays Unknown instead of falling into the
            // Excellent band.
            if (value != 0)
            {
                // The boundaries are inclusive on the lower band: exactly -65 is Weak and exactly
                // -55 is Good.
                if (value <= -65)
                {
                    wiFiConnectionStrengthEnum = WiFiConnectionStrengthEnum.Weak;
                }
                else if (value > -65 && value <= -55)
                {
                    wiFiConnectionStrengthEnum = WiFiConnectionStrengthEnum.Good;
                }
                else if (value > -55)
                {
                    wiFiConnectionStrengthEnum = WiFiConnectionStrengthEnum.Excellent;
                }
            }

            return wiFiConnectionStrengthEnum;
        }

        /// <summary>
        /// Connected only when 10399 is present, has no error, and its value reads "CONNECTED"
        /// ignoring case; anything else counts as disconnected.
        /// </summary>
        public static bool IsWiFiConnected(ConcurrentDictionary<int, RequestResult> hash)
        {
            const string SuccessConnectionStateLabel = "CONNECTED";

            RequestResult wifiStatusResult;
            var requestSucceeded = hash.TryGetValue(10399, out wifiStatusResult);
            if (!requestSucceeded || wifiStatusResult.isError())
            {
                return false;
            }

            var wifiStatus = wifiStatusResult.getValue();
            // The value is compared through ToString, so any value type works; the match is
            // whole-string, so "connected" matches but "DISCONNECTED" does not.
            if (wifiStatus == null || wifiStatus.ToString().ToUpper() != SuccessConnectionStateLabel)
            {
                return false;
            }

            return true;
        }

    }
}
