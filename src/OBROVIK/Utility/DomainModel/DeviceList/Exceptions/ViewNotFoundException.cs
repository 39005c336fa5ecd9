/*
 * Signals that no view has the given ID; the ID constructor formats the message, then chains to
 * the string one.
 */
using System;

namespace OBROVIK.Utility.DomainModel.DeviceList.Exceptions
{
    public sealed class ViewNotFoundException : Exception
    {
        public ViewNotFoundException(int viewId) : this(string.Format("View with {0} ID cannot be found.", viewId))
        { }

        public ViewNotFoundException(string message) : base(message)
        { }
    }
}
