/*
 * Exception type for HyPAS package errors; it carries no message.
 */
using System;

namespace OBROVIK.Utility.DomainModel.HyPASApplications.Exceptions
{
    public class HyPASPackageException : Exception
    {
        public HyPASPackageException()
            : base()
        { }
    }
}
