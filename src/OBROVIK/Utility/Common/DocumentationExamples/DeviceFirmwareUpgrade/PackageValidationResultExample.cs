/*
 * Returns a sample PackageValidationResult for a firmware package. The sample pairs one device
 * whose firmware compares as SameVersion with two firmware component versions, one for System and
 * one for Engine.
 */
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using Swashbuckle.AspNetCore.Examples;
using System.Collections.Generic;

namespace OBROVIK.Utility.Common.DocumentationExamples.DeviceFirmwareUpgrade
{
    /// <summary>
    /// Example for PackageValidationResult instance.
    /// </summary>
    public sealed class PackageValidationResultExample : IProvideExamples
    {
        /// <inheritdoc />
        public object GetExamples()
        {
            // IsPackageValid is true even though ConflictDevices is not empty, so the sample shows
            // that a valid package can still list conflicting devices.
            return new PackageValidationResult
            {
                IsPackageValid = true,
                PackageId = "1234-5678",
                ConflictDevices = new List<FirmwareUpgradeDeviceInfoWithStatus>
                {
                    new FirmwareUpgradeDeviceInfoWithStatus()
                    {
                        // The single conflict entry uses FirmwareComparisonStatus.SameVersion,
                        // which is the status that places a device in ConflictDevices within this
                        // sample.
                        Description = "description",
                        DeviceId = "test_device1",
                        FirmwareComparisonStatus = FirmwareComparisonStatus.SameVersion,
                        IpAddress = "192.168.50.120",
                        ModelName = "Jalrovik",
                        SerialNumber = "SPL8912038"
                    }
                },
                FirmwareDetails = new List<FirmwareDetails> {
                    new FirmwareDetails
                    {
                        // FirmwareDetails lists one entry per firmware category, each with its
                        // version string.
                        Version = "2H7_2F00.014.008",
                        Category = "System"
                    },
                    new FirmwareDetails
                    {
                        Version = "2JZ_1000.024.001",
                        Category = "Engine"
                    }
                }
            };
        }
    }
}
