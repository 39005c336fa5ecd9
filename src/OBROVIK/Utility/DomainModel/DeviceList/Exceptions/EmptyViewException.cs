/*
 * Signals that the view with a given ID holds no devices; the ID constructor formats the message,
 * then chains to the string one.
 */
using System;

namespace OBROVIK.Utility.DomainModel.DeviceList.Exceptions
{
    public sealed class EmptyViewException : Exception
    {
        public EmptyViewException(int viewId) : this(string.Format("There are no devices on selected view with ID {0}.", viewId))
        { }

        public EmptyViewException(string message) : base(message)
        { }
    }
}
