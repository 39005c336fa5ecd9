/*
 * Fails when the value is null, not an IEnumerable<string>, empty, or has any null or empty
 * string; otherwise returns null, which is success.
 */
using System.ComponentModel.DataAnnotations;

namespace OBROVIK.Utility.DomainModel.Validation
{
    public class NotEmptyCollectionAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var collection = value as IEnumerable<string>;
            if (collection == null || !collection.Any() || collection.Any(String.IsNullOrEmpty))
                return new ValidationResult("Collection can`t be null or empty");

            return null;
        }
    }
}
