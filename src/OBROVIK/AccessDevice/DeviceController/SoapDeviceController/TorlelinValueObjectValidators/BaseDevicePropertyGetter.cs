/*
 * Reads device properties through an IDeviceController and reduces each one to a plain value that
 * validators compare request fields against before a set request is sent. Every method makes its
 * own GetProperty calls by numeric id and casts each answer to RequestResult. When the answer is
 * missing, is not a RequestResult or is an error, the method falls back to a default of 0, false
 * or null. Callers therefore cannot tell a failed read from a real zero or "No". The only shared
 * state is the controller passed to the constructor.
 */
namespace OBROVIK.AccessDevice.DeviceController.SoapDeviceController.TorlelinValueObjectValidators
{
    using System;

    /// <summary>
    /// Provides device properties that are required for validation request values for fust in advance
    /// before set request is sent to device
    /// </summary>
    internal class BaseDevicePropertyGetter
    {
        private readonly IDeviceController _deviceController;

        public IDeviceController DeviceController => this._deviceController;

        public BaseDevicePropertyGetter(IDeviceController deviceController)
        {
            this._deviceController = deviceController;
        }

        /// <summary>
        /// Finds the capacity of the default input tray by matching positions across three
        /// properties. The string of 5033 is looked up in the list from 5422, and the entry at the
        /// same position in the list from 5404 is parsed. For example, 5033 = "B", 5422 = ["A","B"]
        /// and 5404 = ["500","1500"] give index 1 and capacity 1500. A failed read, a value that is
        /// not found or an index past the end of the 5404 list leaves 0.
        /// </summary>
        public uint GetDefaultInputTrayCapacity()
        {
            uint capacity = 0;

            var result = this._deviceController.GetProperty(5033) as RequestResult;
            if (result != null && !result.isError())
            {
                var capacities = this._deviceController.GetProperty(5422) as RequestResult;
                if (capacities != null && !capacities.isError() && capacities.VectorValue != null)
                {
                    var index = 0;

                    var defaultFound = false;

                    foreach (string value in capacities.VectorValue)
                    {
                        if (string.CompareOrdinal(result.StringValue, value) == 0)
                        {
                            defaultFound = true;
                            break;
                        }

                        index++;
                    }

                    var capacityResult = this._deviceController.GetProperty(5404) as RequestResult;
                    if (capacityResult != null && !capacityResult.isError() && capacityResult.VectorValue != null)
                    {
                        // After a miss, index equals the length of the 5422 list, which could
                        // still fall inside a longer 5404 list, so defaultFound must also be
                        // checked.
                        if (defaultFound && index < capacityResult.VectorValue.Count)
                        {
                            // TryParse sets capacity to 0 when the text is not an unsigned
                            // integer.
                            uint.TryParse(capacityResult.VectorValue[index].ToString(), out capacity);
                        }
                    }
                }
            }

            return capacity;
        }

        /// <summary>
        /// True only when property 5095 is exactly "Yes" under an ordinal, case-sensitive
        /// comparison; false when the read fails.
        /// </summary>
        public bool IsFaxBoardInstalled()
        {
            var isFaxBoardInstalled = false;

            var result = this._deviceController.GetProperty(5095) as RequestResult;
            if (result != null && !result.isError())
            {
                isFaxBoardInstalled = string.CompareOrdinal(result.StringValue, "Yes") == 0;
            }

            return isFaxBoardInstalled;
        }

        /// <summary>
        /// Checks whether a finisher is attached
        /// </summary>
        /// <returns>true if attached</returns>
        public bool IsFinisherAttached()
        {
            var attachedFinisher = false;

            var result = this._deviceController.GetProperty(20301) as RequestResult;
            if (result != null && !result.isError())
            {
                // The same exact "Yes" match applies here, but it is made on getValue() rather
                // than StringValue.
                attachedFinisher = string.CompareOrdinal(result.getValue().ToString(), "Yes") == 0;
            }

            return attachedFinisher;
        }

        /// <summary>
        /// Returns the string value of property 5020, or null when the read fails.
        /// </summary>
        public string GetFaxSystemFirmwareVersion()
        {
            string firmwareVersion = null;

            var result = this._deviceController.GetProperty(5020) as RequestResult;
            if (result != null && !result.isError())
            {
                firmwareVersion = result.StringValue;
            }

            return firmwareVersion;
        }

        /// <summary>
        /// Determines whether device has hard disk drive or solid state drive
        /// </summary>
        /// <returns>true, if dedicated system has SSD or HDD</returns>
        public bool HasHddOrSsd()
        {
            var hasHdd = false;

            var result = this._deviceController.GetProperty(5011) as RequestResult;
            if (result != null && !result.isError())
            {
                hasHdd = string.CompareOrdinal(result.getValue().ToString(), "Yes") == 0;
            }

            return hasHdd;
        }

        /// <summary>
        /// Determines whether device is running as long as RamDisk enabled. Means scan To Server features should be turned off
        /// </summary>
        /// <returns>true if RamDisk enabled</returns>
        public bool GetRamDiskMode()
        {
            var result = this._deviceController.GetProperty(5085) as RequestResult;
            // True only for a successful read whose integer value is 0; any other value or a
            // failed read gives false.
            return result != null && result.IsSuccess() && result.IntegerValue == 0;
        }

        /// <summary>
        /// Determines the capacity of the attached SD card
        /// </summary>
        public int GetSdCardCapacity()
        {
            var result = this._deviceController.GetProperty(5182) as RequestResult;
            if (result == null || !result.IsSuccess())
            {
                // A failed read gives 0, the same as a card that reports no capacity.
                return 0;
            }

            return result.IntegerValue;
        }

        public uint GetMaximumNumberJobLog()
        {
            uint maximumNumberJobLog = 0;

            var result = this._deviceController.GetProperty(2127655) as RequestResult;
            if (result != null && !result.isError() && result.VectorValue != null)
            {
                // Uses the last entry of the vector as the maximum; text that does not parse
                // leaves 0.
                uint.TryParse(result.VectorValue[result.VectorValue.Count - 1].ToString(), out maximumNumberJobLog);
            }

            return maximumNumberJobLog;
        }
    }
}
