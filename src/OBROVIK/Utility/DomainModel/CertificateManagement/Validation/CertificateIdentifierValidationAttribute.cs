/*
 * Validates a CertificateIdentifier by checking that its number names a member of the
 * installation-area enum that matches its certificate type.
 */
using System.ComponentModel.DataAnnotations;
using OBROVIK.Utility.DomainModel.CertificateManagement.Enum;
using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;

namespace OBROVIK.Utility.DomainModel.CertificateManagement.Validation
{
    public class CertificateIdentifierValidationAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var certificateTarget = value as CertificateIdentifier;

            // A value that is not a CertificateIdentifier, or that has an empty number, returns
            // null, which is success.
            if (certificateTarget == null || string.IsNullOrEmpty(certificateTarget.CertificateNumber))
            {
                return null;
            }

            var result = false;

            // Enum.IsDefined with a string matches member names case-sensitively, so a Device
            // number passes only if it equals a DeviceCertificateInstallationAreaType name. Any
            // type other than Device or Root leaves result false and fails.
            if (certificateTarget.CertificateType == CertificateType.Device)
            {
                result = System.Enum.IsDefined(typeof(DeviceCertificateInstallationAreaType), certificateTarget.CertificateNumber);
            }

            if (certificateTarget.CertificateType == CertificateType.Root)
            {
                result = System.Enum.IsDefined(typeof(RootCertificateInstallationAreaType), certificateTarget.CertificateNumber);
            }

            if (!result)
            {
                // The text passed in fills the name slot of the attribute's error message
                // template.
                return new ValidationResult(FormatErrorMessage("Invalid CertificateIdentifier"));
            }

            return null;
        }
    }
}
