/*
 * Holds a pair of CPU and memory usage values as doubles.
 */
using System;

namespace OBROVIK.Manager.Polling.Service
{
    public class ProcessUsage
    {
        public Double cpuUsage { get; set; }
        public Double memoryUsage { get; set; }
    }
}
