/*
 * Converts program types between the model enum and the SOAP enum with a single two-entry
 * dictionary. Forward conversion throws ArgumentException for ProgramType.Unknown or any other
 * unmapped value. Reverse conversion returns Unknown when the SOAP value is neither of the two
 * mapped entries.
 */
namespace OBROVIK.AccessDevice.HyPASController.Helpers.Converters
{
    using System;
    using System.Collections.Generic;
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
    using Models;

    internal sealed class SoapProgramTypeConverter
    {
        private static readonly Dictionary<ProgramType, PROGRAM_TYPE> Map =
            new Dictionary<ProgramType, PROGRAM_TYPE>
            {
                {
                    ProgramType.Resident,
                    PROGRAM_TYPE.PROGRAM_TYPE_RESIDENT
                },
                {
                    ProgramType.UserInitiated,
                    PROGRAM_TYPE.PROGRAM_TYPE_USER_INITIATED
                }
            };

        public PROGRAM_TYPE Convert(ProgramType programType)
        {
            PROGRAM_TYPE soapResult;

            if (Map.ContainsKey(programType))
            {
                soapResult = Map[programType];
            }
            else
            {
                throw new ArgumentException("programType");
            }

            return soapResult;
        }

        public ProgramType Convert(PROGRAM_TYPE programType)
        {
            // Unknown survives as the result when the loop finds no matching key, so it signals an
            // unrecognised SOAP program type.
            ProgramType result = ProgramType.Unknown;

            if (Map.ContainsValue(programType))
            {
                foreach (var key in Map.Keys)
                {
                    if (Map[key] == programType)
                    {
                        result = key;

                        break;
                    }
                }
            }

            return result;
        }
    }
}
