/*
 * Wraps a failure in a message and keeps the exception that caused it as InnerException.
 */
using System;

namespace OBROVIK.DataAccess.DbController
{
    public class DbCreationException : Exception
    {
        public DbCreationException(string message, Exception inner)
            : base(message: message, innerException: inner)
        { }

    }
}
