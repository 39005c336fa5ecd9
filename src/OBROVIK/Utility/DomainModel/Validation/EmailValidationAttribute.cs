/*
 * Validates one email string: an empty string passes, any other string must satisfy
 * EmailValidator, and null or a non-string value fails.
 */
using System.ComponentModel.DataAnnotations;
using OBROVIK.Utility.DomainModel.Validation.RegexUtilities;

namespace OBROVIK.Utility.DomainModel.Validation
{
    public class EmailValidationAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var email = value as string;
            if (email != null && (email == string.Empty || new EmailValidator().IsValidEmail(email)))
                return null;

            return new ValidationResult("Email is invalid");
        }
    }
}
