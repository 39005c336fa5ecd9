 /*
  * Reasons a password can fail validation, with None as the zero default value.
  */
 namespace OBROVIK.Utility.Common.Validation.Enums
{
    public enum PasswordValidationError
    {
        None,
        UnsupportedCharacters,
        InvalidLength,
        MissingUppercase,
        MissingLowercase,
        MissingNumbers,
        MissingSymbols,
        CommonPassword,
        IdenticalAndSequentialCharacters
    }
}
