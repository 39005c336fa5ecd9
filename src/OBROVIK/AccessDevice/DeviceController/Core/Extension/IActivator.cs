/*
 * Lifecycle contract for an extension: Initialize, Start and Stop each take named string-array
 * arguments, and an OwnerChanged event accompanies the settable Owner.
 */
using System;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.Core.Extension
{
    public interface IActivator
    {
        object Owner { get; set; }

        void Initialize(Dictionary<string, string[]> args);
        void Start(Dictionary<string, string[]> args);
        void Stop(Dictionary<string, string[]> args);

        event EventHandler OwnerChanged;
    }
}
