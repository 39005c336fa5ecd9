/*
 * Base exception for password validation failures. UserPasswordValidator throws it directly for
 * empty or over-long passwords, with a label key as the message.
 */
namespace OBROVIK.Utility.Common.Validation
{
    [Serializable]
    public class UserPasswordValidationException : Exception
    {
        public UserPasswordValidationException()
        {
        }

        public UserPasswordValidationException(string message)
            : base(message)
        {
        }

        public UserPasswordValidationException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
