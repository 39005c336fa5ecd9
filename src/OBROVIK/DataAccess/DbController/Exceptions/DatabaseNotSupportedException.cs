using System;

namespace OBROVIK.DataAccess.DbController.Exceptions
{
    /// <summary>
    /// Raised when the configured database type has no supported provider.
    /// </summary>
    public class DatabaseNotSupportedException : Exception
    {
    }
}
