/*
 * Returns the message of the first model-state error in enumeration order across all keys, or
 * "Validation error" when the dictionary is null, empty or holds no errors.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace OBROVIK.Utility.Common.Validation
{
    public static class ModelStateValidationHelper
    {
        public static string GenerateErrorMessage(ModelStateDictionary modelState)
        {
            if (modelState != null && modelState.Any())
            {
                var modelError = modelState.SelectMany(x => x.Value.Errors).FirstOrDefault();
                if (modelError != null)
                {
                    return modelError.ErrorMessage;
                }
            }

            return "Validation error";
        }
    }
}
