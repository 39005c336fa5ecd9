/*
 * The three ways a task's targets are displayed: devices, view, serial number.
 */
using System;

namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    public enum TargetDisplayType
    {
        Devices,
        View,
        SerialNumber
    }
}
