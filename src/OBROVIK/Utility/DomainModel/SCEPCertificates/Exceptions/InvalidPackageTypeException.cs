/*
 * Parameterless exception type that adds no message or data of its own.
 */
using System;

namespace OBROVIK.Utility.DomainModel.SCEPCertificates.Exceptions
{
    public class InvalidPackageTypeException : Exception
    {
        public InvalidPackageTypeException()
        {
        }
    }
}
