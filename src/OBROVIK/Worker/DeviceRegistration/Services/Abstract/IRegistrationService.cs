/*
 * Declares an internal contract with two void operations that register or unregister a
 * RegistrationDevice according to RegistrationOptions.
 */
namespace OBROVIK.Worker.DeviceRegistration.Services.Abstract {
    using OBROVIK.AccessDevice.DeviceRegistration.Models;
    using OBROVIK.AccessDevice.DeviceRegistration.Models.Options;

    internal interface IRegistrationService {
        void Register(RegistrationDevice device, RegistrationOptions options);
        void Unregister(RegistrationDevice device, RegistrationOptions options);
    }
}
