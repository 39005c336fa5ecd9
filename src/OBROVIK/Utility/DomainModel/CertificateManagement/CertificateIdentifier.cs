using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.CertificateManagement.Validation;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Device Certificate identifier.
    /// </summary>
    [CertificateIdentifierValidation]
    [DataContract(Name = "certificateIdentifier")]
    public class CertificateIdentifier
    {
        /// <summary>
        /// Get or set DeviceCertificated type.
        /// </summary>
        [DataMember(Name = "certificateType")]
        [Required]
        public Enum.CertificateType CertificateType { get; set; }

        /// <summary>
        /// Get or set Certificate number. 
        /// </summary>
        [DataMember(Name = "certificateNumber")]
        public string CertificateNumber { get; set; }

        /// <summary>
        /// Gets the certificate number.
        /// </summary>
        /// <typeparam name="T">Enum Type.</typeparam>
        /// <returns>Enum Value.</returns>
        /// <exception cref="InvalidCastException">Called when can't parse certificate number to <typeparamref name="T"/></exception>
        public T GetCertificateNumber<T>() where T: struct
        {
            // Parses CertificateNumber into enum T by its name or numeric text.
            T certificateType;
            // A null, empty or unknown value makes TryParse fail, which leads to the throw below.
            if (System.Enum.TryParse(CertificateNumber, out certificateType) == false)
            {
                // The message holds both the type and the number to help in diagnosing a bad
                // identifier.
                throw new InvalidCastException(string.Format("Invalid CertificateNumber cast. Certificate type - {0}, certificate number - {1}",CertificateType, CertificateNumber));
            }
            // A numeric string outside the defined values of T still parses and is returned.
            return certificateType;
        }
    }
}
