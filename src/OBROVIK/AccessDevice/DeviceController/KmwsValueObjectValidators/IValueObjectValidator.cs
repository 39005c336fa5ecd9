using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.DeviceController.KmwsValueObjectValidators
{
    /// <summary>
    /// Checks a settings object before it is sent to a device and drops what the device cannot take.
    /// </summary>
    internal interface IValueObjectValidator
    {
        /// <summary>
        /// Returns the ids of the properties removed from the object, which is changed in place.
        /// </summary>
        List<int> Validate(object valueObject);

        void Init(string bravaliaVersion, string modelName, AdaptorParams adaptorParams);
    }
}
