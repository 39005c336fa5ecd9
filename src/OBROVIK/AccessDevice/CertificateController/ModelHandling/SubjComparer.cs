/*
 * Decides whether two X.500 subject strings name the same entity, ignoring case, attribute order
 * and which alias names an attribute. Compare first tries a case-insensitive match of the whole
 * strings. If that fails, SplitSubject turns each string into a map from attribute name to value.
 * Each certificate attribute must then be found in the other subject under any name from its alias
 * group in subjElementsDictionary, with an equal value.
 */
using OBROVIK.Utility.DomainModel.Device.Certificates.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.AccessDevice.CertificateController.ModelHandling
{
    public static class SubjComparer
    {
        /// <summary>
        /// Groups aliases that name the same attribute. Compare reads only each group's list, so
        /// the key strings are just labels.
        /// </summary>
        private static Dictionary<string, List<_subjectAttributs>> subjElementsDictionary = new Dictionary<string, List<_subjectAttributs>>
        {
            { "DomainComponent", new List<_subjectAttributs>{ _subjectAttributs.DC, _subjectAttributs.domainComponent } },
            { "Country", new List<_subjectAttributs>{ _subjectAttributs.C, _subjectAttributs.countryName} },
            { "StateOrProvince", new List<_subjectAttributs>{_subjectAttributs.ST, _subjectAttributs.S, _subjectAttributs.stateOrProvinceName} },
            { "LocalityOrTown",  new List<_subjectAttributs>{_subjectAttributs.L, _subjectAttributs.localityName }},
            { "Organisation", new List<_subjectAttributs>{ _subjectAttributs.O, _subjectAttributs.organizationName}},
            { "OrganisationUnit", new List<_subjectAttributs>{_subjectAttributs.OU, _subjectAttributs.organizationalUnitName}},
            { "CommonName", new List<_subjectAttributs>{ _subjectAttributs.CN, _subjectAttributs.commonName}},
            { "NameDistinguisher", new List<_subjectAttributs>{_subjectAttributs.ND}},
            { "Name", new List<_subjectAttributs>{ _subjectAttributs.N }},
            { "GivenName", new List<_subjectAttributs>{_subjectAttributs.G} },
            { "Initials", new List<_subjectAttributs>{_subjectAttributs.I} },
            { "PersonalTitle", new List<_subjectAttributs>{_subjectAttributs.T} },
            { "Email", new List<_subjectAttributs>{_subjectAttributs.E, _subjectAttributs.Email, _subjectAttributs.emailAddress} },
            { "SerialNumber", new List<_subjectAttributs>{ _subjectAttributs.SN, _subjectAttributs.serialNumber} },
            { "Description", new List<_subjectAttributs>{ _subjectAttributs.D }},
            { "X.500UniqueIdentifier", new List<_subjectAttributs>{ _subjectAttributs.ID } },
            { "UserID", new List<_subjectAttributs>{_subjectAttributs.UID}},
            { "UnstructuredName", new List<_subjectAttributs>{_subjectAttributs.unstructuredName, _subjectAttributs.UN}},
            { "street", new List<_subjectAttributs>{_subjectAttributs.STREET}}
        };
        /// <summary>
        /// The member names are used as the recognized attribute prefixes and as the keys of
        /// SplitSubject's result. TCGID is in no alias group.
        /// </summary>
        private enum _subjectAttributs
        {
            DC,
            domainComponent,
            C,
            countryName,
            ST,
            S,
            stateOrProvinceName,
            L,
            localityName,
            O,
            organizationName,
            OU,
            organizationalUnitName,
            CN,
            commonName,
            ND,
            N,
            G,
            I,
            T,
            E,
            Email,
            emailAddress,
            SN,
            serialNumber,
            D,
            ID,
            UID,
            TCGID,
            unstructuredName,
            UN,
            STREET
        }

        public static bool Compare(CertificateWrapper certificate, string subject)
        {
            return Compare(certificate.Certificate.SubjectName.Name, subject);
        }

        /// <summary>
        /// Returns true when either argument is null. Otherwise "CN=a, O=b" and "o=B, cn=A" fail
        /// the whole-string check but match attribute by attribute.
        /// </summary>
        public static bool Compare(string certificateSubject, string subject)
        {
            bool result = true;

            if (certificateSubject != null && subject != null)
            {
                if (!certificateSubject.ToUpper().Equals(subject.ToUpper()))
                {
                    Dictionary<string, string> certificateItems = SplitSubject(certificateSubject);
                    Dictionary<string, string> subjectItems = SplitSubject(subject);

                    // Only recognized attributes are counted, so "CN=a, XYZ=b" and "CN=a" both
                    // count 1 and still match.
                    if (certificateItems.Count() != subjectItems.Count())
                        return false;

                    foreach (KeyValuePair<string, string> item in certificateItems)
                    {
                        // Keys come from SplitSubject as exact enum names, so this parse cannot
                        // fail.
                        var itemAttribute = (_subjectAttributs)Enum.Parse(typeof(_subjectAttributs), item.Key, true);

                        // When no group contains the attribute, as for TCGID, FirstOrDefault
                        // yields a pair with a null Value. isMatching then stays false and the
                        // whole comparison fails.
                        KeyValuePair<string, List<_subjectAttributs>> element =
                            subjElementsDictionary
                            .Where(el => el.Value.Contains(itemAttribute))
                            .FirstOrDefault();

                        bool isMatching = false;
                        if (element.Value != null)
                        {
                            // Any alias in the other subject is accepted, so certificate "CN=a"
                            // matches subject "commonName=A".
                            foreach (_subjectAttributs snameAtribut in element.Value)
                            {
                                var snameString = snameAtribut.ToString();
                                if (subjectItems.ContainsKey(snameString) && subjectItems[snameString].ToUpper().Equals(item.Value.ToUpper()))
                                {
                                    isMatching = true;
                                    break;
                                }
                            }
                        }

                        // Every certificate attribute must match. One miss leaves result false for
                        // the rest of the loop.
                        result &= isMatching;
                    }
                }

            }

            return result;
        }

        /// <summary>
        /// Splits Subject line into dictionary. 
        /// </summary>
        /// <param name="subject"></param>
        /// <returns>Returns dictioary of subject elemnts or empty dictionary</returns>
        private static Dictionary<string, string> SplitSubject(string subject)
        {
            // Splits on every comma, so a value that contains a comma is broken into separate,
            // mostly unrecognized items.
            List<string> stringCertificateItems = subject
                 .Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)
                 .Select(p => p.Trim())
                 .ToList();

            Dictionary<string, string> result = new Dictionary<string, string>();

            if (stringCertificateItems.Count() > 0)
            {

                // Takes only the first item for each attribute name, so a repeated attribute such
                // as a second OU is dropped. Including "=" in the prefix keeps "ST=x" from
                // matching "S".
                foreach (var element in Enum.GetValues(typeof(_subjectAttributs)))
                {
                    var elem = stringCertificateItems.Where(
                        el => el.StartsWith(element.ToString().Trim() + "=",
                                            StringComparison.CurrentCultureIgnoreCase))
                                            .FirstOrDefault();


                    // Skips items with an empty value. The value kept is the text between the
                    // first and second "=", so "CN=a=b" gives "a".
                    if (!String.IsNullOrEmpty(elem) && elem.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries).Count() > 1)
                    {
                        result.Add(element.ToString(), elem.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries)[1].Trim());
                    }

                }

            }

            return result;
        }
    }
}
