/*
 * Converts a license state between the model's EState and the SOAP LICENSE_TYPE, with one shared
 * stateless instance exposed through the static Converter field. Three pairs map both ways:
 * undefined to not activated, trial to trial mode, and unlimited to activated.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using OBROVIK.AccessDevice.HyPASController.Helpers.Converters;
using static OBROVIK.AccessDevice.HyPASController.Types.ApplicationValue;

namespace OBROVIK.AccessDevice.HyPASController.Helpers.Converters
{
    public sealed class HyPasLicenseStateConverter : IHyPASValueConverter<EState, LICENSE_TYPE>
    {
        public static readonly IHyPASValueConverter<EState, LICENSE_TYPE> Converter = new HyPasLicenseStateConverter();

        public EState ToData(LICENSE_TYPE licenseType)
        {
            // Any license type outside the three cases keeps this not-activated default.
            var value = EState.eNotActivated;
            switch (licenseType)
            {
                case LICENSE_TYPE.LICENSE_TYPE_UNDEFINED:
                    value = EState.eNotActivated;
                    break;
                case LICENSE_TYPE.LICENSE_TYPE_TRIAL:
                    value = EState.eTrialMode;
                    break;
                case LICENSE_TYPE.LICENSE_TYPE_UNLIMITED:
                    value = EState.eActivated;
                    break;
            }

            return value;
        }

        public LICENSE_TYPE ToSoap(EState state)
        {
            // Likewise, an EState with no case here is sent as LICENSE_TYPE_UNDEFINED.
            var value = LICENSE_TYPE.LICENSE_TYPE_UNDEFINED;
            switch (state)
            {
                case EState.eNotActivated:
                    value = LICENSE_TYPE.LICENSE_TYPE_UNDEFINED;
                    break;
                case EState.eTrialMode:
                    value = LICENSE_TYPE.LICENSE_TYPE_TRIAL;
                    break;
                case EState.eActivated:
                    value = LICENSE_TYPE.LICENSE_TYPE_UNLIMITED;
                    break;
            }

            return value;
        }
    }
}
