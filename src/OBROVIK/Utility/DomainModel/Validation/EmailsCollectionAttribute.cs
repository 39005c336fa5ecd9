/*
 * Requires a string collection whose every element passes EmailValidator; an empty collection
 * passes, and null or a non-IEnumerable<string> value fails.
 */
using System.ComponentModel.DataAnnotations;
using OBROVIK.Utility.DomainModel.Validation.RegexUtilities;

namespace OBROVIK.Utility.DomainModel.Validation
{
    public class EmailsCollectionAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var emailsCollection = value as IEnumerable<string>;
            // A new EmailValidator is made for each element, and Any stops at the first invalid
            // one.
            if (emailsCollection == null || emailsCollection.Any(email => new EmailValidator().IsValidEmail(email) == false))
                return new ValidationResult("Collection contains invalid emails");
            return null;
        }
    }
}
