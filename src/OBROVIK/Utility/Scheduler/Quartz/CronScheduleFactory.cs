/*
 * Turns a schedule kind name into a schedule model object. It appends "Model" to the name,
 * resolves that type through the injected resolver within this class's own assembly, and
 * constructs it with the caller's arguments.
 */
using System;
using System.Reflection;
using OBROVIK.Utility.Scheduler.Quartz.Abstract;
using OBROVIK.Utility.Scheduler.Quartz.Helpers.Abstract;

namespace OBROVIK.Utility.Scheduler.Quartz
{
    internal class CronScheduleFactory : ICronScheduleFactory
    {
        private static readonly string NameFormat = "{0}Model";

        private ITypeResolver ResolverManager { get; }

        public CronScheduleFactory(ITypeResolver resolverManager)
        {
            ResolverManager = resolverManager;
        }

        public ICronScheduleModel GetCronSchedule(string typeOfSchedule, params object[] args)
        {
            // For example "Daily" is looked up as "DailyModel".
            var type = ResolverManager.ResolveType(string.Format(NameFormat, typeOfSchedule), null, typeof(CronScheduleFactory).GetTypeInfo().Assembly);

            if(type == null)
            {
                throw new Exception($"Inccorect typeOfSchedule=<{typeOfSchedule}>");
            }

            // Activator picks the constructor that matches args. A resolved type that is not an
            // ICronScheduleModel gives null rather than an exception.
            return Activator.CreateInstance(type, args) as ICronScheduleModel;
        }
    }
}
