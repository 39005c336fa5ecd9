/*
 * Validates a CertificateTargetElement and replaces the inherited check entirely, since
 * base.IsValid is never called.
 */
using System.ComponentModel.DataAnnotations;
using OBROVIK.Utility.DomainModel.CertificateManagement.Enum;

namespace OBROVIK.Utility.DomainModel.CertificateManagement.Validation
{
    public class CertificateTargetValidationAttribute : CertificateIdentifierValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Unlike the base attribute, a null or wrongly typed value fails here. A Device
            // certificate also needs a non-empty password, and any other value passes.
            if (!(value is CertificateTargetElement certTarget))
            {
                return new ValidationResult(FormatErrorMessage("Certificate is null"));
            }

            if (certTarget.CertificateType == CertificateType.Device && string.IsNullOrEmpty(certTarget.Password))
            {
                return new ValidationResult(FormatErrorMessage("Password is absent."));
            }

            return null;
        }
    }
}
