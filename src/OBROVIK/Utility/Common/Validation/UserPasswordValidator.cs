/*
 * Checks one password against fixed limits and then against the configured PasswordPolicySettings,
 * and throws on the first rule the password breaks. Empty, whitespace-only or over-100-character
 * passwords fail with UserPasswordValidationException whether or not a policy is in use. The
 * policy rules run only when UsePolicy is set, and they fail with
 * PasswordPolicyNotSatisfiedException carrying a PasswordValidationError. Messages are label keys,
 * not display text.
 */
using System.Text.RegularExpressions;
using OBROVIK.Utility.Common.Validation.Enums;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.Utility.Common.Validation
{
    public class UserPasswordValidator
    {
        private const int MaxPasswordLength = 100;
        private readonly string _password;
        private readonly PasswordPolicySettings _passwordPolicySettings;

        public UserPasswordValidator(string password, PasswordPolicySettings passwordPolicySettings)
        {
            _password = password;
            _passwordPolicySettings = passwordPolicySettings;
        }

        public void Validate()
        {
            if (string.IsNullOrWhiteSpace(_password))
            {
                throw new UserPasswordValidationException("LBL-USER-EMPTY-PASSWORD");
            }
            
            if (_password.Length > MaxPasswordLength)
            {
                throw new UserPasswordValidationException("LBL-USER-100-CHARACTERS-PASSWORD");
            }

            if (!_passwordPolicySettings.UsePolicy)
            {
                return;
            }

            // Each length limit applies only when its own restriction flag is set. The
            // 100-character cap above applies even if MaxLength is larger.
            if (_passwordPolicySettings.MinLengthRestriction && _password.Length < _passwordPolicySettings.MinLength)
            {
                throw new PasswordPolicyNotSatisfiedException("LBL-USER-INVALID-MINIMUM-PASSWORD-LENGTH", PasswordValidationError.InvalidLength);
            }

            if (_passwordPolicySettings.MaxLengthRestriction && _password.Length > _passwordPolicySettings.MaxLength)
            {
                throw new PasswordPolicyNotSatisfiedException("LBL-USER-INVALID-MAXIMUM-PASSWORD-LENGTH", PasswordValidationError.InvalidLength);
            }

            if (_passwordPolicySettings.UpperCaseRequired)
            {
                // The tripled braces produce a quantifier: with MinUpperCaseNumber 2 the pattern
                // is ^(.*?[A-Z]){2,}.*$, which needs at least two uppercase ASCII letters, while a
                // minimum of 0 accepts any password.
                Regex regex = new Regex($"^(.*?[A-Z]){{{_passwordPolicySettings.MinUpperCaseNumber},}}.*$");
                if (!regex.IsMatch(_password))
                {
                    throw new PasswordPolicyNotSatisfiedException("LBL-USER-PASSWORD-NOT-CONTAIN-REQUIRED-UPPER-CASE", PasswordValidationError.MissingUppercase);
                }
            }

            if (_passwordPolicySettings.LowerCaseRequired)
            {
                Regex regex = new Regex($"^(.*?[a-z]){{{_passwordPolicySettings.MinLowerCaseNumber},}}.*$");
                if (!regex.IsMatch(_password))
                {
                    throw new PasswordPolicyNotSatisfiedException("LBL-USER-PASSWORD-NOT-CONTAIN-REQUIRED-LOWER-CASE", PasswordValidationError.MissingLowercase);
                }
            }

            if (_passwordPolicySettings.NumberRequired)
            {
                Regex regex = new Regex($"^(.*?[0-9]){{{_passwordPolicySettings.MinDigitsNumber},}}.*$");
                if (!regex.IsMatch(_password))
                {
                    throw new PasswordPolicyNotSatisfiedException("LBL-USER-PASSWORD-NOT-CONTAIN-REQUIRED-NUMBER-DIGITS", PasswordValidationError.MissingNumbers);
                }
            }

            if (_passwordPolicySettings.SymbolRequired)
            {
                // The class covers ASCII punctuation plus \s, so a space or tab counts as a
                // symbol.
                Regex regex = new Regex($"^(.*?[!\"#$%&'()*+,-.\\/:;<=>?@[\\]^_`{{|}}~\\s]){{{_passwordPolicySettings.MinSymbolsNumber},}}.*$");
                if (!regex.IsMatch(_password))
                {
                    throw new PasswordPolicyNotSatisfiedException("LBL-USER-PASSWORD-NOT-CONTAIN-REQUIRED-NUMBER-SYMBOLS", PasswordValidationError.MissingSymbols);
                }
            }

            if (_passwordPolicySettings.CommonPasswordAndTwoConsecutiveCharacters)
            {
                // Matches three identical characters in a row or an ascending run of three letters
                // or digits. Because it tests the lowercased password, "ABC" is caught as well,
                // and for example "Passw0rd111" fails on "111".
                Regex regex = new Regex("(.)\\1\\1|(abc|bcd|cde|def|efg|fgh|ghi|hij|ijk|jkl|klm|lmn|mno|nop|opq|pqr|qrs|rst|stu|tuv|uvw|vwx|wxy|xyz|012|123|234|345|456|567|678|789)+");

                if (regex.IsMatch(_password.ToLower()))
                {
                    throw new PasswordPolicyNotSatisfiedException("LBL_PASSWORD-FIELD_IDENTICAL_CHARACTERS_WARNING_TITLE", PasswordValidationError.IdenticalAndSequentialCharacters);
                }

                if (CommonPasswordList._commonPasswordList.Contains(_password.ToLower()))
                {
                    throw new PasswordPolicyNotSatisfiedException("LBL_PASSWORD-FIELD_COMMON_PASSWORD_WARNING_TITLE", PasswordValidationError.CommonPassword);
                }
            }
        }
    }
}
