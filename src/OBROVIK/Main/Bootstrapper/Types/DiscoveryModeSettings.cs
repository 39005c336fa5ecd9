/*
 * Carries a serialized discovery mode string and validates it through IValidatableObject,
 * accepting only the two constants, compared case-insensitively.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Main.Bootstrapper.Types
{
    [DataContract]
    public class DiscoveryModeSettings : IValidatableObject
    {
        public const string DiscoveryModeNormal = "normal";
        public const string DiscoveryModeSecure = "secure";

        /// <summary>
        /// Serialized under the JSON-style key "discoveryMode"; no default is set, so a missing
        /// value stays null.
        /// </summary>
        [DataMember(Name = "discoveryMode")]
        public string DiscoveryMode { get; set; }

        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Null or empty fails both comparisons and is rejected, while "SECURE" passes because
            // case is ignored.
            if (!string.Equals(DiscoveryMode, DiscoveryModeNormal, StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(DiscoveryMode, DiscoveryModeSecure, StringComparison.OrdinalIgnoreCase))
            {
                // At most one result is yielded, tied to the DiscoveryMode member.
                yield return new ValidationResult(
                    "Unexpected value \"discoveryMode\": \"" + DiscoveryMode + "\". Please, use \"" + DiscoveryModeNormal + "\" or \"" + DiscoveryModeSecure + "\" value",
                    new[] { nameof(DiscoveryMode) }
                );
            }
        }
    }
}
