/*
 * Serializable exception type with the three usual constructors, which pass any message and inner
 * exception unchanged to the Exception base class.
 */
using System;

namespace OBROVIK.Utility.DomainModel.Exceptions
{
    [Serializable]
    public class NotFoundException : Exception
    {
        public NotFoundException()
        {
        }

        public NotFoundException(string message) : base(message)
        {
        }

        public NotFoundException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
