/*
 * Turns rows from SCEP certificate queries, read through IDataReader, into certificate, counter,
 * slot and device objects. The single-row readers advance the reader by one row and return null
 * once it is exhausted. The list builders call them in a loop until that null appears, and the
 * other converters run their own Read loops. Every method consumes rows from a reader the caller
 * owns and positions, so calling two converters on one reader splits its rows between them.
 */
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;
using OBROVIK.Utility.DomainModel.SCEPCertificates;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace OBROVIK.DataAccess.Data.Scep.Converters
{
    internal static class ScepConverters
    {
        /// <summary>
        /// Reads at most one row; a null result means no row was left, and CertificateListFrom uses
        /// that as its stop signal.
        /// </summary>
        internal static SCEPCertificate CertificateFrom(IDataReader reader)
        {
            SCEPCertificate nextCertificate = null;

            if (reader.Read())
            {
                nextCertificate = new SCEPCertificate();
                nextCertificate.Subject = reader.GetString(reader.GetOrdinal("subject"));
                nextCertificate.Thumbprint = reader.GetString(reader.GetOrdinal("thumbprint"));
                nextCertificate.SerialNumber = reader.GetString(reader.GetOrdinal("serial_number"));
                nextCertificate.ExpirationDate = reader.GetDateTimeNullable("expiration_date");
                nextCertificate.Content = reader.GetString(reader.GetOrdinal("content"));
                nextCertificate.Password = reader.GetStringNullable("password_hash");
            }

            return nextCertificate;
        }

        /// <summary>
        /// Repeats CertificateFrom until it returns null, so the list holds every remaining row in
        /// read order and is empty, not null, when there are none.
        /// </summary>
        internal static List<SCEPCertificate> CertificateListFrom(IDataReader reader)
        {
            List<SCEPCertificate> certificate = new List<SCEPCertificate>();

            while (true)
            {
                SCEPCertificate nextCertificate = CertificateFrom(reader);

                if (nextCertificate == null)
                {
                    break;
                }

                certificate.Add(nextCertificate);
            }

            return certificate;
        }

        /// <summary>
        /// Same loop as CertificateListFrom but built on CertificateExportFrom, so the rows must
        /// carry thumbprint, content, password_hash and subject.
        /// </summary>
        internal static List<SCEPCertificatesExport> CertificateListExportFrom(IDataReader reader)
        {
            List<SCEPCertificatesExport> certificate = new List<SCEPCertificatesExport>();

            while (true)
            {
                SCEPCertificatesExport nextCertificate = CertificateExportFrom(reader);

                if (nextCertificate == null)
                {
                    break;
                }

                certificate.Add(nextCertificate);
            }

            return certificate;
        }


        internal static SCEPCounters CertificateCountersFrom(IDataReader reader)
        {
            SCEPCounters counters = null;

            // Each row overwrites the previous counters, so only the last row's values are
            // returned; with no rows the result is null.
            while (reader.Read())
            {
                counters = new SCEPCounters();
                counters.Active = reader.GetInt32(reader.GetOrdinal("Active"));
                counters.Inactive = reader.GetInt32(reader.GetOrdinal("Inactive"));
                counters.Expired = reader.GetInt32(reader.GetOrdinal("Expired"));
                counters.Total = reader.GetInt32(reader.GetOrdinal("Total"));
            }

            return counters;
        }

        internal static IEnumerable<string> EnrolledDevicesFrom(IDataReader reader)
        {
            // A set, so a device id that appears in several rows is returned once, in no
            // guaranteed order.
            var devicesToResend = new HashSet<string>();

            while (reader.Read())
            {
                devicesToResend.Add(reader.GetString(reader.GetOrdinal("device_id")));
            }

            return devicesToResend;
        }

        internal static IEnumerable<AssignedScepCertificate> EnrolledCertificatesFrom(IDataReader reader)
        {
            var enrolledCertificates = new List<AssignedScepCertificate>();

            while (reader.Read())
            {
                var nextCertificate = new AssignedScepCertificate()
                {
                    CertificateNumber = reader.GetString(reader.GetOrdinal("certificate_number")),
                    Thumbprint = reader.GetString(reader.GetOrdinal("thumbprint")),
                    Content = reader.GetString(reader.GetOrdinal("content")),
                    Password = reader.GetStringNullable("password_hash")
                };

                // Starts empty so AssignedProtocols is never null, even when the column read gives
                // no value.
                var types = new List<AssignmentProtocolType>();
                var assignedTypes = reader.GetIntNullable("assigned_protocols");

                if (assignedTypes != null)
                {
                    // Treats the stored integer as a bit mask and adds each enum value whose bits
                    // are all set in it: with values 1 and 2 defined and a stored 3, both are
                    // added, while a stored 2 adds only 2.
                    foreach (int value in Enum.GetValues(typeof(AssignmentProtocolType)))
                    {
                        if ((value & assignedTypes.Value) == value)
                        {
                            types.Add((AssignmentProtocolType)value);
                        }
                    }
                }

                nextCertificate.AssignedProtocols = types;

                enrolledCertificates.Add(nextCertificate);
            }

            return enrolledCertificates;
        }

        internal static IDictionary<string, List<string>> AllEnrolledFrom(IDataReader reader)
        {
            var dictionary = new Dictionary<string, List<string>>();

            while (reader.Read())
            {
                var deviceId = reader.GetString(reader.GetOrdinal("device_id"));
                var thumbprint = reader.GetString(reader.GetOrdinal("thumbprint"));

                // Groups thumbprints under their device id in read order; a repeated thumbprint
                // for the same device is kept twice.
                if (dictionary.ContainsKey(deviceId))
                {
                    dictionary[deviceId].Add(thumbprint);

                    continue;
                }

                dictionary.Add(deviceId, new List<string> { thumbprint });
            }

            return dictionary;
        }

        /// <summary>
        /// Returns null when no row is left; otherwise it returns whatever GetStringNullable yields
        /// for encr_password.
        /// </summary>
        internal static string ChallengePassFrom(IDataReader reader)
        {
            string challengePass = null;

            if (reader.Read())
            {
                challengePass = reader.GetStringNullable("encr_password");
            }

            return challengePass;
        }

        internal static IEnumerable<string> ChallengePassCollectionFrom(IDataReader reader)
        {
            List<string> challengePasses = new List<string>();

            while (true)
            {
                string challengePass = ChallengePassFrom(reader);
                // A null password ends the loop just like the end of the reader does, so rows
                // after one read as null are not collected.
                if (challengePass == null)
                {
                    break;
                }

                challengePasses.Add(challengePass);
            }

            return challengePasses;
        }

        /// <summary>
        /// All five fields are read with GetStringNullable, and null is returned when no row is
        /// left.
        /// </summary>
        internal static DeviceCsrInfo DeviceCsrInfoFrom(IDataReader reader)
        {
            DeviceCsrInfo deviceCsrInfo = null;

            if (reader.Read())
            {
                deviceCsrInfo = new DeviceCsrInfo();
                deviceCsrInfo.HostName = reader.GetStringNullable("host_name");
                deviceCsrInfo.IpAddress = reader.GetStringNullable("ip_address");
                deviceCsrInfo.Ipv4DomainName = reader.GetStringNullable("ipv4_domain_name");
                deviceCsrInfo.Ipv6DomainName = reader.GetStringNullable("ipv6_domain_name");
                deviceCsrInfo.MacAddress = reader.GetStringNullable("mac_address");
            }

            return deviceCsrInfo;
        }

        /// <summary>
        /// Reads the challenge password from the parameter named encr_password after the command
        /// has run; a parameter of that name with any direction other than Output gives null.
        /// </summary>
        internal static string ChallengePassFrom(IDbDataParameter[] outparams)
        {
            string challengePass = null;
            IDbDataParameter param = outparams.FirstOrDefault(p => p.ParameterName == "encr_password");
            if (param.Direction == ParameterDirection.Output)
            {
                challengePass = param.Value as string;
            }

            return challengePass;
        }

        /// <summary>
        /// Reads only the first row's count column, and throws DataException when the reader has no
        /// row at all instead of returning 0.
        /// </summary>
        internal static int CountFrom(IDataReader reader)
        {
            if (!reader.Read())
            {
                throw new DataException("reader");
            }

            return reader.GetInt32(reader.GetOrdinal("count"));
        }

        /// <summary>
        /// Collects certificate_number from every remaining row, duplicates included.
        /// </summary>
        internal static List<string> SlotsFrom(IDataReader reader)
        {
            var slots = new List<string>();
            while (reader.Read())
            {
                slots.Add(reader.GetString(reader.GetOrdinal("certificate_number")));
            }

            return slots;
        }

        /// <summary>
        /// Pairs each row's device_id with its certificate_number, so one device appears once per
        /// slot row.
        /// </summary>
        internal static List<CertificateSlot> SlotsToBeEnrolledFrom(IDataReader reader)
        {
            var slots = new List<CertificateSlot>();
            while (reader.Read())
            {
                var certSlot = new CertificateSlot()
                {
                    DeviceId = reader.GetString(reader.GetOrdinal("device_id")),
                    Slot = reader.GetString(reader.GetOrdinal("certificate_number"))
                };

                slots.Add(certSlot);
            }

            return slots;
        }

        /// <summary>
        /// Reads the export fields of at most one row and returns null once the reader is
        /// exhausted, which ends the loop in CertificateListExportFrom.
        /// </summary>
        internal static SCEPCertificatesExport CertificateExportFrom(IDataReader reader)
        {
            SCEPCertificatesExport nextCertificate = null;

            if (reader.Read())
            {
                nextCertificate = new SCEPCertificatesExport();
                nextCertificate.Thumbprint = reader.GetString(reader.GetOrdinal("thumbprint"));
                nextCertificate.Content = reader.GetString(reader.GetOrdinal("content"));
                nextCertificate.Password = reader.GetStringNullable("password_hash");
                nextCertificate.Subject = reader.GetString(reader.GetOrdinal("subject"));
            }

            return nextCertificate;
        }
    }
}
