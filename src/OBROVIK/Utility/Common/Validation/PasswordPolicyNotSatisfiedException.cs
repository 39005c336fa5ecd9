/*
 * Thrown when a password-policy rule fails. Error names the rule, and because it derives from
 * UserPasswordValidationException, handlers for that base catch it too.
 */
using OBROVIK.Utility.Common.Validation.Enums;

namespace OBROVIK.Utility.Common.Validation
{
    [Serializable]
    public class PasswordPolicyNotSatisfiedException : UserPasswordValidationException
    {
        public readonly PasswordValidationError Error;

        public PasswordPolicyNotSatisfiedException(string message, PasswordValidationError error) : base(message)
        {
            Error = error;
        }
    }
}
